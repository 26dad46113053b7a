using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using PermitGenUtil.Util.CustomControls;
using PermitServiceLayer.Service;

namespace PermitWebApp.UserControl
{
    /// <summary>
    /// The axles of an axle group, one grid row per axle (NoOfRows rows, 5 unless set): equipment
    /// type, tires, ratings, the weight requested and the normal, reduced and exceptional loads
    /// (columns shown by NormalLoad, ReducedLoad, ExceptionalLoad) and the spacing to the next
    /// axle. A blank value is -1 in the rows read back. Clear empties the rows; Bridge Formula
    /// (AllowBridgeFormula) is the host page's to handle.
    /// </summary>
    public class UCAxleDescription : System.Web.UI.UserControl
    {
        protected Label lblAxleDescription;
        protected TextBox txtNoOfAxlesPowerUnit;
        protected GridView gvAxleDescription;
        protected Button btnBridgeFormula;
        protected Button btnClear;

        public event EventHandler BridgeFormulaClicked;
        public event EventHandler ClearBtnClicked;

        /// <summary>The rows DataBind shows; none (null) gives NoOfRows blank axles.</summary>
        public List<PermitAxleWgtDtoVo> Data { get; set; }
        /// <summary>The host page's single load and dimension controls, set by the page.</summary>
        public UCSingleDimensionDetails UCSingleDimensionDetailsEdit { get; set; }
        public UCSingleLoadDetails UCSingleLoadDetailsEdit { get; set; }

        public int NoOfRows
        {
            get { return ViewState["NoOfRows"] == null ? 5 : (int)ViewState["NoOfRows"]; }
            set { ViewState["NoOfRows"] = value; }
        }

        /// <summary>How many of the axles belong to the power unit (blank is 0).</summary>
        public int NoOfAxlesPowerUnit
        {
            get { int number; return int.TryParse(txtNoOfAxlesPowerUnit.Text.Trim(), out number) ? number : 0; }
            set { txtNoOfAxlesPowerUnit.Text = value.ToString(); }
        }

        public string AxleDescriptionLabel
        {
            get { return lblAxleDescription.Text; }
            set { lblAxleDescription.Text = value; }
        }

        public bool AllowBridgeFormula { get { return flag("AllowBridgeFormula", false); } set { ViewState["AllowBridgeFormula"] = value; } }
        public bool NormalLoad { get { return flag("NormalLoad", true); } set { ViewState["NormalLoad"] = value; } }
        public bool ReducedLoad { get { return flag("ReducedLoad", false); } set { ViewState["ReducedLoad"] = value; } }
        public bool ExceptionalLoad { get { return flag("ExceptionalLoad", false); } set { ViewState["ExceptionalLoad"] = value; } }
        /// <summary>True while the axles may be typed in (false once they come from a VCE).</summary>
        public bool setEnable { get { return flag("setEnable", true); } set { ViewState["setEnable"] = value; } }
        /// <summary>Shows the Clear button.</summary>
        public bool setCleartBtn { get { return flag("setCleartBtn", true); } set { ViewState["setCleartBtn"] = value; } }

        /// <summary>"Y" when the axles are a mobile crane's.</summary>
        public string IsMobileCrane
        {
            get { return ViewState["IsMobileCrane"] as string ?? "N"; }
            set { ViewState["IsMobileCrane"] = value; }
        }

        public UCViewMode ViewMode
        {
            get { return ViewState["ViewMode"] == null ? UCViewMode.Edit : (UCViewMode)ViewState["ViewMode"]; }
            set { ViewState["ViewMode"] = value; }
        }

        private bool flag(string key, bool defaultValue)
        {
            return ViewState[key] == null ? defaultValue : (bool)ViewState[key];
        }

        /// <summary>
        /// Shows NoOfRows blank axles. They are read-only while the host's panel around them is
        /// disabled (the axle group does not apply; see OnPreRender), so isReadOnly, the panel's state
        /// when the page binds the defaults (before it enables an OPT-1 panel), and loadPanelType, the
        /// page's layout, change nothing here.
        /// </summary>
        public void bindAxleDefaultAxleDetails(bool isReadOnly, string loadPanelType)
        {
            Data = null;
            DataBind();
        }

