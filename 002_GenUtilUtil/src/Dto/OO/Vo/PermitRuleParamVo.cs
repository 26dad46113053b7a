namespace GenUtil.Dto.OO.Vo
{
    /// <summary>
    /// A named value that the permit type's edit rules may test (a special field's value).
    /// </summary>
    public class PermitRuleParamVo
    {
        public string ParamName { get; set; }
        public string ParamValue { get; set; }
        public string DataType { get; set; }
    }
}
