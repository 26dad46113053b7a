/*
 * Edits and shows a load's dimensions and weight as a user control with two panels: text boxes for
 * editing and read-only confirmation labels. Each string property reads its text box and, when
 * set, writes the same text to both the text box and its label, so one fill serves both panels.
 * FillEdit loads a McsPermitOdowLoadDimDto into the fields, turning -1 into blanks, and
 * FillProceedConfirm writes the fields back, turning blanks into -1. validateDecimalFeilds is
 * meant to run before that write-back, and setFieldColor marks in red the labels whose values
 * differ from an earlier DTO.
 */
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil.Util.OO;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using PermitGenUtil.Util.CustomControls;

namespace PermitWebApp.UserControl
{
    public partial class UCSingleDimensionDetails : System.Web.UI.UserControl
    {

        /// <summary>
        /// Kept in ViewState so the mode survives postbacks, and edit mode when never set. It is
        /// read during Init on the first request, so it has to be assigned before then, for example
        /// as an attribute in the page markup.
        /// </summary>
        [Browsable(true)]
        public UCViewMode ViewMode
        {
            get
            {
                if (this.ViewState["ViewMode"] == null)
                {
                    return UCViewMode.EDIT_MODE;
                }
                else
                {
                    return (UCViewMode)this.ViewState["ViewMode"];
                }
            }
            set
            {
                this.ViewState["ViewMode"] = value;
            }
        }

        /// <summary>
        /// Raised from the gross weight radio list's SelectedIndexChanged handler, so a host page
        /// can react when the user switches between the exceeds and within options.
        /// </summary>
        public delegate void GrossWeightChanged(object sender, EventArgs e);
        public event GrossWeightChanged GrossWeightChange;

        /// <summary>
        /// The string properties below all work the same way: the getter returns the raw, untrimmed
        /// text box text, and the setter copies the value into the matching confirmation label too,
        /// so the edit and read-only panels stay in step.
        /// </summary>
        public string REAROverhang
        {
            get { return txtSRearOverhang.Text; }
            set { txtSRearOverhang.Text = value; lblSRearoverhangConfirm.Text = value; }
        }
        public string VehLength
        {
            get { return txtSVehicleLength.Text; }
            set { txtSVehicleLength.Text = value; lblVehicleLengthConfirm.Text = value; }
        }
        public string TrailerWidth
        {
            get { return txtSTrailerWidth.Text; }
            set { txtSTrailerWidth.Text = value; lblSTrailerWidthConfirm.Text = value; }
        }
        public string TrailerLength
        {
            get { return txtSTrailerLength.Text; }
            set { txtSTrailerLength.Text = value; lblSTrailerLengthConfirm.Text = value; }
        }
        public string MfgRating
        {
            get { return txtSMfgCapacity.Text; }
            set { txtSMfgCapacity.Text = value; lblSMfgRatingConfirm.Text = value; }
        }
        public string BillLadingNbr
        {
            get { return txtSBillOfLading.Text; }
            set { txtSBillOfLading.Text = value; lblSBillOfLadingNbrConfirm.Text = value; }
        }
        public string LoadLength
        {
            get { return txtSLoadLength.Text; }
            set { txtSLoadLength.Text = value; lblSLoadLengthConfirm.Text = value; }
        }
        public string LoadHeight
        {
            get { return txtSLoadHeight.Text; }
            set { txtSLoadHeight.Text = value; lblSLoadHeigthConfirm.Text = value; }
        }
        public string LoadWidth
        {
            get { return txtSLoadWidth.Text; }
            set { txtSLoadWidth.Text = value; lblSLoadWidthConfirm.Text = value; }
        }
        public string LdWeigth
        {
            get { return txtSLoadWeight.Text; }
            set { txtSLoadWeight.Text = value; lblSLoadWeigthConfirm.Text = value; }
        }
        public string OverAllHeight
        {
            get { return txtSOverallHeight.Text; }
            set { txtSOverallHeight.Text = value; lblSOverallHeightConfirm.Text = value; }
        }
        public string OverAllWidth
        {
            get { return txtSOverallWidth.Text; }
            set { txtSOverallWidth.Text = value; lblSOverallWidthConfirm.Text = value; }
        }
        public string OverAllLength
        {
            get { return txtSOverallLength.Text; }
            set { txtSOverallLength.Text = value; lblSOverallLengthConfirm.Text = value; }
        }



