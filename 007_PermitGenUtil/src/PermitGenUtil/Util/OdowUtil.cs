using System.Web;

namespace PermitGenUtil.Util
{
    /// <summary>
    /// The help texts of the permit pages, kept in the application cache by page and language
    /// ("GENERAL_E"): a JSON object of field id to help text.
    /// </summary>
    public static partial class OdowUtil
    {
        public static class OOHelpPageName
        {
            public const string GENERAL = "GENERAL";
        }

        /// <summary>
        /// Puts the help texts of the pages into the cache, in English and French. No help texts
        /// are shipped, so each page gets an empty set.
        /// </summary>
        public static void CreateOOHelpCatch()
        {
            foreach (string language in new[] { "E", "F" })
            {
                HttpRuntime.Cache[OOHelpPageName.GENERAL + "_" + language] = "{}";
            }
        }
    }
}
