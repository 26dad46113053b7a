namespace Utility.Standard.Util
{
    /// <summary>The transaction-log entry a change is recorded under; BLANK: none.</summary>
    public enum TransLog
    {
        BLANK,
    }
}