        /// <summary>
        /// The getter returns the selected radio item, or null if none is selected. The setter
        /// selects by the given item's Value only, ignoring its Text, then shows the chosen item's
        /// text in the label. The value must match an item already added by
        /// FillRbtnListGrossWeigth.
        /// </summary>
        public ListItem GrossWeightHtaF
        {
            get
            {
                return rbtnListGrossWeigth.SelectedItem;
            }
            set
            {
                rbtnListGrossWeigth.SelectedValue = value.Value; lblSGrossWeightConfirm.Text = rbtnListGrossWeigth.SelectedItem.Text;
            }
        }

        /// <summary>
        /// Runs only on the first request, not on postbacks, so the panel choice and the radio list
        /// are built once per page.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {

            if (!this.Page.IsPostBack)
            {
                InitPageControls();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows exactly one panel for the two known modes; any other mode leaves both panels as
        /// the markup set them. The radio list is filled in every case.
        /// </summary>
        private void InitPageControls()
        {
            switch (ViewMode)
            {
                case UCViewMode.EDIT_MODE:
                    pnlEditMode.Visible = true;
                    pnlViewMode.Visible = false;
                    break;
                case UCViewMode.READ_ONLY_MODE:
                    pnlEditMode.Visible = false;
                    pnlViewMode.Visible = true;
                    break;

                default:
                    break;
            }
            FillRbtnListGrossWeigth();
        }

        /// <summary>
        /// Builds the two gross weight options from scratch. Clearing first keeps a repeated call
        /// from adding duplicate items. The "within" option is preselected, so GrossWeightHtaF has
        /// a selected item even before the user chooses.
        /// </summary>
        private void FillRbtnListGrossWeigth()
        {
            SessionContext sctx = UtilSettings.SessionContext;

            rbtnListGrossWeigth.Items.Clear();
            rbtnListGrossWeigth.Items.Add(new ListItem(Resources.Text.lblExceedsHTA, "N"));

            ListItem item = null;
            // The comparison ignores case. For this subtype both options carry "N", so the stored
            // value is "N" whichever option is chosen, and a stored "Y" matches no item. For every
            // other permit code the within option carries "Y".
            if (StringUtil.equalsIgnoreCase(sctx.PermitCd, ODOWConstants.SingleTripSubtypes.SINGLE_TRIP_GENERAL_LOADS_ENHANCED))
            {
                item = new ListItem(Resources.Text.lblWithinHTA, "N");
            }
            else
            {
                item = new ListItem(Resources.Text.lblWithinHTA, "Y");
            }
            item.Selected = true;
            rbtnListGrossWeigth.Items.Add(item);
        }

        /// <summary>
        /// Copies every field of another instance into this one through the setters, so this
        /// control's text boxes and confirmation labels both take the other control's values. Gross
        /// weight goes last and needs a selected item in the source and a filled radio list here.
        /// </summary>
        public void FillConfirm(UCSingleDimensionDetails obj)
        {
            REAROverhang = obj.REAROverhang;
            VehLength = obj.VehLength;
            TrailerWidth = obj.TrailerWidth;
            TrailerLength = obj.TrailerLength;
            MfgRating = obj.MfgRating;
            BillLadingNbr = obj.BillLadingNbr;
            LoadLength = obj.LoadLength;
            LoadHeight = obj.LoadHeight;
            LoadWidth = obj.LoadWidth;
            LdWeigth = obj.LdWeigth;
            OverAllHeight = obj.OverAllHeight;
            OverAllWidth = obj.OverAllWidth;
            OverAllLength = obj.OverAllLength;
            GrossWeightHtaF = obj.GrossWeightHtaF;
        }

        /// <summary>
        /// Loads stored values into the fields. A -1 in a field becomes a blank text box, so a
        /// value that was never entered does not show as -1.
        /// </summary>
        public void FillEdit(McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto)
        {
            // Rear overhang alone is also blanked when it is 0, and it is shown with two decimals:
            // 3.5 gives "3.50", while 0 or -1 give "".
            REAROverhang = !(mcsPermitOdowLoadDimDto.RAROverhang.Equals(0d) || mcsPermitOdowLoadDimDto.RAROverhang.Equals(-1d)) ? mcsPermitOdowLoadDimDto.RAROverhang.ToString("0.00") : string.Empty;
            // The decimal fields use plain ToString, which keeps the stored scale: 12.50m gives
            // "12.50" and 12m gives "12".
            VehLength = mcsPermitOdowLoadDimDto.VehLength.Equals(-1m) ? string.Empty : mcsPermitOdowLoadDimDto.VehLength.ToString();
            TrailerWidth = mcsPermitOdowLoadDimDto.TrailerWidth.Equals(-1m) ? string.Empty : mcsPermitOdowLoadDimDto.TrailerWidth.ToString();
            TrailerLength = mcsPermitOdowLoadDimDto.TrailerLength.Equals(-1m) ? string.Empty : mcsPermitOdowLoadDimDto.TrailerLength.ToString();
            // Load weight and manufacturer rating are also compared with -1, but without a fixed
            // decimal format.
            MfgRating = mcsPermitOdowLoadDimDto.MfgRating.Equals(-1) ? string.Empty : mcsPermitOdowLoadDimDto.MfgRating.ToString();
            // Copied as is; this field has no -1 sentinel.
            BillLadingNbr = mcsPermitOdowLoadDimDto.BillLadingNbr;
            LoadLength = mcsPermitOdowLoadDimDto.LoadLength.Equals(-1d) ? string.Empty : mcsPermitOdowLoadDimDto.LoadLength.ToString("0.00");
            LoadHeight = mcsPermitOdowLoadDimDto.LoadHeight.Equals(-1d) ? string.Empty : mcsPermitOdowLoadDimDto.LoadHeight.ToString("0.00");
            LoadWidth = mcsPermitOdowLoadDimDto.LoadWidth.Equals(-1d) ? string.Empty : mcsPermitOdowLoadDimDto.LoadWidth.ToString("0.00");
            LdWeigth = mcsPermitOdowLoadDimDto.LdWeigth.Equals(-1) ? string.Empty : mcsPermitOdowLoadDimDto.LdWeigth.ToString();
            OverAllHeight = mcsPermitOdowLoadDimDto.OverAllHeight.Equals(-1m) ? string.Empty : mcsPermitOdowLoadDimDto.OverAllHeight.ToString();
            OverAllWidth = mcsPermitOdowLoadDimDto.OverAllWidth.Equals(-1m) ? string.Empty : mcsPermitOdowLoadDimDto.OverAllWidth.ToString();
            OverAllLength = mcsPermitOdowLoadDimDto.OverAllLength.Equals(-1m) ? string.Empty : mcsPermitOdowLoadDimDto.OverAllLength.ToString();
            // The text is left empty because the setter selects by value and takes the shown text
            // from the matching radio item.
            GrossWeightHtaF = new ListItem(string.Empty, mcsPermitOdowLoadDimDto.GrossWeightHtaF);
        }

        /// <summary>
        /// The reverse of FillEdit: each trimmed field is parsed into the DTO, and a blank becomes
        /// -1. For example " 4.25 " gives 4.25 and "   " gives -1.
        /// </summary>
        public void FillProceedConfirm(McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto)
        {
            // -1 is the same sentinel FillEdit turns back into a blank.
            int def_Nbr_Null = -1;
            // Convert throws FormatException on text that is not a number, so the fields should
            // pass validateDecimalFeilds first. A rear overhang typed as "0" is stored as 0, which
            // FillEdit later shows as blank.
            mcsPermitOdowLoadDimDto.RAROverhang = REAROverhang.Trim() == string.Empty ? def_Nbr_Null : Convert.ToDouble(REAROverhang.Trim());
            mcsPermitOdowLoadDimDto.VehLength = VehLength.Trim() == string.Empty ? def_Nbr_Null : Convert.ToDecimal(VehLength.Trim());
            mcsPermitOdowLoadDimDto.TrailerWidth = TrailerWidth.Trim() == string.Empty ? def_Nbr_Null : Convert.ToDecimal(TrailerWidth.Trim());
            mcsPermitOdowLoadDimDto.TrailerLength = TrailerLength.Trim() == string.Empty ? def_Nbr_Null : Convert.ToDecimal(TrailerLength.Trim());
            // Manufacturer rating and load weight are parsed as integers, so text such as "12.5"
            // throws here.
            mcsPermitOdowLoadDimDto.MfgRating = MfgRating.Trim() == string.Empty ? def_Nbr_Null : Convert.ToInt32(MfgRating.Trim());
            // Stored without trimming, unlike the numeric fields.
            mcsPermitOdowLoadDimDto.BillLadingNbr = BillLadingNbr;
            mcsPermitOdowLoadDimDto.LoadLength = LoadLength.Trim() == string.Empty ? def_Nbr_Null : Convert.ToDouble(LoadLength.Trim());
            mcsPermitOdowLoadDimDto.LoadHeight = LoadHeight.Trim() == string.Empty ? def_Nbr_Null : Convert.ToDouble(LoadHeight.Trim());
            mcsPermitOdowLoadDimDto.LoadWidth = LoadWidth.Trim() == string.Empty ? def_Nbr_Null : Convert.ToDouble(LoadWidth.Trim());
            mcsPermitOdowLoadDimDto.LdWeigth = LdWeigth.Trim() == string.Empty ? def_Nbr_Null : Convert.ToInt32(LdWeigth.Trim());
            mcsPermitOdowLoadDimDto.OverAllHeight = OverAllHeight.Trim() == string.Empty ? def_Nbr_Null : Convert.ToDecimal(OverAllHeight.Trim());
            mcsPermitOdowLoadDimDto.OverAllWidth = OverAllWidth.Trim() == string.Empty ? def_Nbr_Null : Convert.ToDecimal(OverAllWidth.Trim());
            mcsPermitOdowLoadDimDto.OverAllLength = OverAllLength.Trim() == string.Empty ? def_Nbr_Null : Convert.ToDecimal(OverAllLength.Trim());

            // Needs a selected radio item; FillRbtnListGrossWeigth preselects one.
            mcsPermitOdowLoadDimDto.GrossWeightHtaF = GrossWeightHtaF.Value;
        }

        /// <summary>
        /// Checks each non-blank decimal field with AppUtil.ValidateDecimal, passing the field's
        /// label text for messages. The errors are added to the given collection, and the same
        /// object is returned. The second number passed is 2 for every field, while the first is 6
        /// for the length fields and 5 for the width and height fields. Blank fields are skipped
        /// because FillProceedConfirm stores them as -1. Manufacturer rating, load weight and bill
        /// of lading are not checked here.
        /// </summary>
        public AppErrors validateDecimalFeilds(AppErrors appErrors)
        {
            if (StringUtil.isNotBlank(REAROverhang.ToString()))
            {
                appErrors.addAppErrors(AppUtil.ValidateDecimal(REAROverhang.ToString(), Resources.Text.lblRearOverhang, 6, 2));
            }
            if (StringUtil.isNotBlank(VehLength.ToString()))
            {
                appErrors.addAppErrors(AppUtil.ValidateDecimal(VehLength.ToString(), Resources.Text.lblVehicleLength, 6, 2));
            }
            if (StringUtil.isNotBlank(TrailerWidth.ToString()))
            {
                appErrors.addAppErrors(AppUtil.ValidateDecimal(TrailerWidth.ToString(), Resources.Text.lblTrailerWidth, 5, 2));
            }
            if (StringUtil.isNotBlank(TrailerLength.ToString()))
            {
                appErrors.addAppErrors(AppUtil.ValidateDecimal(TrailerLength.ToString(), Resources.Text.lblTrailerLength, 6, 2));
            }

            if (StringUtil.isNotBlank(LoadLength.ToString()))
            {
                appErrors.addAppErrors(AppUtil.ValidateDecimal(LoadLength.ToString(), Resources.Text.lblLoadLength, 6, 2));
            }

            if (StringUtil.isNotBlank(LoadHeight.ToString()))
            {
                appErrors.addAppErrors(AppUtil.ValidateDecimal(LoadHeight.ToString(), Resources.Text.lblLoadHeigth, 5, 2));
            }
            if (StringUtil.isNotBlank(LoadWidth.ToString()))
            {
                appErrors.addAppErrors(AppUtil.ValidateDecimal(LoadWidth.ToString(), Resources.Text.lblLoadWidth, 5, 2));
            }
            if (StringUtil.isNotBlank(OverAllHeight.ToString()))
            {
                appErrors.addAppErrors(AppUtil.ValidateDecimal(OverAllHeight.ToString(), Resources.Text.lblOverallHight, 5, 2));
            }
            if (StringUtil.isNotBlank(OverAllWidth.ToString()))
            {
                appErrors.addAppErrors(AppUtil.ValidateDecimal(OverAllWidth.ToString(), Resources.Text.lblOverallWidth, 5, 2));
            }
            if (StringUtil.isNotBlank(OverAllLength.ToString()))
            {
                appErrors.addAppErrors(AppUtil.ValidateDecimal(OverAllLength.ToString(), Resources.Text.lblOverallLength, 6, 2));
            }

            return appErrors;
        }

        /// <summary>
        /// Forwards the radio list change to GrossWeightChange, passing null for both sender and
        /// event arguments.
        /// </summary>
        protected void rbtnListGrossWeigth_SelectedIndexChanged(object sender, EventArgs e)
        {
            GrossWeightChange(null, null);
        }

        /// <summary>
        /// Turns all 14 confirmation labels back to black, which clears the highlighting set by
        /// setFieldColor.
        /// </summary>
        public void resetFieldColor()
        {
            lblVehicleLengthConfirm.ForeColor = Color.Black;
            lblSTrailerWidthConfirm.ForeColor = Color.Black;
            lblSTrailerLengthConfirm.ForeColor = Color.Black;
            lblSMfgRatingConfirm.ForeColor = Color.Black;
            lblSLoadLengthConfirm.ForeColor = Color.Black;
            lblSLoadWidthConfirm.ForeColor = Color.Black;
            lblSLoadHeigthConfirm.ForeColor = Color.Black;
            lblSLoadWeigthConfirm.ForeColor = Color.Black;
            lblSOverallLengthConfirm.ForeColor = Color.Black;
            lblSOverallWidthConfirm.ForeColor = Color.Black;
            lblSOverallHeightConfirm.ForeColor = Color.Black;
            lblSRearoverhangConfirm.ForeColor = Color.Black;
            lblSGrossWeightConfirm.ForeColor = Color.Black;
            lblSBillOfLadingNbrConfirm.ForeColor = Color.Black;

        }

        /// <summary>
        /// Colours each confirmation label red when that field's value in loadDimDto differs from
        /// prevLoadDimDto, and black otherwise. It compares the DTO values, not the label text. So
        /// a decimal 12.5 against 12.50 stays black, because decimal Equals ignores scale. A rear
        /// overhang of 0 against -1 turns red, though FillEdit shows both as blank.
        /// </summary>
        public void setFieldColor(McsPermitOdowLoadDimDto loadDimDto, McsPermitOdowLoadDimDto prevLoadDimDto)
        {
            lblVehicleLengthConfirm.ForeColor = !loadDimDto.VehLength.Equals(prevLoadDimDto.VehLength) ? Color.Red : Color.Black;
            lblSTrailerWidthConfirm.ForeColor = !loadDimDto.TrailerWidth.Equals(prevLoadDimDto.TrailerWidth) ? Color.Red : Color.Black;
            lblSTrailerLengthConfirm.ForeColor = !loadDimDto.TrailerLength.Equals(prevLoadDimDto.TrailerLength) ? Color.Red : Color.Black;
            lblSMfgRatingConfirm.ForeColor = !loadDimDto.MfgRating.Equals(prevLoadDimDto.MfgRating) ? Color.Red : Color.Black;
            lblSLoadLengthConfirm.ForeColor = !loadDimDto.LoadLength.Equals(prevLoadDimDto.LoadLength) ? Color.Red : Color.Black;
            lblSLoadWidthConfirm.ForeColor = !loadDimDto.LoadWidth.Equals(prevLoadDimDto.LoadWidth) ? Color.Red : Color.Black;
            lblSLoadHeigthConfirm.ForeColor = !loadDimDto.LoadHeight.Equals(prevLoadDimDto.LoadHeight) ? Color.Red : Color.Black;
            lblSLoadWeigthConfirm.ForeColor = !loadDimDto.LdWeigth.Equals(prevLoadDimDto.LdWeigth) ? Color.Red : Color.Black;
            lblSOverallLengthConfirm.ForeColor = !loadDimDto.OverAllLength.Equals(prevLoadDimDto.OverAllLength) ? Color.Red : Color.Black;
            lblSOverallWidthConfirm.ForeColor = !loadDimDto.OverAllWidth.Equals(prevLoadDimDto.OverAllWidth) ? Color.Red : Color.Black;
            lblSOverallHeightConfirm.ForeColor = !loadDimDto.OverAllHeight.Equals(prevLoadDimDto.OverAllHeight) ? Color.Red : Color.Black;
            lblSRearoverhangConfirm.ForeColor = !loadDimDto.RAROverhang.Equals(prevLoadDimDto.RAROverhang) ? Color.Red : Color.Black;
            lblSGrossWeightConfirm.ForeColor = !loadDimDto.GrossWeightHtaF.Equals(prevLoadDimDto.GrossWeightHtaF) ? Color.Red : Color.Black;
            lblSBillOfLadingNbrConfirm.ForeColor = !loadDimDto.BillLadingNbr.Equals(prevLoadDimDto.BillLadingNbr) ? Color.Red : Color.Black;

        }

    }
}
