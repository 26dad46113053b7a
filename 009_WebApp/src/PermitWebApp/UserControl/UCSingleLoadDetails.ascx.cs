/*
 * Moves one single load's values between a McsPermitOdowLoadDimDto and paired edit inputs and
 * confirmation labels. InitPageControls fills the load-description radio list from a code table.
 * fillLoadTypes then rebuilds the load-type list from the chosen description, both there and when
 * FillEdit runs or the radio selection changes, and the change is passed on through
 * LoadDescriptonChange. FillEdit writes a record into both the inputs and the labels, and
 * FillProceedConfirm reads the inputs back. setFieldColor compares the current values with the
 * previous supplement's record and first load-chart row and colours each confirmation label.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Web.UI.WebControls;
using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitGenUtil.Util.CustomControls;
using PermitServiceLayer.Service;

namespace PermitWebApp.UserControl
{
    /// <summary>
    /// A single load (OPT-1): how it moves (load description T tow, C carry, O operate, code table
    /// LOADDESC), its load type among those the permit type version allows for that description
    /// (definition properties 137, 138, 139 over code table SLOADTYP), the number of items, the
    /// other load's text, and the make, model and serial number of an operated load. Edit mode
    /// shows the fields, View/Confirmation the values.
    /// </summary>
    public class UCSingleLoadDetails : System.Web.UI.UserControl
    {
        protected Panel pnlEditMode;
        protected RadioButtonList rbtnListLoadDescription;
        protected DropDownList ddlSLoadType;
        protected TextBox txtNoOfItems;
        protected TextBox txtSOther;
        protected TextBox txtMake;
        protected TextBox txtModelNbr;
        protected TextBox txtSerialNo;
        /// <summary>
        /// Kept as Constants.YES or Constants.NO in the record's DisassembleLoadF.
        /// </summary>
        protected CheckBox chkDisassembleLoad;
        protected Panel pnlViewMode;
        protected Label lblLoadDescriptionConfirm;
        protected Label lblSLoadTypeConfirm;
        protected Label lblNoOfItemsConfirm;
        protected Label lblSOtherConfirm;
        protected Label lblMakeConfirm;
        protected Label lblModelNbrConfirm;
        protected Label lblSerialNoConfirm;
        protected Label lblDisassembleLoadConfirm;

        /// <summary>Raised when another load description is chosen.</summary>
        public event EventHandler LoadDescriptonChange;

        public string PermitCode
        {
            // When nothing is stored, or a null was set, the session's permit code is used,
            // because the "as string" cast yields null.
            get { return ViewState["PermitCode"] as string ?? UtilSettings.SessionContext.PermitCd; }
            set { ViewState["PermitCode"] = value; }
        }

        public int PermitSequence
        {
            // Until a sequence is set, the session's permit sequence is used.
            get { return ViewState["PermitSequence"] == null ? UtilSettings.SessionContext.PermitSeqNbr : (int)ViewState["PermitSequence"]; }
            set { ViewState["PermitSequence"] = value; }
        }

        public UCViewMode ViewMode
        {
            get { return ViewState["ViewMode"] == null ? UCViewMode.Edit : (UCViewMode)ViewState["ViewMode"]; }
            set { ViewState["ViewMode"] = value; }
        }

        /// <summary>The load description chosen (an empty item when none is).</summary>
        public ListItem LdDesc
        {
            // Callers get a blank item instead of null, so they can read Value and Text directly.
            // fillLoadTypes maps its empty Value to no load types.
            get { return rbtnListLoadDescription.SelectedItem ?? new ListItem(string.Empty, string.Empty); }
        }

        /// <summary>The load type's code ("" when none is chosen).</summary>
        public string SLoadType
        {
            // This is "" while the blank first item added by fillLoadTypes is selected.
            get { return ddlSLoadType.SelectedValue; }
            set
            {
                // fillLoadTypes clears this list, so set this after FillEdit or a description
                // change, or the selection is lost.
                select(ddlSLoadType, value);
                // An index above 0 means a listed code matched. For example, an unlisted "XYZ"
                // leaves no real item selected, so the label shows "XYZ" as given.
                lblSLoadTypeConfirm.Text = ddlSLoadType.SelectedIndex > 0 ? ddlSLoadType.SelectedItem.Text : value;
            }
        }

        public string NoOfItems
        {
            get { return txtNoOfItems.Text; }
            // Both the box and its label are written; text typed later reaches only the box.
            set { txtNoOfItems.Text = value; lblNoOfItemsConfirm.Text = value; }
        }

        public string SOther
        {
            get { return txtSOther.Text; }
            set { txtSOther.Text = value; lblSOtherConfirm.Text = value; }
        }

        /// <summary>Built on the first request; a control made with LoadControl calls this itself.</summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            // Postbacks skip this, so the lists built on the first request are not rebuilt.
            if (!Page.IsPostBack)
            {
                InitPageControls();
            }
        }

        /// <summary>Shows the panel of the mode and lists the load descriptions in the user's language.</summary>
        public void InitPageControls()
        {
            pnlEditMode.Visible = ViewMode == UCViewMode.Edit;
            pnlViewMode.Visible = ViewMode != UCViewMode.Edit;
            // Any preference other than "F" gets the English text.
            bool english = UtilSettings.SessionContext.UserLanguagePref != "F";
            // Clearing first means a second call does not list each description twice.
            rbtnListLoadDescription.Items.Clear();
            foreach (CodeTableDto dto in GenServiceFactory.getCodeTableService().getAllCodeTable("LOADDESC"))
            {
                rbtnListLoadDescription.Items.Add(new ListItem(english ? dto.TableE : dto.TableF, dto.TableCode));
            }
            // On the first build no description is chosen yet, so only the blank load type is
            // listed.
            fillLoadTypes();
        }

        /// <summary>The load types the permit type version allows for the chosen description.</summary>
        private void fillLoadTypes()
        {
            ddlSLoadType.Items.Clear();
            // The blank first item means no choice, and it stays even when no property applies.
            ddlSLoadType.Items.Add(new ListItem(string.Empty, string.Empty));
            // For example, "C" gives property 138, while an empty or unknown description gives 0
            // and leaves only the blank item.
            int propertyId = LdDesc.Value == "T" ? 137 : LdDesc.Value == "C" ? 138 : LdDesc.Value == "O" ? 139 : 0;
            if (propertyId == 0)
            {
                return;
            }
            bool english = UtilSettings.SessionContext.UserLanguagePref != "F";
            foreach (CodeTableDto dto in GenServiceFactory.getCodeTableService().getLoadTypesforSingleTripFromPermitDef(ODOWSettings.BaseJuris, PermitCode, propertyId, PermitSequence, "SLOADTYP"))
            {
                ddlSLoadType.Items.Add(new ListItem(english ? dto.TableE : dto.TableF, dto.TableCode));
            }
        }

        private static void select(ListControl list, string value)
        {
            list.ClearSelection();
            // The value is trimmed, so a padded code such as "T " still matches. A null or unknown
            // value leaves no item selected.
            ListItem item = list.Items.FindByValue((value ?? string.Empty).Trim());
            if (item != null)
            {
                item.Selected = true;
            }
        }

        protected void rbtnListLoadDescription_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The types are rebuilt before the event is raised, so its handlers already see the
            // new list.
            fillLoadTypes();
            if (LoadDescriptonChange != null)
            {
                LoadDescriptonChange(this, e);
            }
        }

        public void FillEdit(McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto)
        {
            // The description is selected before LdDesc is read, so the label shows its text, or
            // "" for an unknown code.
            select(rbtnListLoadDescription, mcsPermitOdowLoadDimDto.LdDesc);
            lblLoadDescriptionConfirm.Text = LdDesc.Text;
            // This rebuild clears any load type chosen before, so SLoadType must be set after
            // FillEdit.
            fillLoadTypes();
            txtMake.Text = lblMakeConfirm.Text = mcsPermitOdowLoadDimDto.Make;
            txtModelNbr.Text = lblModelNbrConfirm.Text = mcsPermitOdowLoadDimDto.ModelNbr;
            txtSerialNo.Text = lblSerialNoConfirm.Text = mcsPermitOdowLoadDimDto.SerialNo;
            // Any flag other than Constants.YES, null included, leaves the box unchecked and the
            // label showing Constants.NO.
            chkDisassembleLoad.Checked = mcsPermitOdowLoadDimDto.DisassembleLoadF == Constants.YES;
            lblDisassembleLoadConfirm.Text = chkDisassembleLoad.Checked ? Constants.YES : Constants.NO;
        }

        public void FillProceedConfirm(McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto)
        {
            // When no description is chosen, "" is stored.
            mcsPermitOdowLoadDimDto.LdDesc = LdDesc.Value;
            mcsPermitOdowLoadDimDto.Make = txtMake.Text.Trim();
            mcsPermitOdowLoadDimDto.ModelNbr = txtModelNbr.Text.Trim();
            mcsPermitOdowLoadDimDto.SerialNo = txtSerialNo.Text.Trim();
            // The load type, item count and other text are not written here; they are read through
            // the SLoadType, NoOfItems and SOther properties.
            mcsPermitOdowLoadDimDto.DisassembleLoadF = chkDisassembleLoad.Checked ? Constants.YES : Constants.NO;
        }

        /// <summary>
        /// Marks in red each value that differs from the previous supplement of supdto: its load
        /// and dimension record and the first row of its load chart.
        /// </summary>
        public void setFieldColor(McsPermitOdowLoadDimDto loadDimDto, ODSupplementDto supdto)
        {
            ODSupplementDto prevSupplement = odowServiceLocator.getODSupplementService().getPrevsupplement(supdto.AccountNbr, supdto.PermitCode, supdto.PermitYear, supdto.SupplimentSeqNbr, supdto.PermitMm, supdto.SuppNbr);
            McsPermitOdowLoadDimDto prev = prevSupplement == null ? null : odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(prevSupplement.LdUid);
            // With no previous supplement or no record for it, every label keeps its current
            // colour.
            if (prev == null)
            {
                return;
            }
            List<PermitLoadChartValDtoVo> prevLoads = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, prevSupplement.PermitCode,
                prevSupplement.PermitDefSeqNbr, prev.LoadChartUid, UtilSettings.SessionContext.UserLanguagePref);
            // When the chart has no rows, a new vo is compared instead, so the last three labels
            // are checked against its default values.
            PermitLoadChartValDtoVo prevLoad = prevLoads.FirstOrDefault() ?? new PermitLoadChartValDtoVo();
            color(lblLoadDescriptionConfirm, same(loadDimDto.LdDesc, prev.LdDesc));
            color(lblMakeConfirm, same(loadDimDto.Make, prev.Make));
            color(lblModelNbrConfirm, same(loadDimDto.ModelNbr, prev.ModelNbr));
            color(lblSerialNoConfirm, same(loadDimDto.SerialNo, prev.SerialNo));
            color(lblDisassembleLoadConfirm, same(loadDimDto.DisassembleLoadF, prev.DisassembleLoadF));
            // These three come from the controls on the page, not from loadDimDto.
            color(lblSLoadTypeConfirm, same(SLoadType, prevLoad.LoadType));
            // The comparison is on text. For example, " 3 " trims to "3" and matches a quantity
            // whose text is "3", but "03" shows red.
            color(lblNoOfItemsConfirm, NoOfItems.Trim() == prevLoad.LoadTypeQuantity.ToString());
            color(lblSOtherConfirm, same(SOther, prevLoad.OtherLdCat));
        }

        /// <summary>Equal ignoring case and blanks around; none (null) is blank.</summary>
        private static bool same(string value, string prevValue)
        {
            return StringUtil.equalsIgnoreCase((value ?? string.Empty).Trim(), (prevValue ?? string.Empty).Trim());
        }

        private static void color(Label label, bool unchanged)
        {
            label.ForeColor = unchanged ? Color.Black : Color.Red;
        }
    }
}
