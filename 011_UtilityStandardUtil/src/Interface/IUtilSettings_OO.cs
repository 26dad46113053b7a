namespace Utility.Standard.Interface
{
    /// <summary>The O/O settings as an injected object.</summary>
    public interface IUtilSettings_OO
    {
    }
}
