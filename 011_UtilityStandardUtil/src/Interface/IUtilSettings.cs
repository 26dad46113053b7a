namespace Utility.Standard.Interface
{
    /// <summary>The settings as an injected object.</summary>
    public interface IUtilSettings
    {
        string OutPutPath { get; }
        IUtilSettings_OO OO { get; set; }
    }
}