        /// <summary>Shows Data, or NoOfRows blank axles when there is none.</summary>
        public override void DataBind()
        {
            List<PermitAxleWgtDtoVo> rows = Data != null && Data.Count > 0 ? Data
                : Enumerable.Range(0, NoOfRows).Select(axle => blankAxle()).ToList();
            for (int i = 0; i < rows.Count; i++)
            {
                rows[i].AxleNbr = i + 1;
            }
            gvAxleDescription.DataSource = rows;
            gvAxleDescription.DataBind();
        }

        private static PermitAxleWgtDtoVo blankAxle()
        {
            return new PermitAxleWgtDtoVo { NbrOfTires = -1, TireWidth = -1, TireRating = -1, MfgRating = -1, ReqWgtPerAxle = -1, NormalLoad = -1, ReducedLoad = -1, ExceptionalLoad = -1, InterAxleSpacing = -1 };
        }

        /// <summary>A number of the grid as shown: -1 (not entered) is blank.</summary>
        protected string Show(object value)
        {
            return Convert.ToDecimal(value) == -1 ? string.Empty : Convert.ToDecimal(value).ToString("0.##");
        }

        public void doreadonly()
        {
            setEnable = false;
            setCleartBtn = false;
        }

        public void doEnabled()
        {
            setEnable = true;
        }

        /// <summary>Empties the axles (NoOfRows blank rows).</summary>
        public void setBlank()
        {
            Data = null;
            txtNoOfAxlesPowerUnit.Text = string.Empty;
            DataBind();
        }

        /// <summary>Every row of the grid, blank values as -1.</summary>
        public List<PermitAxleWgtDtoVo> getPermitAxleWgtDtoVos(bool markUpdated)
        {
            List<PermitAxleWgtDtoVo> axles = new List<PermitAxleWgtDtoVo>();
            foreach (GridViewRow row in gvAxleDescription.Rows)
            {
                PermitAxleWgtDtoVo axle = new PermitAxleWgtDtoVo
                {
                    AxleNbr = row.RowIndex + 1,
                    EquipType = cell(row, "txtEquipType").Text.Trim(),
                    NbrOfTires = (int)number(row, "txtNbrOfTires"),
                    TireWidth = number(row, "txtTireWidth"),
                    TireRating = number(row, "txtTireRating"),
                    MfgRating = number(row, "txtMfgRating"),
                    ReqWgtPerAxle = (int)number(row, "txtReqWgtPerAxle"),
                    NormalLoad = number(row, "txtNormalLoad"),
                    ReducedLoad = number(row, "txtReducedLoad"),
                    ExceptionalLoad = number(row, "txtExceptionalLoad"),
                    InterAxleSpacing = number(row, "txtInterAxleSpacing")
                };
                if (markUpdated)
                {
                    axle.LastUpdTs = DateTime.Now;
                }
                axles.Add(axle);
            }
            return axles;
        }

        /// <summary>The axles entered: the rows with a value in any column.</summary>
        public List<PermitAxleWgtDtoVo> getPermitAxleWgtDtoVosConfirm(bool markUpdated = false)
        {
            return getPermitAxleWgtDtoVos(markUpdated).Where(axle => StringUtil.isNotBlank(axle.EquipType) || axle.NbrOfTires != -1 || axle.TireWidth != -1
                || axle.TireRating != -1 || axle.MfgRating != -1 || axle.ReqWgtPerAxle != -1 || axle.NormalLoad != -1 || axle.ReducedLoad != -1
                || axle.ExceptionalLoad != -1 || axle.InterAxleSpacing != -1).ToList();
        }

        /// <summary>The axles entered as the vehicle image draws them.</summary>
        public string GetAxlesDescription()
        {
            return odowServiceLocator.getMcsPermitAxleWgtService().GetAxlesDescription(getPermitAxleWgtDtoVosConfirm(false), string.Empty, string.Empty);
        }

