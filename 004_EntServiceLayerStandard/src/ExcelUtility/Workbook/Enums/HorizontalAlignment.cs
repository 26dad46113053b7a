/*
 * Horizontal alignment values offered to the workbook code: General and Center.
 */
namespace ExcelUtility.Workbook.Enums
{
    public enum HorizontalAlignment
    {
        General, Center
    }
}
