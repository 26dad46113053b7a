using System.Configuration;

namespace GenUtil.Util.OO
{
    public static partial class ODOWConstants
    {
        public static partial class Status
        {
            public const string ACTIVATE = "A";
            public const string PENDING = "P";
            public const string COMPLETE = "C";
        }

        public static partial class ReportFolderPath
        {
            public static partial class Permit
            {
                /// <summary>Folder where application-form PDFs wait until the permit definition is saved (setting ApplicationFromPdfTempPath).</summary>
                public static string ApplicationFromPdfTempPath
                {
                    get { return ConfigurationManager.AppSettings["ApplicationFromPdfTempPath"]; }
                }
            }
        }
    }
}
