namespace GenUtil.Util
{
    /// <summary>
    /// The applications documents are kept for (dbo.MCS_DOCUMENT.APPLICATION_TYPE).
    /// </summary>
    public static class AppType
    {
        public const string OO = "O/O";
    }
}
