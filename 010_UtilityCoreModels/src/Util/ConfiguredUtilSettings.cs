using Utility.Core.Interface;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    /// <summary>IUtilSettings from the app's settings (section UtilSettings).</summary>
    public class ConfiguredUtilSettings : IUtilSettings
    {
        public string BaseJuris => Constants.UtilSettings.BaseJuris;
        public string WebUserLocation => Constants.Configuration["UtilSettings:WebUserLocation"];
        public string IsCVIEWPrismAvailable => Constants.Configuration["UtilSettings:IsCVIEWPrismAvailable"];
        public string SelfRegMaxNumOfQues => Constants.Configuration["UtilSettings:SelfRegMaxNumOfQues"];
    }
}
