using System.Collections.Generic;
using GenServiceLayer.service;

namespace GenServiceLayer.Util
{
    public partial class PageControllerForPermit
    {
        /// <summary>
        /// The certificate functions (menu keys): each leads to the certificate page in that function.
        /// </summary>
        private static readonly HashSet<string> certificateFunctions = new HashSet<string>
        {
            "UPLOAD_CERTIFICATES", "UPLOAD_SN_CER", "VALIDATE_CERTIFICATES", "VALIDATE_SN_CER"
        };

        public static CodeTableService getCodeTableService()
        {
            return GenServiceFactory.getCodeTableService();
        }

        public static CorrespondenceService getCorrespondenceService()
        {
            return GenServiceFactory.getCorrespondenceService();
        }
    }
}
