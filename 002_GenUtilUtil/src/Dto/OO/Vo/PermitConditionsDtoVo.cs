namespace GenUtil.Dto.OO.Vo
{
    /// <summary>
    /// A special condition of the permits (coo.MCS_PERMIT_CONDITION) with its English and French text.
    /// </summary>
    [System.Serializable]
    public class PermitConditionsDtoVo
    {
        public int ConditionId { get; set; }
        public string EnText { get; set; }
        public string FrText { get; set; }
    }
}
