namespace GenServiceLayer.Util
{
    /// <summary>
    /// The programs a service transaction is logged under; BLANK when none is named.
    /// </summary>
    public partial class TransLog
    {
        public const string BLANK = "";
    }
}
