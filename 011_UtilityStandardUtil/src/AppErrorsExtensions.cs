namespace Utility.Standard.Util
{
    /// <summary>Constants.AppUtil's extract helpers called on the errors themselves.</summary>
    public static class AppErrorsExtensions
    {
        public static AppErrors extractErrors(this AppErrors errors)
        {
            return Constants.AppUtil.extractErrors(errors);
        }

        public static AppErrors extractOverridableErrors(this AppErrors errors)
        {
            return Constants.AppUtil.extractOverridableErrors(errors);
        }

        /// <summary>The warnings and information entries, or null (see Constants.AppUtil.extractMessages).</summary>
        public static AppErrors extractMessages(this AppErrors errors)
        {
            return Constants.AppUtil.extractMessages(errors);
        }

        public static string extractString(this AppErrors errors)
        {
            return Constants.AppUtil.extractString(errors);
        }
    }
}
