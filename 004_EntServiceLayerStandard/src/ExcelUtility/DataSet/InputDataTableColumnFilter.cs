using ExcelUtility.UI.Enums;
using ExcelUtility.Workbook.Enums;

namespace ExcelUtility.DataSet
{
    /// <summary>A column of a data table on a worksheet.</summary>
    public class InputDataTableColumnFilter
    {
        public string ColumnKey { get; set; }
        public string HeaderText { get; set; }
        /// <summary>In characters; 0 fits the contents.</summary>
        public int ColumnWidth { get; set; }
        public HorizontalAlignment DataHAlignment { get; set; }
        public VerticalAlignment DataVAlignment { get; set; }
        public bool DataWrapText { get; set; }
        public DataItemColumnDataType Datatype { get; set; }
    }
}
