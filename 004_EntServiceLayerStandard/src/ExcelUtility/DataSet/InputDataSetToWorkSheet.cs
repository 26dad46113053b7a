using System;
using System.Collections.Generic;
using ExcelUtility.UI;

namespace ExcelUtility.DataSet
{
    /// <summary>A worksheet: its headings, the search criteria, then the data tables one after the other.</summary>
    public class InputDataSetToWorkSheet
    {
        public string WorksheetName { get; set; }
        public string MainHeader { get; set; }
        public string Subheader { get; set; }
        public DateTime RunDate { get; set; }
        public List<SearchParameter> SearchParameteres { get; set; }
        /// <summary>Criteria per row (label and value cells).</summary>
        public int SearchParametersCellCount { get; set; }
        public List<string> DataTableNames { get; set; }
        public List<List<InputDataTableColumnGroup>> DataTableColumnGroups { get; set; }
        public List<string> DataTablesGroupByColumns { get; set; }
    }
}
