using AppError = Utility.Standard.Util.AppError;

namespace GenUtil.Util
{
    public static partial class IrpSettings
    {
        /// <summary>
        /// The message of the code as an error (the messages are one catalog, ApplicationMessages).
        /// </summary>
        public static AppError ErrorMessages(string code)
        {
            return ApplicationMessages(code);
        }
    }
}
