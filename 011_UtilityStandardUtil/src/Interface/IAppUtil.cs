namespace Utility.Standard.Interface
{
    /// <summary>The helpers as an injected object.</summary>
    public interface IAppUtil
    {
    }
}
