/*
 * Tells the worksheet writer whether to turn a column's cells into dates.
 */
namespace ExcelUtility.UI.Enums
{
    public enum DataItemColumnDataType
    {
        String, DateTime
    }
}
