namespace Utility.Standard.Util
{
    /// <summary>The order of a sorted grid column (ASC is the name the report code uses).</summary>
    public enum SortDirection
    {
        Unsorted,
        Ascending,
        Descending,
        ASC = Ascending,
        DESC = Descending,
    }
}
