namespace Utility.Core.Util
{
    /// <summary>Names of the grids that post a selected row.</summary>
    public static class WebContextKeys
    {
        public const string CustomerUpdateGrid = "CustomerUpdateGrid";
    }
}
