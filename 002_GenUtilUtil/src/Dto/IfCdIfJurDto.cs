namespace GenUtil.Dto
{
    /// <summary>
    /// A jurisdiction (coo.IF_CD_IF_JUR).
    /// </summary>
    public class IfCdIfJurDto
    {
        public string JurCd { get; set; }
        public string JurName { get; set; }
    }
}
