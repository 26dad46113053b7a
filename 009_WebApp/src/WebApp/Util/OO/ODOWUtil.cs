namespace WebApp.Util.OO
{
    /// <summary>Helpers of the OD pages.</summary>
    public static class ODOWUtil
    {
        /// <summary>The classes of the documents a permit type requires (McsPermitDefDocDto.DocumentClassCode).</summary>
        public static class DocumentClass
        {
            public const string ATTACHMENT = "ATT";
            public const string PERMIT_CHECK_LIST = "PCL";
            public const string AUTHORIZATION = "AUT";
        }
    }
}
