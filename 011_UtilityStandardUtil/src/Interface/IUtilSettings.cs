namespace Utility.Standard.Interface
{
    /// <summary>The settings as an injected object (the services' and the public pages' BasePublicController).</summary>
    public interface IUtilSettings
    {
        string OutPutPath { get; }
        IUtilSettings_OO OO { get; set; }

        string BaseJuris { get; }

        /// <summary>The office recorded for what a carrier does on the public pages.</summary>
        string WebUserLocation { get; }

        /// <summary>Y (or PROXY) when the CVIEW carrier lookup is available.</summary>
        string IsCVIEWPrismAvailable { get; }

        /// <summary>How many security questions a request asks at most.</summary>
        string SelfRegMaxNumOfQues { get; }
    }
}
