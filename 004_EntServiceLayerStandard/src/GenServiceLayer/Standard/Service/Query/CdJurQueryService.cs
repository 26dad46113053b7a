using System.Collections.Generic;
using EntDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Vo;

namespace GenServiceLayer.Standard.Service.Query
{
    public class CdJurQueryService : ICdJurQueryService
    {
        public List<SelectListItemVo> getJur(bool addBlank)
        {
            List<SelectListItemVo> items = EntDb.Query("SELECT JUR, JUR_NAME FROM dbo.CD_JUR ORDER BY JUR",
                reader => new SelectListItemVo { Value = EntDb.Text(reader, "JUR"), Text = EntDb.Text(reader, "JUR") + " - " + EntDb.Text(reader, "JUR_NAME") });
            if (addBlank)
                items.Insert(0, new SelectListItemVo { Value = string.Empty, Text = string.Empty });
            return items;
        }
    }
}
