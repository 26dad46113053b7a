namespace Utility.Core.Models
{
    /// <summary>The paging arguments a DataTables grid sends with each request.</summary>
    public class JQueryDataTableParamModel
    {
        /// <summary>Echoed back so the grid can match the answer to its request.</summary>
        public string sEcho { get; set; }
        public int iDisplayStart { get; set; }
        public int iDisplayLength { get; set; }
    }
}
