namespace PermitGenUtil.Util.SpecConditionConstants
{
    /// <summary>The collections of rule sets in the permit rules file (their element names).</summary>
    public static class XmlCollectionElement
    {
        public const string Billing = "Billing";
        public const string RULE_COLLECTION = "RULE_COLLECTION";
    }
}
