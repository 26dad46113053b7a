using System.Configuration;

namespace GenUtil.Util.OO
{
    public static partial class ODOWSettings
    {
        /// <summary>Certificate codes issued in batches against an annual permit (comma list).</summary>
        public static string SingleTripBatchCertificates
        {
            get { return ConfigurationManager.AppSettings["SingleTripBatchCertificates"]; }
        }

        /// <summary>SVC codes of extended dump semi-trailers (comma list), dated like single trips.</summary>
        public static string ExtendedPermitingDumpSemiTrailersSVC
        {
            get { return ConfigurationManager.AppSettings["ExtendedPermitingDumpSemiTrailersSVC"]; }
        }

        /// <summary>Generic SVC codes, whose permit name is chosen from code table GENPMTNM (comma list).</summary>
        public static string GenericSVC
        {
            get { return ConfigurationManager.AppSettings["GenericSVC"]; }
        }

        /// <summary>Offices (CdLocationDto.LocId) that do not issue permits (comma list).</summary>
        public static string ExcludeServiceLocations
        {
            get { return ConfigurationManager.AppSettings["ExcludeServiceLocations"]; }
        }

        /// <summary>"Y" shows the confirmation panel before the permit details are saved; "N" saves at once.</summary>
        public static string IsDisplayViewPage
        {
            get { return ConfigurationManager.AppSettings["IsDisplayViewPage"]; }
        }
    }
}
