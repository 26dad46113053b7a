namespace GenServiceLayer.Util
{
    /// <summary>Codes the service layer shares with the pages.</summary>
    public static class GenServiceConstants
    {
        /// <summary>The document type of a permit type's special provisions (McsPermitDefDocDtoVo.DocumentTypeCode).</summary>
        public const string SPECIAL_PROVISIONS_TYPE_CODE = "SPP";
    }
}
