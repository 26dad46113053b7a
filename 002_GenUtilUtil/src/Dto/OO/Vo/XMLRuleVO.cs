namespace GenUtil.Dto.OO.Vo
{
    /// <summary>A condition of a rule set: the rule parameter, the operator (EQ, NE, GT, LT) and the value.</summary>
    public class XMLRuleVO
    {
        public string ParamName { get; set; }
        public string Operator { get; set; }
        public string value { get; set; }
    }

    /// <summary>A group of rule conditions.</summary>
    public class XMLRuleGroupVO
    {
        public XMLRuleVO[] XMLRules { get; set; }
    }

    /// <summary>The rule groups of a business rule.</summary>
    public class XMLBussinessRuleVO
    {
        public XMLRuleGroupVO[] XMLRuleGroups { get; set; }
    }
}
