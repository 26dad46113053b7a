namespace PermitServiceLayer.Util
{
    /// <summary>
    /// Table names as the trans log records them.
    /// </summary>
    public static class DBTablesNames
    {
        public const string MCS_DOCUMENT = "MCS_DOCUMENT";
        public const string MCS_PERMIT_ODOW = "MCS_PERMIT_ODOW";
        public const string MCS_PERMIT_ODOW_HIST = "MCS_PERMIT_ODOW_HIST";
    }
}
