/*
 * Implements IUtilSettings by reading each value when asked: three from keys of the UtilSettings
 * section in Constants.Configuration and two from Constants.UtilSettings.
 */
using Utility.Standard.Interface;

namespace Utility.Standard.Util
{
    /// <summary>IUtilSettings over Constants.UtilSettings and the app's settings (section UtilSettings).</summary>
    public class UtilSettingsInstance : IUtilSettings
    {
        public string OutPutPath => Constants.UtilSettings.OutPutPath;

        /// <summary>
        /// OO is the only value kept in the instance; it is null until set.
        /// </summary>
        public IUtilSettings_OO OO { get; set; }

        public string BaseJuris => Constants.UtilSettings.BaseJuris;
        /// <summary>
        /// A missing configuration key reads as null.
        /// </summary>
        public string WebUserLocation => Constants.Configuration["UtilSettings:WebUserLocation"];
        public string IsCVIEWPrismAvailable => Constants.Configuration["UtilSettings:IsCVIEWPrismAvailable"];
        public string SelfRegMaxNumOfQues => Constants.Configuration["UtilSettings:SelfRegMaxNumOfQues"];
    }
}
