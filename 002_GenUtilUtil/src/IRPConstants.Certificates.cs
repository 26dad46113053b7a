namespace GenUtil
{
    public partial class IRPConstants
    {
        /// <summary>
        /// Codes of the application messages (IrpSettings.ApplicationMessages).
        /// </summary>
        public static partial class ApplicationMessages
        {
            public const string ENTPAY26 = "ENTPAY26";
            public const string GEN4091 = "GEN4091";
        }

        /// <summary>
        /// Codes of the error messages (IrpSettings.ErrorMessages).
        /// </summary>
        public static partial class ErrorMessages
        {
            public const string IRPLEDGER05 = "IRPLEDGER05";
        }
    }
}
