namespace GenServiceLayer.Util
{
    /// <summary>
    /// The transaction log's processes. Partial: each job adds its members in a file of its own.
    /// </summary>
    public partial class TransLog
    {
        /// <summary>No process named.</summary>
        public const string BLANK = "";
    }
}
