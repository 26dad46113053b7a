namespace GenUtil
{
    public partial class IRPConstants
    {
        /// <summary>
        /// Message keys (IrpSettings.ErrorMessages).
        /// </summary>
        public static partial class ErrorMessages
        {
            /// <summary>A batch of this kind is already running.</summary>
            public const string IRPBATCH26 = "IRPBATCH26";
        }
    }
}
