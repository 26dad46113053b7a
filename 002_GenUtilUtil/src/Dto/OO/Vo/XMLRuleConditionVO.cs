namespace GenUtil.Dto.OO.Vo
{
    /// <summary>A condition of a rule set: the rule parameter, the operator (EQ, NE, GT, LT) and the value.</summary>
    public class XMLRuleConditionVO
    {
        public string ParamName { get; set; }
        public string Operator { get; set; }
        public string Value { get; set; }
    }
}
