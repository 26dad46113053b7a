/*
 * Wraps one ClosedXML workbook, created empty with each instance, and carries a name and a date
 * formatter alongside it. SaveFile writes the workbook to the given path.
 */
using ClosedXML.Excel;
using ExcelUtility.Excel;

namespace ExcelUtility.Workbook
{
    /// <summary>An Excel workbook (ClosedXML).</summary>
    public class ExcelWorkBook
    {
        public ExcelWorkBook(DateFormatter dateFormatter, string name)
        {
            DateFormatter = dateFormatter;
            Name = name;
        }

        public DateFormatter DateFormatter { get; }
        public string Name { get; }
        public XLWorkbook Workbook { get; } = new XLWorkbook();

        public void SaveFile(string path)
        {
            Workbook.SaveAs(path);
        }
    }
}
