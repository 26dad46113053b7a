namespace GenUtil.Util
{
    public partial class SessionContext
    {
        /// <summary>The permit-definition step reached (1 general, 2 fees and logic saved).</summary>
        public int CurrentScreen { get; set; }
    }
}
