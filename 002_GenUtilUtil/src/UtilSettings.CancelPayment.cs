using AppError = Utility.Standard.Util.AppError;
using System.Configuration;

namespace GenUtil.Util
{
    public static partial class UtilSettings
    {
        /// <summary>
        /// The error with the message of the code (IrpSettings.ApplicationMessages).
        /// </summary>
        public static AppError ApplicationMessages(string code)
        {
            return IrpSettings.ApplicationMessages(code);
        }

        /// <summary>
        /// The rows a grid page shows (the same key as ODOWSettings.BlockSize).
        /// </summary>
        public static string BlockSize
        {
            get { return ConfigurationManager.AppSettings["BlockSize"]; }
        }
    }
}
