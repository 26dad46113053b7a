namespace Utility.Standard.Util
{
    /// <summary>Sort order of a query.</summary>
    public enum SortDirection
    {
        ASC
    }
}
