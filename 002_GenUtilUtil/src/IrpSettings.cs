using System.Resources;
using AppError = Utility.Standard.Util.AppError;

namespace GenUtil.Util
{
    /// <summary>
    /// The application messages of the permit pages (Resources/ApplicationMessages.resx), by code.
    /// </summary>
    public static partial class IrpSettings
    {
        private static readonly ResourceManager messages =
            new ResourceManager("GenUtil.Resources.ApplicationMessages", typeof(IrpSettings).Assembly);

        /// <summary>
        /// The message of the code.
        /// </summary>
        public static AppError ApplicationMessages(string code)
        {
            return ApplicationMessages(code, new string[0]);
        }

        /// <summary>
        /// The message of the code, its {0}, {1} ... filled from args.
        /// </summary>
        public static AppError ApplicationMessages(string code, string[] args)
        {
            return new AppError("", code, string.Format(messages.GetString(code) ?? code, args), code);
        }

        /// <summary>
        /// The message of the code as an error.
        /// </summary>
        public static AppError ErrorMessages(string code)
        {
            return ApplicationMessages(code, new string[0]);
        }
    }
}
