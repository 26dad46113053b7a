namespace PermitGenUtil.Util.SpecConditionConstants
{
    /// <summary>When a rule set runs (its ExecutionType attribute).</summary>
    public static class ExecutionType
    {
        public const string WAIVE_FEE = "WAIVE_FEE";
        public const string INTERNAL = "INTERNAL";
    }
}
