using System.Resources;
using AppError = Utility.Standard.Util.AppError;

namespace GenUtil.Util
{
    /// <summary>
    /// The application's message catalog: the texts of the message codes (GEN4223 ...), English
    /// and French, in Resources/ApplicationMessages.resx.
    /// </summary>
    public static class IrpSettings
    {
        private static readonly ResourceManager messages =
            new ResourceManager("GenUtil.Resources.ApplicationMessages", typeof(IrpSettings).Assembly);

        /// <summary>
        /// The error of the message code in the user's language, its {0}, {1} ... filled with args.
        /// </summary>
        public static AppError ApplicationMessages(string code, params string[] args)
        {
            SessionContext context = UtilSettings.SessionContext;
            bool french = context != null && StringUtil.equalsIgnoreCase(context.UserLanguagePref, Constants.LanguagePreferences.FRENCH);
            string text = messages.GetString(code, new System.Globalization.CultureInfo(french ? "fr" : "en"));
            return new AppError(code, string.Format(text, args), true, false);
        }
    }
}
