using AppError = Utility.Standard.Util.AppError;
using System.Resources;

namespace GenUtil.Util
{
    /// <summary>
    /// Settings and application messages of the permit pages.
    /// </summary>
    public static partial class IrpSettings
    {
        private static readonly ResourceManager messages =
            new ResourceManager("GenUtil.Resources.ApplicationMessages", typeof(IrpSettings).Assembly);

        /// <summary>
        /// The error with the message of the code (Resources/ApplicationMessages.resx).
        /// </summary>
        public static AppError ApplicationMessages(string code)
        {
            return ApplicationMessages(code, new string[0]);
        }

        /// <summary>
        /// The error with the message of the code, its {0}, {1} ... filled from args.
        /// </summary>
        public static AppError ApplicationMessages(string code, string[] args)
        {
            return new AppError("", code, string.Format(messages.GetString(code), args), code);
        }
    }
}
