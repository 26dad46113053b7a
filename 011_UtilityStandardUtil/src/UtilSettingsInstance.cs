using Utility.Standard.Interface;

namespace Utility.Standard.Util
{
    /// <summary>IUtilSettings over Constants.UtilSettings.</summary>
    public class UtilSettingsInstance : IUtilSettings
    {
        public string OutPutPath => Constants.UtilSettings.OutPutPath;

        public IUtilSettings_OO OO { get; set; }
    }
}
