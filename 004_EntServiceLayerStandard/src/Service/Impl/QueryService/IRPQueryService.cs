using System;
using System.Data;
using System.Linq;
using System.Net;
using System.Text;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class IRPQueryService : IIRPQueryService
    {
        /// <summary>The columns of the vehicle grid and export, in their order.</summary>
        private static readonly string[] COLUMNS = { "Payer_CAN", "SUP_NBR", "INV_NBR", "PAY_DT", "PAY_NAME", "TRANSACTION_DESC", "TRANSACTION_KEY", "VEH_DESC", "VIN", "TRANSACTION_TOTAL", "CASH_DR_USER" };

        private readonly MvCashDrDao _mvCashDrDao;

        public IRPQueryService(MvCashDrDao mvCashDrDao)
        {
            _mvCashDrDao = mvCashDrDao;
        }

        public Tuple<DataSet, string, AppErrors> getTransactionDetailForVehicels(DataSet supplements, MvCashDrDto cashDrawer, string language, bool export)
        {
            DataSet details = new DataSet();
            DataTable table = details.Tables.Add();
            foreach (string column in COLUMNS)
                table.Columns.Add(column, typeof(string));
            foreach (DataRow row in supplements.Tables[0].Rows)
                table.Rows.Add(COLUMNS.Select(c => (object)text(row[c])).ToArray());
            return Tuple.Create(details, export ? toHtml(table) : string.Empty, new AppErrors());
        }

        public Tuple<DataSet, string, AppErrors> getTransactionDetailForVehicelsForAllUser(DataSet cashDrawers, bool export)
        {
            int[] cashDrIds = cashDrawers.Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["CASH_DR_ID"])).ToArray();
            int totalCount = 0;
            DataSet supplements = _mvCashDrDao.searchVehicles(cashDrIds, -1, "CASH_DR_ID", SortDirection.Ascending, 0, ref totalCount);
            return getTransactionDetailForVehicels(supplements, null, null, export);
        }

        private static string text(object value)
        {
            if (value is DateTime date)
                return StringUtil.DateToString(date);
            if (value is decimal amount)
                return amount.ToString("0.00");
            return value == DBNull.Value ? string.Empty : Convert.ToString(value);
        }

        private static string toHtml(DataTable table)
        {
            StringBuilder html = new StringBuilder("<table><tr>");
            foreach (string column in COLUMNS)
                html.Append("<th>").Append(column).Append("</th>");
            html.Append("</tr>");
            foreach (DataRow row in table.Rows)
            {
                html.Append("<tr>");
                foreach (string column in COLUMNS)
                    html.Append("<td>").Append(WebUtility.HtmlEncode((string)row[column])).Append("</td>");
                html.Append("</tr>");
            }
            return html.Append("</table>").ToString();
        }
    }
}
