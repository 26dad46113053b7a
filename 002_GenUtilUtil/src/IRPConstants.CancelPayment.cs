/*
 * Adds four message-code constants to the shared nested ErrorMessages class; each constant's value
 * equals its own name.
 */
namespace GenUtil
{
    public partial class IRPConstants
    {
        /// <summary>
        /// Codes of the application messages (IrpSettings.ApplicationMessages).
        /// </summary>
        public static partial class ErrorMessages
        {
            public const string IRPGEN032 = "IRPGEN032";
            public const string IRPGEN67 = "IRPGEN67";
            public const string IRPPAY55 = "IRPPAY55";
            public const string IRPPAY56 = "IRPPAY56";
        }
    }
}
