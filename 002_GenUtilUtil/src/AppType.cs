namespace GenUtil.Util
{
    /// <summary>The application a document or payment belongs to (one letter).</summary>
    public static class AppType
    {
        /// <summary>Oversize/overweight permits.</summary>
        public const string OO = "O";
    }
}
