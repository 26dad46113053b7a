/*
 * Groups the columns of a data table under one heading for worksheet output.
 */
using System.Collections.Generic;

namespace ExcelUtility.DataSet
{
    /// <summary>Columns under one header.</summary>
    public class InputDataTableColumnGroup
    {
        /// <summary>
        /// When this is null, writeTable writes no heading cell for the group.
        /// </summary>
        public string HeaderText { get; set; }
        public List<InputDataTableColumnFilter> Columns { get; set; }
    }
}
