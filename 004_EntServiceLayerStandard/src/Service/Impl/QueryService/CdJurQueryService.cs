/*
 * Builds drop-down items of jurisdiction codes from dbo.CD_JUR, sorted by code. Each row passes
 * through ToItem, which keeps the code as the value and shows code and name as the text.
 */
using System.Collections.Generic;
using EntDataLayer.Common;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Vo;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class CdJurQueryService : ICdJurQueryService
    {
        private const string SQL_JUR = "SELECT JUR, JUR_NAME FROM dbo.CD_JUR";

        public List<SelectListItemVo> getJur(bool addBlank)
        {
            // When addBlank is true, one empty item is placed first, so a list without a choice is
            // possible.
            List<SelectListItemVo> items = addBlank ? new List<SelectListItemVo> { new SelectListItemVo { Text = string.Empty, Value = string.Empty } } : new List<SelectListItemVo>();
            items.AddRange(SqlHelper.Query(SQL_JUR + " ORDER BY JUR", null, ToItem));
            return items;
        }

        public List<SelectListItemVo> getPhyJur()
        {
            return SqlHelper.Query(SQL_JUR + " WHERE PHYSICAL_F = 'Y' ORDER BY JUR", null, ToItem);
        }

        private static SelectListItemVo ToItem(Npgsql.NpgsqlDataReader r)
        {
            // For example, a row with JUR "ON" and JUR_NAME "Ontario" gives Value "ON" and Text
            // "ON - Ontario".
            return new SelectListItemVo { Value = r.GetString("JUR"), Text = r.GetString("JUR") + " - " + r.GetString("JUR_NAME") };
        }
    }
}
