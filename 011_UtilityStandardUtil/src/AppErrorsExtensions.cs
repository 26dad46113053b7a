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

        public static string extractString(this AppErrors errors)
        {
            return Constants.AppUtil.extractString(errors);
        }
    }
}
