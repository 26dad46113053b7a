namespace Utility.Standard.Util
{
    /// <summary>Keys of the message catalog (Constants.UtilSettings.ApplicationMessages).</summary>
    public static class ErrorMessages
    {
        public const string IRPVEH397 = "IRPVEH397";
    }
}
