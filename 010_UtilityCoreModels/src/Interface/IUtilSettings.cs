namespace Utility.Core.Interface
{
    /// <summary>
    /// The settings as a service, handed to BasePublicController. The public pages that read
    /// settings through it add the members they read.
    /// </summary>
    public interface IUtilSettings
    {
    }
}
