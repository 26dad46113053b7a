using System;
using System.Linq;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO.Vo;

namespace PermitWebApp.UserControl
{
    /// <summary>
    /// The weights of an axle group, one grid row per axle (NoOfRows rows, 5 unless set).
    /// </summary>
    public class UCAxleDescription : System.Web.UI.UserControl
    {
        protected GridView gvAxleDescription;

        public int NoOfRows
        {
            get { return ViewState["NoOfRows"] == null ? 5 : (int)ViewState["NoOfRows"]; }
            set { ViewState["NoOfRows"] = value; }
        }

        /// <summary>
        /// Shows NoOfRows blank axles, read-only when the axle group does not apply (loadPanelType,
        /// the page's layout, changes nothing here).
        /// </summary>
        public void bindAxleDefaultAxleDetails(bool isReadOnly, string loadPanelType)
        {
            gvAxleDescription.DataSource = Enumerable.Range(1, NoOfRows).Select(axle => new PermitAxleWgtDtoVo { AxleNbr = axle }).ToList();
            gvAxleDescription.DataBind();
            gvAxleDescription.Enabled = !isReadOnly;
        }
    }
}
