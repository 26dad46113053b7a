/*
 * Builds an Excel workbook with ClosedXML from a DataSet. For each worksheet description it writes
 * a bold title, a subheader and a run date, lays the search criteria out as label and value pairs,
 * then writes the named data tables one below another. writeTable returns the row after its last
 * data row, and GetWorkBookUI adds one more, so a blank row separates consecutive tables. Cells of
 * date columns that parse as dates get the workbook's DateFormatter format.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ClosedXML.Excel;
using ExcelUtility.DataSet;
using ExcelUtility.UI.Enums;
using ExcelUtility.Workbook;
using ExcelUtility.Workbook.Enums;

namespace ExcelUtility.UI.Utility
{
    public static class WorkBookUIUtility
    {
        /// <summary>A workbook with the worksheets, each filled from the data set's tables.</summary>
        public static ExcelWorkBook GetWorkBookUI(Func<ExcelWorkBook> createWorkBook, System.Data.DataSet dataSet, List<InputDataSetToWorkSheet> worksheets)
        {
            ExcelWorkBook workBook = createWorkBook();
            foreach (InputDataSetToWorkSheet input in worksheets)
            {
                // Excel limits sheet names to 31 characters, so longer names are cut. Two names
                // that share their first 31 characters then become the same name.
                IXLWorksheet sheet = workBook.Workbook.Worksheets.Add(input.WorksheetName.Length > 31 ? input.WorksheetName.Substring(0, 31) : input.WorksheetName);
                sheet.Cell(1, 1).Value = input.MainHeader;
                sheet.Cell(1, 1).Style.Font.Bold = true;
                sheet.Cell(2, 1).Value = input.Subheader;
                sheet.Cell(3, 1).Value = "Run Date: " + input.RunDate.ToString("yyyy-MM-dd HH:mm:ss");
                int row = 5;
                // Pairs per row is half the cell count, with a minimum of one. For example, 6
                // cells give 3 pairs in columns 1-2, 3-4 and 5-6, while a count of 0 or 1 still
                // gives one pair per row.
                int perRow = Math.Max(1, input.SearchParametersCellCount / 2);
                for (int i = 0; i < input.SearchParameteres.Count; i++)
                {
                    int column = (i % perRow) * 2 + 1;
                    sheet.Cell(row + i / perRow, column).Value = input.SearchParameteres[i].Label;
                    sheet.Cell(row + i / perRow, column).Style.Font.Bold = true;
                    sheet.Cell(row + i / perRow, column + 1).Value = input.SearchParameteres[i].Value;
                }
                // Skips the criteria rows (the count divided by perRow, rounded up) plus one blank
                // row. For example, 7 criteria at 3 per row fill rows 5 to 7, so the tables start
                // at row 9.
                row += (input.SearchParameteres.Count + perRow - 1) / perRow + 1;
                // DataTableNames and DataTableColumnGroups are paired by index.
                for (int t = 0; t < input.DataTableNames.Count; t++)
                    row = writeTable(sheet, workBook, dataSet.Tables[input.DataTableNames[t]], input.DataTableColumnGroups[t], row) + 1;
            }
            return workBook;
        }

        private static int writeTable(IXLWorksheet sheet, ExcelWorkBook workBook, DataTable table, List<InputDataTableColumnGroup> groups, int row)
        {
            // The flattened list sets the layout: entry c goes in sheet column c+1.
            List<InputDataTableColumnFilter> columns = groups.SelectMany(g => g.Columns).ToList();
            int column = 1;
            foreach (InputDataTableColumnGroup group in groups.Where(g => g.HeaderText != null))
            {
                sheet.Cell(row, column).Value = group.HeaderText;
                sheet.Cell(row, column).Style.Font.Bold = true;
                column += group.Columns.Count;
            }
            // The group heading row is used only when some group has a heading; otherwise the
            // column headers go on the starting row.
            if (groups.Any(g => g.HeaderText != null))
                row++;
            for (int c = 0; c < columns.Count; c++)
            {
                sheet.Cell(row, c + 1).Value = columns[c].HeaderText;
                sheet.Cell(row, c + 1).Style.Font.Bold = true;
                // A width only ever grows, so a sheet column shared by several tables keeps the
                // widest setting. A width of 0 leaves the column's width unchanged.
                if (columns[c].ColumnWidth > 0)
                    sheet.Column(c + 1).Width = Math.Max(sheet.Column(c + 1).Width, columns[c].ColumnWidth);
            }
            foreach (DataRow data in table.Rows)
            {
                row++;
                for (int c = 0; c < columns.Count; c++)
                {
                    IXLCell cell = sheet.Cell(row, c + 1);
                    // ColumnKey must name a column of the table, or the indexer throws. DBNull
                    // becomes an empty string.
                    string text = Convert.ToString(data[columns[c].ColumnKey]);
                    DateTime date;
                    // Text that parses becomes a real date cell. Text that fails to parse, such as
                    // an empty value, stays plain text.
                    if (columns[c].Datatype == DataItemColumnDataType.DateTime && DateTime.TryParse(text, out date))
                    {
                        cell.Value = date;
                        cell.Style.NumberFormat.Format = workBook.DateFormatter.Format;
                    }
                    else
                        cell.Value = text;
                    cell.Style.Alignment.WrapText = columns[c].DataWrapText;
                    // Only Center and Top change the alignment; any other value keeps ClosedXML's
                    // default.
                    if (columns[c].DataHAlignment == HorizontalAlignment.Center)
                        cell.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center;
                    if (columns[c].DataVAlignment == VerticalAlignment.Top)
                        cell.Style.Alignment.Vertical = XLAlignmentVerticalValues.Top;
                }
            }
            // For an empty table, this is the row after the column headers.
            return row + 1;
        }
    }
}