        /// <summary>
        /// Marks in red each value that differs from the previous supplement's axle group: the
        /// group axleSetNumber of the previous load chart rows, else (first group) the previous
        /// load and dimension record's. An axle the previous group did not have counts as blank there.
        /// </summary>
        public void SetFieldColor(List<PermitLoadChartValDtoVo> prevLoadChartValDtos, int axleSetNumber, McsPermitOdowLoadDimDto loadDimDto, ODSupplementDto supdto, string loadPanelType)
        {
            int prevAxleUid = prevLoadChartValDtos != null && prevLoadChartValDtos.Count >= axleSetNumber ? prevLoadChartValDtos[axleSetNumber - 1].AxleUid : 0;
            if (prevAxleUid == 0 && axleSetNumber == 1)
            {
                ODSupplementDto prevSupplement = odowServiceLocator.getODSupplementService().getPrevsupplement(supdto.AccountNbr, supdto.PermitCode, supdto.PermitYear, supdto.SupplimentSeqNbr, supdto.PermitMm, supdto.SuppNbr);
                McsPermitOdowLoadDimDto prevLoadDim = prevSupplement == null ? null : odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(prevSupplement.LdUid);
                prevAxleUid = prevLoadDim == null ? 0 : prevLoadDim.AxleUid;
            }
            List<PermitAxleWgtDtoVo> prevAxles = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(prevAxleUid);
            List<PermitAxleWgtDtoVo> axles = getPermitAxleWgtDtoVos(false);
            foreach (GridViewRow row in gvAxleDescription.Rows)
            {
                PermitAxleWgtDtoVo axle = axles[row.RowIndex];
                PermitAxleWgtDtoVo prev = row.RowIndex < prevAxles.Count ? prevAxles[row.RowIndex] : blankAxle();
                color(row, "txtEquipType", StringUtil.equalsIgnoreCase(axle.EquipType, prev.EquipType ?? string.Empty));
                color(row, "txtNbrOfTires", axle.NbrOfTires == prev.NbrOfTires);
                color(row, "txtTireWidth", axle.TireWidth == prev.TireWidth);
                color(row, "txtTireRating", axle.TireRating == prev.TireRating);
                color(row, "txtMfgRating", axle.MfgRating == prev.MfgRating);
                color(row, "txtReqWgtPerAxle", axle.ReqWgtPerAxle == prev.ReqWgtPerAxle);
                color(row, "txtNormalLoad", axle.NormalLoad == prev.NormalLoad);
                color(row, "txtReducedLoad", axle.ReducedLoad == prev.ReducedLoad);
                color(row, "txtExceptionalLoad", axle.ExceptionalLoad == prev.ExceptionalLoad);
                color(row, "txtInterAxleSpacing", axle.InterAxleSpacing == prev.InterAxleSpacing);
            }
        }

        private static TextBox cell(GridViewRow row, string id)
        {
            return (TextBox)row.FindControl(id);
        }

        private static decimal number(GridViewRow row, string id)
        {
            decimal value;
            return decimal.TryParse(cell(row, id).Text.Trim(), out value) ? value : -1;
        }

        private static void color(GridViewRow row, string id, bool unchanged)
        {
            cell(row, id).ForeColor = unchanged ? Color.Black : Color.Red;
        }

        protected void btnBridgeFormula_Click(object sender, EventArgs e)
        {
            if (BridgeFormulaClicked != null)
            {
                BridgeFormulaClicked(this, e);
            }
        }

        /// <summary>Empties the axles and lets them be typed in again.</summary>
        protected void btnClear_Click(object sender, EventArgs e)
        {
            setEnable = true;
            setBlank();
            if (ClearBtnClicked != null)
            {
                ClearBtnClicked(this, e);
            }
        }

        /// <summary>
        /// Applies the mode, the columns shown and whether the axles may be typed in (not within a
        /// disabled panel of the host: Mono renders the boxes of a disabled panel enabled).
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            bool editable = setEnable && ViewMode == UCViewMode.Edit;
            for (System.Web.UI.Control parent = Parent; parent != null; parent = parent.Parent)
            {
                editable &= !(parent is WebControl) || ((WebControl)parent).Enabled;
            }
            gvAxleDescription.Columns[7].Visible = NormalLoad;
            gvAxleDescription.Columns[8].Visible = ReducedLoad;
            gvAxleDescription.Columns[9].Visible = ExceptionalLoad;
            foreach (GridViewRow row in gvAxleDescription.Rows)
            {
                foreach (TextBox box in row.Cells.Cast<TableCell>().SelectMany(c => c.Controls.OfType<TextBox>()))
                {
                    box.ReadOnly = !editable;
                }
            }
            txtNoOfAxlesPowerUnit.ReadOnly = !editable;
            btnClear.Visible = setCleartBtn && ViewMode == UCViewMode.Edit;
            btnBridgeFormula.Visible = AllowBridgeFormula && ViewMode == UCViewMode.Edit;
        }
    }
}
