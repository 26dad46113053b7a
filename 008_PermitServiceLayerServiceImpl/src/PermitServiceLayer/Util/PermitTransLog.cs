namespace PermitServiceLayer.Util
{
    /// <summary>The programs of the permit side whose work the trans log records (MCS_TRANS_LOG.PROCESS).</summary>
    public static class PermitTransLog
    {
        public const string INVOICE_PROGRAM_ID = "INVOICE";
    }
}
