/*
 * Vertical alignment values offered to the workbook code: Bottom and Top.
 */
namespace ExcelUtility.Workbook.Enums
{
    public enum VerticalAlignment
    {
        Bottom, Top
    }
}
