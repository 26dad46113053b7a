using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO.Vo;

namespace PermitWebApp.UserControl
{
    /// <summary>
    /// Lists special conditions (English and French text) with a check box each, for the user to
    /// pick the ones to load.
    /// </summary>
    public partial class UCConditionLoad : System.Web.UI.UserControl
    {
        /// <summary>The conditions to list (kept in view state for the postback that reads the picks).</summary>
        public List<PermitConditionsDtoVo> Data
        {
            get { return (List<PermitConditionsDtoVo>)ViewState["Data"] ?? new List<PermitConditionsDtoVo>(); }
            set { ViewState["Data"] = value; }
        }

        public override void DataBind()
        {
            gvConditions.DataSource = Data;
            gvConditions.DataBind();
        }

        /// <summary>The listed conditions whose box is checked.</summary>
        public List<PermitConditionsDtoVo> GetSelectedPermitConditionsDtoVos()
        {
            List<PermitConditionsDtoVo> data = Data;
            return gvConditions.Rows.Cast<GridViewRow>().Where(row => ((CheckBox)row.FindControl("chkSelect")).Checked)
                .Select(row => data[row.RowIndex]).ToList();
        }
    }
}
