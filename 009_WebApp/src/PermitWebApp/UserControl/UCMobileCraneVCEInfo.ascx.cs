using System.Drawing;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;
using GenUtil.Util;
using PermitGenUtil.Util.CustomControls;

namespace PermitWebApp.UserControl
{
    /// <summary>
    /// A mobile crane VCE's crane details: the length (m) of its boom when scoped, blank for a
    /// crane without a scoped boom. Edit mode shows a text box, View/Confirmation (set in the
    /// markup) the value.
    /// </summary>
    public class UCMobileCraneVCEInfo : System.Web.UI.UserControl
    {
        protected TextBox txtBoomScoped;
        protected Label lblBoomScopedConfirm;

        public UCViewMode ViewMode
        {
            get { return ViewState["ViewMode"] == null ? UCViewMode.Edit : (UCViewMode)ViewState["ViewMode"]; }
            set { ViewState["ViewMode"] = value; }
        }

        public void FillEdit(McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto)
        {
            txtBoomScoped.Text = mcsPermitOdowLoadDimDto.BoomScoped;
            lblBoomScopedConfirm.Text = mcsPermitOdowLoadDimDto.BoomScoped;
        }

        public void FillDtoFromUC(McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto)
        {
            mcsPermitOdowLoadDimDto.BoomScoped = txtBoomScoped.Text.Trim();
        }

        /// <summary>GEN4251 when the boom length is not a number of up to 4 digits with 2 decimals.</summary>
        public AppErrors validateFields(AppErrors appErrors)
        {
            appErrors.addAppErrors(AppUtil.ValidateDecimal(txtBoomScoped.Text, Resources.Text.lblBoomScoped, 6, 2));
            return appErrors;
        }

        public void setFieldColor(McsPermitOdowLoadDimDto loadDimDto, McsPermitOdowLoadDimDto prevLoadDimDto)
        {
            lblBoomScopedConfirm.ForeColor = !StringUtil.equalsIgnoreCase((loadDimDto.BoomScoped ?? string.Empty).Trim(), (prevLoadDimDto.BoomScoped ?? string.Empty).Trim()) ? Color.Red : Color.Black;
        }

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
            txtBoomScoped.Visible = ViewMode == UCViewMode.Edit;
            lblBoomScopedConfirm.Visible = ViewMode != UCViewMode.Edit;
        }
    }
}
