namespace GenUtil.Util.OO
{
    public static partial class ODOWConstants
    {
        /// <summary>The project load types (code table PLOADTYP) listed last, after the others by name.</summary>
        public static readonly string[] PROJECT_OTHER_LOAD_TYPE = { "OTR" };
    }
}
