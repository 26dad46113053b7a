using System.Drawing;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;
using PermitGenUtil.Util.CustomControls;

namespace PermitWebApp.UserControl
{
    /// <summary>
    /// The registered gross vehicle weight (kg) of a single trip's vehicle: a text box, with its
    /// value as a label in View/Confirmation mode (set in the markup). Blank is -1 in the record.
    /// </summary>
    public class UCSingleRGVW : System.Web.UI.UserControl
    {
        protected TextBox txtRgvw;
        protected Label lblRgvwConfirm;

        public UCViewMode ViewMode
        {
            get { return ViewState["ViewMode"] == null ? UCViewMode.Edit : (UCViewMode)ViewState["ViewMode"]; }
            set { ViewState["ViewMode"] = value; }
        }

        public void FillEdit(McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto)
        {
            txtRgvw.Text = mcsPermitOdowLoadDimDto.Rgvw == -1 ? string.Empty : mcsPermitOdowLoadDimDto.Rgvw.ToString();
            lblRgvwConfirm.Text = txtRgvw.Text;
        }

        /// <summary>A number that is not whole (the box takes digits only) counts as blank.</summary>
        public void FillProceedConfirm(McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto)
        {
            int rgvw;
            mcsPermitOdowLoadDimDto.Rgvw = int.TryParse(txtRgvw.Text.Trim(), out rgvw) ? rgvw : -1;
        }

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
            txtRgvw.Visible = ViewMode == UCViewMode.Edit;
            lblRgvwConfirm.Visible = ViewMode != UCViewMode.Edit;
        }

        public void setFieldColor(McsPermitOdowLoadDimDto loadDimDto, McsPermitOdowLoadDimDto prevLoadDimDto)
        {
            lblRgvwConfirm.ForeColor = loadDimDto.Rgvw != prevLoadDimDto.Rgvw ? Color.Red : Color.Black;
        }
    }
}
