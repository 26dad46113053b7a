namespace GenUtil.Dto.OO.Vo
{
    /// <summary>
    /// A permit edit (coo.MCS_PERMIT_EDITS): a condition, as a serialized rule group or as dynamic
    /// code, with its type, status (D deleted) and messages.
    /// </summary>
    public class PermitEditsDtoVo
    {
        public int EditId { get; set; }
        public string EditType { get; set; } = "";
        public string EditStatus { get; set; } = "";
        public string MessageE { get; set; } = "";
        public string MessageF { get; set; } = "";
        public string SerializePermitRuleGroupVo { get; set; } = "";
        public string DynamicCode { get; set; } = "";
    }
}
