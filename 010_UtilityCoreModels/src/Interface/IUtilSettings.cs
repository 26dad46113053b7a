namespace Utility.Core.Interface
{
    /// <summary>
    /// The settings as a service, handed to BasePublicController. The public pages that read
    /// settings through it add the members they read.
    /// </summary>
    public interface IUtilSettings
    {
        string BaseJuris { get; }

        /// <summary>The office recorded for what a carrier does on the public pages.</summary>
        string WebUserLocation { get; }

        /// <summary>Y (or PROXY) when the CVIEW carrier lookup is available.</summary>
        string IsCVIEWPrismAvailable { get; }

        /// <summary>How many security questions a request asks at most.</summary>
        string SelfRegMaxNumOfQues { get; }
    }
}
