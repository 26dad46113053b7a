namespace PermitGenUtil.Util
{
    /// <summary>
    /// Where a rule set is kept (coo.MCS_PERMIT_RULESET.COLLECTION_ELEMENT) and when it runs (EXECUTION_TYPE).
    /// </summary>
    public static class SpecConditionConstants
    {
        public static class XmlValidation
        {
            public static class XmlCollectionElement
            {
                /// <summary>The permit types' rule sets.</summary>
                public const string PERMIT_RULESET = "PERMIT_RULESET";
            }

            public static class ExecutionType
            {
                /// <summary>Edits of the entered values.</summary>
                public const string XMLEDIT = "XMLEDIT";
            }
        }
    }
}
