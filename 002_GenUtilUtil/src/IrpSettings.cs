using System.Configuration;
using System.Resources;
using AppError = Utility.Standard.Util.AppError;

namespace GenUtil.Util
{
    /// <summary>
    /// The application's message catalog: the texts of the message codes (GEN4223 ...), English
    /// and French, in Resources/ApplicationMessages.resx; and settings shared with the IRP screens.
    /// </summary>
    public static partial class IrpSettings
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

        /// <summary>
        /// The text of the message code (e.g. GEN4032).
        /// </summary>
        public static string ErrorMessages(string code)
        {
            return messages.GetString(code);
        }

        /// <summary>
        /// How many notices one merged print file holds at most (setting MargeFileSize).
        /// </summary>
        public static int MargeFileSize
        {
            get { return int.Parse(ConfigurationManager.AppSettings["MargeFileSize"]); }
        }
    }
}
