namespace Utility.Standard.Util
{
    public enum SortDirection
    {
        ASC,
        DESC,
    }
}
