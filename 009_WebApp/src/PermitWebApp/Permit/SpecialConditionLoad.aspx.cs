/*
 * Shows the loadable special permit conditions in a selection control and passes the chosen ones
 * back to the window that opened this page. Conditions are fetched and bound only on the first
 * request, and postbacks rely on the control's own state. Clicking Load stores the selection as
 * JSON in the session, then tells the opener to load conditions and closes this window.
 */
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using PermitServiceLayer.Service;
using PermitWebApp.UserControl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PermitWebApp.Permit
{
    public class SpecialConditionLoad : Page
    {
        protected UCConditionLoad UCConditionLoad1;
        protected Button btnLoad;
        protected Button btnClose;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                List<PermitConditionsDtoVo> resultPermitConditionsDtoVos = odowServiceLocator.GetSpecialConditionService().GetMcsPermitConditionsDtosForLoad();
                // A condition is shown only if both its English and French texts are non-null and
                // not all whitespace.
                resultPermitConditionsDtoVos = resultPermitConditionsDtoVos.Where(a => a.EnText != null && !a.EnText.Trim().Equals(string.Empty) && a.FrText != null && !a.FrText.Trim().Equals(string.Empty)).ToList();
                bindUCConditionLoad(resultPermitConditionsDtoVos);
            }
        }

        private void bindUCConditionLoad(List<PermitConditionsDtoVo> PermitConditionsDtoVos)
        {
            UCConditionLoad1.Data = PermitConditionsDtoVos;
            UCConditionLoad1.DataBind();
        }

        protected void btnLoad_Click(object sender, EventArgs e)
        {
            List<PermitConditionsDtoVo> selectedValues = UCConditionLoad1.GetSelectedPermitConditionsDtoVos();
            // The selection goes into the session slot as a JSON string before the script runs, so
            // it is already stored when the opener's loadConditions is called.
            UtilSettings.SessionContext.CurrentData2 = SerializationUtil.JsonSerializeObject(selectedValues);
            string JSScript = "window.opener.loadConditions();window.close();";
            // The script is registered with this button's type and the key "ad", and wrapped in
            // script tags, so it runs once when the response loads.
            ScriptManager.RegisterStartupScript(btnLoad, btnLoad.GetType(), "ad", JSScript, true);
        }
    }
}
