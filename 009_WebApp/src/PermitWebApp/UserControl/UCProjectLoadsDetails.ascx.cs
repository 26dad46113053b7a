/*
 * Provides the edit and view screens for a permit's project load list as an ASP.NET user control:
 * the user fills a form of load type, vehicle type, dimensions, rear overhang and one weight
 * category, and adds, updates or deletes rows in a grid. There is no separate list in memory; the
 * rendered rows of grdPEditLoads are read back on each postback by getValuesfromGrid, changed, and
 * rebound through bindGrid. Validation runs in order: required and numeric checks (Validate), then
 * XML rule sets (checkXmlValidations), then a duplicate check, and SetValidateMessage turns any
 * error into the message of CustomValidator1. A second grid, grdPEditLoads0, shows the same kind
 * of rows read-only when ViewMode is View.
 */
using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitGenUtil.Util;
using PermitGenUtil.Util.CustomControls;
using PermitServiceLayer.Service;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Linq;

namespace PermitWebApp.UserControl
{
    public class UCProjectLoadsDetails : System.Web.UI.UserControl
    {

        #region Controls

        /// <summary>
        /// Axle detail groups that bindGrid enables according to how many grid rows carry the
        /// special-weights flag: one row enables the first group, two rows enable both.
        /// </summary>
        public Panel pnlAxleDtlGroup;
        public Panel pnlAxleDtlGroup2;
        /// <summary>
        /// Each axle description control is rebound by bindGrid with the negated Enabled state of
        /// its matching panel, so a disabled group gets its default axle details.
        /// </summary>
        public UCAxleDescription uCAxleDescription;
        public UCAxleDescription uCAxleDescription2;
        protected CustomValidator CustomValidator1;
        protected Panel pnlEditMode;
        protected Label lblPLoadType;
        protected DropDownList ddlPLoadType;
        protected Label lblOther;
        protected TextBox txtOther;
        protected Label lblPVehcileType;
        protected TextBox txtPVehicleType;
        protected Label lblPWidth;
        protected TextBox txtPWidth;
        protected AjaxControlToolkit.FilteredTextBoxExtender txtTwoLane_FilteredTextBoxExtender;
        protected Label lblPLength;
        protected TextBox txtPLength;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender1;
        protected Label lblPHeight;
        protected TextBox txtPHeight;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender2;
        protected Label lblOverhang;
        protected TextBox txtOverhang;
        protected AjaxControlToolkit.FilteredTextBoxExtender flteOverhang;
        protected Panel Panel1;
        protected Label lblHtaWeight;
        protected CheckBox chkHtaWeight;
        protected Label lblStdAnnual;
        protected CheckBox chkStdAnnual;
        protected Label lblSpecialWts;
        protected CheckBox chkSpecialWts;
        protected Panel pnlGrid;
        protected GridView grdPEditLoads;
        protected ImageButton imgbtnDelLoadDetails;
        protected Button btnAddLoadDetails;
        protected Button btnUpdateLoadDetails;
        protected Button btnClearLoadDetails;
        protected Panel pnlViewMode;
        protected GridView grdPEditLoads0;

        #endregion

        #region Constructor
        public UCProjectLoadsDetails() { }
        #endregion

        #region Properties

        /// <summary>
        /// Error collection for this control instance, shared by the add handler, Validate,
        /// checkXmlValidations and bindGrid, so errors added by any of them in one request block
        /// the later steps.
        /// </summary>
        private AppErrors appErrors = new AppErrors();

        [System.ComponentModel.Browsable(true)]
        public UCViewMode ViewMode
        {
            // A missing ViewState entry means Edit, so the control starts in edit mode unless the
            // parent sets View.
            get
            {
                if (this.ViewState["ViewMode"] == null)
                {
                    return UCViewMode.Edit;
                }
                return (UCViewMode)this.ViewState["ViewMode"];
            }
            set
            {   
                this.ViewState["ViewMode"] = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        public string PermitCode
        {
            // Stored in ViewState so it survives postbacks; reading it before a parent sets it
            // throws, and fillPLoadType reads it on the first load.
            get
            {
                if (this.ViewState["permitcd"] == null)
                {
                    throw (new ArgumentException("permitcd Not Specified"));
                }
                return (Convert.ToString(this.ViewState["permitcd"]));
            }
            set { this.ViewState["permitcd"] = value; }
        }

        [System.ComponentModel.Browsable(true)]
        public int PermitSequence
        {
            // Reading this before it is set throws, and fillPLoadType passes it to the load type
            // lookup.
            get
            {
                if (this.ViewState["permitSeqNo"] == null)
                {
                    throw (new ArgumentException("permitSeqNo Not Specified"));
                }
                return (Convert.ToInt32(this.ViewState["permitSeqNo"]));
            }
            set
            {
                this.ViewState["permitSeqNo"] = value;
            }
        }

        [System.ComponentModel.Browsable(true)]
        public string PLoadType
        {
            // Reads and writes the selected code of the load type list; a value set here has to be
            // one of the items that fillPLoadType loaded.
            get
            {
                return ddlPLoadType.SelectedValue;
            }
            set
            {
                ddlPLoadType.SelectedValue = value;
            }
        }

        /// <summary>
        /// Get / Set Shipment OverAllWidth
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public string POverAllWidth
        {
            get
            {
                return this.txtPWidth.Text.Trim();
            }
            set
            {
                this.txtPWidth.Text = value;
            }
        }

        /// <summary>
        /// Get / Set Shipment OverAllHeight
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public string POverAllHeight
        {
            get
            {
                return this.txtPHeight.Text.Trim();
            }
            set
            {
                this.txtPHeight.Text = value;
            }
        }

        /// <summary>
        /// Get / Set Shipment OverAllLength
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public string POverAllLength
        {
            get
            {
                return this.txtPLength.Text.Trim();
            }
            set
            {
                this.txtPLength.Text = value;
                // The length is also copied into lblPLength, trimmed, so the label shows the same
                // value as the text box.
                this.lblPLength.Text = this.txtPLength.Text.Trim();

            }
        }

        #endregion

        #region Events

        protected void Page_Init(object sender, EventArgs e)
        {
            // Panel visibility is set only on the first request; FillConfirm calls
            // InitPageControls again once the parent has set the data to show.
            if (!Page.IsPostBack)
            {
                this.InitPageControls();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Each weight check box gets a client-side click handler that is given the client IDs
            // of the other two boxes, joined by a comma; for chkHtaWeight that is the special and
            // standard boxes, so the script can keep just one of the three checked.
            String js = this.chkSpecialWts.ClientID + "," + this.chkStdAnnual.ClientID;
            this.chkHtaWeight.Attributes.Add("OnClick", "setOnlyOneChacked(this,'" + js + "')");
            js = this.chkHtaWeight.ClientID + "," + this.chkSpecialWts.ClientID;
            this.chkStdAnnual.Attributes.Add("OnClick", "setOnlyOneChacked(this,'" + js + "')");
            js = this.chkHtaWeight.ClientID + "," + this.chkStdAnnual.ClientID;
            this.chkSpecialWts.Attributes.Add("OnClick", "setOnlyOneChacked(this,'" + js + "')");
            // The load type list and the disabled update button are set up only on the first
            // request; on postbacks the list comes back from ViewState.
            if (!Page.IsPostBack)
            {
                fillPLoadType();
                btnUpdateLoadDetails.Enabled = false;
            }
        }

        #endregion

        #region Methods

        public void InitPageControls()
        {
            // Edit shows the input form and grids, View shows only the read-only panel; any other
            // mode value leaves both panels as they are.
            if (this.ViewMode == UCViewMode.Edit)
            {
                this.pnlEditMode.Visible = true;
                this.pnlViewMode.Visible = false;
            }
            else if (this.ViewMode == UCViewMode.View)
            {
                this.pnlEditMode.Visible = false;
                this.pnlViewMode.Visible = true;
            }
        }


        public void fillPLoadType()
        {
            // Starts with a blank item so nothing is preselected; Validate treats that blank value
            // as a missing load type, and clearFields selects it again.
            this.ddlPLoadType.Items.Clear();
            this.ddlPLoadType.Items.Add(new ListItem(string.Empty, string.Empty));
            SessionContext sessionContext = UtilSettings.SessionContext;
            List<ListItem> lstPLoadType = new List<ListItem>();
            // Load types are loaded only when the permit code contains "PR"; for any other code
            // the list keeps just the blank item.
            if (this.PermitCode.Contains("PR"))
            {
                IList<CodeTableDto> loadTypeList = GenServiceFactory.getCodeTableService().getLoadTypesforSingleTripFromPermitDef(ODOWSettings.BaseJuris, this.PermitCode, 132, this.PermitSequence, "PLOADTYP");

                foreach (CodeTableDto dto in loadTypeList)
                {
                    // The English description is shown when the user's language preference is
                    // English, and TableF otherwise; the value is always the table code.
                    lstPLoadType.Add(new ListItem(
                        sessionContext.UserLanguagePref == Constants.LanguagePreferences.ENGLISH ? dto.TableE : dto.TableF,
                        dto.TableCode));
                }
                // Sorts by display text, then moves the items whose code is listed in
                // PROJECT_OTHER_LOAD_TYPE to the end, keeping their alphabetical order. For texts
                // Alpha, Beam and Crane where Alpha's code is in that list, the result is Beam,
                // Crane, Alpha.
                lstPLoadType = lstPLoadType.OrderBy(a => a.Text).ToList();
                var lItemOtrList = lstPLoadType.Where(a => ODOWConstants.PROJECT_OTHER_LOAD_TYPE.Any(b => b == a.Value)).ToList();
                lstPLoadType = lstPLoadType.Where(a => !ODOWConstants.PROJECT_OTHER_LOAD_TYPE.Any(b => b == a.Value)).ToList();
                lstPLoadType.AddRange(lItemOtrList);

                ddlPLoadType.Items.AddRange(lstPLoadType.ToArray());
            }

        }

        /// <summary>
        /// Binds the read-only grid with the given rows and reapplies the panel visibility for the
        /// current ViewMode, so a parent can set ViewMode to View before calling this.
        /// </summary>
        public void FillConfirm(List<PermitLoadChartValDtoVo> obj)
        {
            grdPEditLoads0.DataSource = obj;
            grdPEditLoads0.DataBind();

            this.InitPageControls();
        }

        public void FillProceedConfirm(McsPermitOdowLoadDimDto odLoadDimensionDto)
        {
            List<PermitLoadChartValDtoVo> lstPermitLoadChartVALVo = new List<PermitLoadChartValDtoVo>();

        }


        /// <summary>
        /// Adds the form's values as a new grid row. Each step runs only if the ones before left no
        /// error: field checks, XML rule checks, then a check that no existing row has the same
        /// load type and vehicle type.
        /// </summary>
        protected void btnAddLoadDetails_Click(object sender, EventArgs e)
        {
            Validate(appErrors);
            if (SetValidateMessage(appErrors))
            {
                checkXmlValidations(appErrors);

            }
            // Checked again because checkXmlValidations may have added errors; if the first check
            // failed, the errors are still in appErrors and this returns false as well.
            if (SetValidateMessage(appErrors))
            {
                List<PermitLoadChartValDtoVo> dtoVo = getValuesfromGrid(); //getting values from gridview
                PermitLoadChartValDtoVo dto = getvaluesFromControls(); //getting values from screen
                foreach (PermitLoadChartValDtoVo MyDto in dtoVo)
                {
                    // Rows match on load type and vehicle type, trimmed and compared upper-case,
                    // so "truck " and "TRUCK" count as a duplicate; the first match adds one error
                    // and stops the loop.
                    if (MyDto.LoadType.ToUpper().Trim().Equals(dto.LoadType.ToUpper().Trim()) && MyDto.VehicleType.ToUpper().Trim().Equals(dto.VehicleType.ToUpper().Trim()))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4052", new string[] { Resources.Text.lblLoadType + "," + Resources.Text.lblVehicleType }));
                        break;
                    }
                }
                if (SetValidateMessage(appErrors))
                {
                    // The new row goes at the end; the form is cleared before bindGrid, which can
                    // still refuse the list if it has more than two special-weight rows.
                    dtoVo.Add(dto);
                    clearFields();
                    bindGrid(dtoVo);

                }
            }
        }

        /// <summary>
        /// Adds one error per failed rule and does not stop at the first, so the user sees every
        /// problem at once. Required fields are compared with the untrimmed text against an empty
        /// string.
        /// </summary>
        private void Validate(AppErrors appErrors)
        {

            if (ddlPLoadType.SelectedValue == string.Empty)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblLoadType }));
            }
            if (txtPVehicleType.Text == string.Empty)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblVehicleType }));
            }
            if (txtPWidth.Text == string.Empty)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblOverallWidth }));
            }
            else
                if (!StringUtil.IsNumber(txtPWidth.Text))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4147", new string[] { Resources.Text.lblOverallWidth }));
                }
            if (txtPLength.Text == string.Empty)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblOverallLengthm }));
            }
            else
                if (!StringUtil.IsNumber(txtPLength.Text))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4147", new string[] { Resources.Text.lblOverallLengthm }));
                }
            if (txtPHeight.Text == string.Empty)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblOverallHight }));
            }
            else
                if (!StringUtil.IsNumber(txtPHeight.Text))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4147", new string[] { Resources.Text.lblOverallHight }));
                }
            // Rear overhang is optional: it is flagged only when it is not blank and not a number.
            if (!StringUtil.IsNumber(txtOverhang.Text) && StringUtil.isNotBlank(txtOverhang.Text))
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4147", new string[] { Resources.Text.lblRearOverhang }));
            }

            // At least one of the three weight categories must be checked; the client script keeps
            // it to one at most.
            if (!(chkHtaWeight.Checked || chkStdAnnual.Checked || chkSpecialWts.Checked))
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblOverallWeight }));
            }
            // The free-text Other category is required only when the selected load type code is
            // OTR.
            if (ddlPLoadType.SelectedValue == "OTR" && txtOther.Text == string.Empty)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblOtherDisplay }));
            }
        }

        /// <summary>
        /// Runs permit rule sets against the entered dimensions and adds every error the rule
        /// service returns. Rule set 36 is loaded only when an overhang was entered; 37, 38 and 39
        /// are always loaded. Each lookup takes its first element, and First throws if a lookup
        /// returns nothing.
        /// </summary>
        public void checkXmlValidations(AppErrors appErrors)
        {

            SessionContext sessionContext = ODOWSettings.SessionContext;
            List<PermitRuleParamVo> paramlist = new List<PermitRuleParamVo>();
            SpecialConditionService specialConditionService = odowServiceLocator.GetSpecialConditionService();
            List<XElement> xElementList = new List<XElement>();
            if (StringUtil.isNotBlank(txtOverhang.Text))
            {
                xElementList.Add(specialConditionService.GetRulsetCollection(SpecConditionConstants.XmlValidation.XmlCollectionElement.PERMIT_RULESET, SpecConditionConstants.XmlValidation.ExecutionType.XMLEDIT, 36, false).First());
            }
            xElementList.Add(specialConditionService.GetRulsetCollection(SpecConditionConstants.XmlValidation.XmlCollectionElement.PERMIT_RULESET, SpecConditionConstants.XmlValidation.ExecutionType.XMLEDIT, 37, false).First());
            xElementList.Add(specialConditionService.GetRulsetCollection(SpecConditionConstants.XmlValidation.XmlCollectionElement.PERMIT_RULESET, SpecConditionConstants.XmlValidation.ExecutionType.XMLEDIT, 38, false).First());
            xElementList.Add(specialConditionService.GetRulsetCollection(SpecConditionConstants.XmlValidation.XmlCollectionElement.PERMIT_RULESET, SpecConditionConstants.XmlValidation.ExecutionType.XMLEDIT, 39, false).First());
            // Declared once outside the loop and passed by ref to each validation, so whatever
            // value one rule leaves in it is what the next rule starts with.
            bool singlePremitFlag = false;
            foreach (XElement element in xElementList)
            {
                XMLEditBusinessRuleVO vo = specialConditionService.XEelementToXMLEditBusinessRuleVO(element, sessionContext);

                // A fresh parameter list is built for each rule, and OVERHANG is included only
                // when the field has text, matching the condition used to load rule set 36.
                paramlist = new List<PermitRuleParamVo>();
                if (StringUtil.isNotBlank(txtOverhang.Text))
                {
                    paramlist.Add(new PermitRuleParamVo() { ParamName = "OVERHANG", ParamValue = txtOverhang.Text.ToString(), DataType = "DECIMAL" });
                }
                paramlist.Add(new PermitRuleParamVo() { ParamName = "OVERALL WIDTH", ParamValue = txtPWidth.Text.ToString(), DataType = "DECIMAL" });
                paramlist.Add(new PermitRuleParamVo() { ParamName = "OVERALL HEIGHT", ParamValue = txtPHeight.Text.ToString(), DataType = "DECIMAL" });
                paramlist.Add(new PermitRuleParamVo() { ParamName = "OVERALL LENGTH", ParamValue = txtPLength.Text.ToString(), DataType = "DECIMAL" });


                appErrors.addAppErrors(specialConditionService.ValidateXMLEditBusinessRuleVO(vo, paramlist, ref singlePremitFlag));
                // When the flag is set and the rule's action list contains "HS", the rule's own
                // message is added as an error as well.
                if (singlePremitFlag && vo.XMLValCommonVOObj.ActionList.Contains("HS"))
                {
                    appErrors.addAppError(vo.XMLValCommonVOObj.Message);
                }
            }
        }
        /// <summary>
        /// Builds a row from the form. A blank numeric field becomes 0.00, so an empty overhang is
        /// stored as zero; grdPEditLoads_SelectedIndexChanged turns "0.00" back into a blank.
        /// Convert.ToDecimal throws on non-numeric text, so this is called only after Validate has
        /// passed.
        /// </summary>
        private PermitLoadChartValDtoVo getvaluesFromControls()
        {
            PermitLoadChartValDtoVo dtoVo = new PermitLoadChartValDtoVo();
            dtoVo.LoadType = ddlPLoadType.SelectedItem.Value;
            dtoVo.VehicleType = txtPVehicleType.Text;
            dtoVo.AllwdWidthTwoLane = Convert.ToDecimal((txtPWidth.Text.Trim().Equals(string.Empty) ? "0.00" : txtPWidth.Text.Trim()));
            dtoVo.AllwdLength = Convert.ToDecimal((txtPLength.Text.Trim().Equals(string.Empty) ? "0.00" : txtPLength.Text.Trim()));
            dtoVo.AllwdHeight = Convert.ToDecimal((txtPHeight.Text.Trim().Equals(string.Empty) ? "0.00" : txtPHeight.Text.Trim()));
            dtoVo.RearOverhang = Convert.ToDecimal((txtOverhang.Text.Trim().Equals(string.Empty) ? "0.00" : txtOverhang.Text.Trim()));
            // Each weight flag is stored as "Y" or "N"; grdPEditLoads_SelectedIndexChanged and
            // bindGrid test for "Y".
            dtoVo.WeightHtaOnly = (chkHtaWeight.Checked ? "Y" : "N");
            dtoVo.WeightSpcOnly = (chkSpecialWts.Checked ? "Y" : "N");
            dtoVo.WeightStdOnly = (chkStdAnnual.Checked ? "Y" : "N");
            dtoVo.OtherLdCat = txtOther.Text;
            return dtoVo;
        }


        /// <summary>
        /// Replaces the selected grid row with the form's values. Nothing happens, and no message
        /// is shown, when no row is selected. Errors go to a local collection, not to the shared
        /// appErrors field.
        /// </summary>
        protected void btnUpdateLoadDetails_Click(object sender, EventArgs e)
        {
            List<PermitLoadChartValDtoVo> lListUpdated = new List<PermitLoadChartValDtoVo>();
            AppErrors tmpAppErrors = new AppErrors();
            if (grdPEditLoads.SelectedIndex != -1)
            {

                Validate(tmpAppErrors);
                if (SetValidateMessage(tmpAppErrors))
                {
                    checkXmlValidations(tmpAppErrors);
                    if (SetValidateMessage(tmpAppErrors))
                    {
                        List<PermitLoadChartValDtoVo> dtoVo = getValuesfromGrid();
                        PermitLoadChartValDtoVo DtoVO = getvaluesFromControls();
                        // Rebuilds the list in grid order: unselected rows are copied from their
                        // controls, and the selected row is replaced by the form's values.
                        foreach (GridViewRow row in grdPEditLoads.Rows)
                        {
                            if (row.RowType == DataControlRowType.DataRow)
                            {
                                if (row.RowIndex != grdPEditLoads.SelectedIndex)
                                {
                                    lListUpdated.Add(getValuesFromGridEdit(row)); // Getting Values other than Selected Screen
                                }
                                else
                                {
                                    // Removes the selected row's old values from the copied list
                                    // so the duplicate check compares only against the other rows.
                                    // This relies on getValuesfromGrid returning one item per data
                                    // row in the same order. For rows [A/Truck, B/Trailer] with
                                    // index 1 selected, changing it to A/Truck matches row 0 and
                                    // is rejected.
                                    dtoVo.RemoveAt(row.RowIndex);
                                    if (dtoVo.Where(a => a.LoadType.Trim().ToUpper() == DtoVO.LoadType.Trim().ToUpper() && a.VehicleType.Trim().ToUpper() == DtoVO.VehicleType.Trim().ToUpper()).Count() > 0)
                                    {
                                        tmpAppErrors.addAppError(IrpSettings.ApplicationMessages("GEN4052", new string[] { Resources.Text.lblLoadType + "," + Resources.Text.lblVehicleType }));
                                        break;
                                    }
                                    lListUpdated.Add(DtoVO);
                                }
                            }
                        }

                        // On a duplicate the loop stopped early and lListUpdated is incomplete,
                        // but this check then fails, so the grid is not rebound and keeps its old
                        // rows.
                        if (SetValidateMessage(tmpAppErrors))
                        {
                            // Unlike the add path, the grid is rebound before the form is cleared;
                            // clearFields then resets the selection to -1 and disables the update
                            // button again.
                            bindGrid(lListUpdated);
                            clearFields();
                        }
                    }
                }
            }

        }

        protected void btnClearLoadDetails_Click(object sender, EventArgs e)
        {
            clearFields();
        }

        /// <summary>
        /// Resets the form to its starting state: blank load type, empty fields, no weight checked,
        /// no grid row selected, update button disabled and Other read-only until OTR is chosen.
        /// </summary>
        public void clearFields()
        {
            ddlPLoadType.SelectedValue = string.Empty;
            txtPVehicleType.Text = string.Empty;
            txtPWidth.Text = string.Empty;
            txtPLength.Text = string.Empty;
            txtPHeight.Text = string.Empty;
            txtOverhang.Text = string.Empty;
            chkHtaWeight.Checked = false;
            chkSpecialWts.Checked = false;
            chkStdAnnual.Checked = false;
            grdPEditLoads.SelectedIndex = -1;
            btnUpdateLoadDetails.Enabled = false;
            txtOther.Text = string.Empty;
            txtOther.ReadOnly = true;
        }

        /// <summary>
        /// The grid is the only store of the load list across postbacks, so each change starts by
        /// reading its rows back. LoadId is set to 0, 1, 2 and so on in row order on every call, so
        /// it is a position and not a stored key.
        /// </summary>
        public List<PermitLoadChartValDtoVo> getValuesfromGrid()
        {
            List<PermitLoadChartValDtoVo> lList = new List<PermitLoadChartValDtoVo>();
            int LoadId = -1;
            foreach (GridViewRow row in grdPEditLoads.Rows)
            {
                PermitLoadChartValDtoVo dtoVo = getValuesFromGridEdit(row);
                dtoVo.LoadId = LoadId = LoadId + 1;
                lList.Add(dtoVo);
            }
            return lList;
        }

        /// <summary>
        /// Reads one row's controls into a row object using the template control IDs. Each numeric
        /// label is parsed with Convert.ToDecimal, so each one has to hold a number; a missing
        /// control gives a null and fails when read.
        /// </summary>
        public PermitLoadChartValDtoVo getValuesFromGridEdit(GridViewRow row)
        {
            PermitLoadChartValDtoVo tmpObj = new PermitLoadChartValDtoVo();
            HiddenField hfLoadType = (HiddenField)row.FindControl("hfPGVLoadType");
            tmpObj.LoadType = hfLoadType.Value;
            Label lblVehicleType = (Label)row.FindControl("lblPGVVehicleType");
            tmpObj.VehicleType = lblVehicleType.Text;
            Label lblOtherLoad = (Label)row.FindControl("lblPGVOtherLd");
            tmpObj.OtherLdCat = lblOtherLoad.Text;


            Label lblOverhang = (Label)row.FindControl("lblPGVOverhang");
            tmpObj.RearOverhang = Convert.ToDecimal(lblOverhang.Text);
            Label lblOverAllWidth = (Label)row.FindControl("lblPGVOverAllWidth");
            tmpObj.AllwdWidthTwoLane = Convert.ToDecimal(lblOverAllWidth.Text);
            Label lblOverAllHeight = (Label)row.FindControl("lblPGVOverAllHeight");
            tmpObj.AllwdHeight = Convert.ToDecimal(lblOverAllHeight.Text);
            Label lblOverAllLength = (Label)row.FindControl("lblPGVOverAllLength");
            tmpObj.AllwdLength = Convert.ToDecimal(lblOverAllLength.Text);
            Label lblHTAWeight = (Label)row.FindControl("lblPGVHTA");
            tmpObj.WeightHtaOnly = lblHTAWeight.Text;
            Label lblStdProject = (Label)row.FindControl("lblPGVStdProject");
            tmpObj.WeightStdOnly = lblStdProject.Text;
            Label lblWeight = (Label)row.FindControl("lblPGVWeight");
            tmpObj.WeightSpcOnly = lblWeight.Text;
            CheckBox chkDelete = (CheckBox)row.FindControl("chkDelete");
            // The row's delete check box is carried along so the delete handler can filter on it.
            tmpObj.ChkDelete = chkDelete.Checked;
            return tmpObj;
        }

        /// <summary>
        /// Keeps only the rows whose delete box is unchecked, rebinds the grid and clears the form;
        /// if every box is checked the grid becomes empty and the delete button is hidden.
        /// </summary>
        protected void ibtnDeleteLoadDetails_Click(object sender, ImageClickEventArgs e)
        {
            List<PermitLoadChartValDtoVo> dtoVo = getValuesfromGrid();
            dtoVo = dtoVo.Where(a => a.ChkDelete.Equals(false)).ToList();
            bindGrid(dtoVo);
            clearFields();
        }

        /// <summary>
        /// Checks the special-weight row count, binds the grid and axle controls, and shows the
        /// delete button only when rows exist. OtrCount is read from permit definition property 153
        /// for the session's permit and passed to both axle description controls.
        /// </summary>
        public void bindGrid(List<PermitLoadChartValDtoVo> dtoVOs)
        {
            SessionContext sessContext = UtilSettings.SessionContext;
            String OtrCount = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, sessContext.PermitCd, 153, sessContext.PermitSeqNbr).PropertyValue;
            List<PermitLoadChartValDtoVo> lstSpcialWt = dtoVOs.Where(a => a.WeightSpcOnly == "Y").ToList();
            // More than two special-weight rows is an error. The panels keep their current state,
            // and the later SetValidateMessage check stops the grid from being rebound.
            if (lstSpcialWt.Count > 2)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4137", new string[] { "2" }));
            }
            else if (lstSpcialWt.Count == 2)
            {
                pnlAxleDtlGroup.Enabled = true;
                pnlAxleDtlGroup2.Enabled = true;
            }
            else if (lstSpcialWt.Count == 1)
            {
                pnlAxleDtlGroup.Enabled = true;
                pnlAxleDtlGroup2.Enabled = false;
            }
            else
            {
                pnlAxleDtlGroup.Enabled = false;
                pnlAxleDtlGroup2.Enabled = false;
            }
            // Uses the shared appErrors field, so any error already collected earlier in the same
            // request also stops this rebind.
            if (SetValidateMessage(appErrors))
            {
                grdPEditLoads.DataSource = dtoVOs;
                grdPEditLoads.DataBind();
                uCAxleDescription.bindAxleDefaultAxleDetails(!pnlAxleDtlGroup.Enabled, OtrCount);
                uCAxleDescription2.bindAxleDefaultAxleDetails(!pnlAxleDtlGroup2.Enabled, OtrCount);
            }
            // Delete button visibility follows the list size even when validation stopped the
            // rebind above.
            if (dtoVOs.Count > 0)
            {
                imgbtnDelLoadDetails.Visible = true;
            }
            else
            {
                imgbtnDelLoadDetails.Visible = false;
            }
        }

        /// <summary>
        /// Binds the read-only grid only; unlike FillConfirm it leaves panel visibility unchanged.
        /// </summary>
        public void bindGridConfirm(List<PermitLoadChartValDtoVo> dtoVOs)
        {
            grdPEditLoads0.DataSource = dtoVOs;
            grdPEditLoads0.DataBind();
        }

        /// <summary>
        /// Returns true when the collection has neither errors nor messages. Otherwise it marks
        /// CustomValidator1 invalid, shows the combined text, and returns false; errors are never
        /// removed from the collection, so later calls with it keep returning false.
        /// </summary>
        private Boolean SetValidateMessage(AppErrors appErrors)
        {
            Boolean valid = true;
            if (AppUtil.extractErrors(appErrors) != null || AppUtil.extractMessages(appErrors) != null)
            {
                valid = false;
                CustomValidator1.IsValid = false;
                CustomValidator1.ErrorMessage = ((String)(AppUtil.extractString(appErrors)));
            }
            return valid;
        }

        #endregion

        #region Grid View Events


        protected void grdPEditLoads_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copies the selected row into the form for editing. The control IDs are the same ones
            // getValuesFromGridEdit reads.
            HiddenField hfLoadType = (HiddenField)grdPEditLoads.SelectedRow.FindControl("hfPGVLoadType");
            Label lblVehicleType = (Label)grdPEditLoads.SelectedRow.FindControl("lblPGVVehicleType");
            Label lblOverhang = (Label)grdPEditLoads.SelectedRow.FindControl("lblPGVOverhang");
            Label lblOverAllWidth = (Label)grdPEditLoads.SelectedRow.FindControl("lblPGVOverAllWidth");
            Label lblOverAllHeight = (Label)grdPEditLoads.SelectedRow.FindControl("lblPGVOverAllHeight");
            Label lblOverAllLength = (Label)grdPEditLoads.SelectedRow.FindControl("lblPGVOverAllLength");
            Label lblHTAWeight = (Label)grdPEditLoads.SelectedRow.FindControl("lblPGVHTA");
            Label lblStdProject = (Label)grdPEditLoads.SelectedRow.FindControl("lblPGVStdProject");
            Label lblWeight = (Label)grdPEditLoads.SelectedRow.FindControl("lblPGVWeight");
            Label lblOtherLoad = (Label)grdPEditLoads.SelectedRow.FindControl("lblPGVOtherLd");

            this.PLoadType = hfLoadType.Value;
            this.txtPVehicleType.Text = lblVehicleType.Text;
            this.txtOther.Text = lblOtherLoad.Text;
            // A stored overhang of "0.00" is shown as an empty box, because getvaluesFromControls
            // saves an empty overhang as 0.00.
            this.txtOverhang.Text = (lblOverhang.Text.Trim().Equals("0.00")) ? string.Empty : lblOverhang.Text.Trim();
            this.txtPWidth.Text = lblOverAllWidth.Text;
            this.txtPLength.Text = lblOverAllLength.Text;
            this.txtPHeight.Text = lblOverAllHeight.Text;
            // Only a trimmed "Y" checks a weight box; any other text leaves it unchecked.
            this.chkHtaWeight.Checked = (lblHTAWeight.Text.Trim().Equals("Y") ? true : false);
            this.chkSpecialWts.Checked = (lblWeight.Text.Trim().Equals("Y") ? true : false);
            this.chkStdAnnual.Checked = (lblStdProject.Text.Trim().Equals("Y") ? true : false);
            // Update becomes possible only while a row is selected; clearFields turns it off
            // again.
            btnUpdateLoadDetails.Enabled = true;
            // Other is editable only for OTR, but unlike ddlPLoadType_SelectedIndexChanged its
            // text is not cleared here.
            if (ddlPLoadType.SelectedValue == "OTR")
            {
                txtOther.ReadOnly = false;
            }
            else
            {
                txtOther.ReadOnly = true;
            }
        }

        #region GridView Row Created Event
        /// <summary>
        /// Adds a second header row above the standard column headers: eight blank cells, one
        /// "overall weight" cell spanning three columns centred over the weight columns, and a
        /// final blank cell, twelve columns in all.
        /// </summary>
        protected void grdPEditLoads_RowCreated(object sender, GridViewRowEventArgs e)
        {
            GridView gv = (GridView)sender;
            // If GridView have Header(HeaderText property is specified)
            // You can't do this check using e.Row.Cells.Count==0
            if (e.Row.RowType == DataControlRowType.Header)
            {
                // Create a new GridViewRow
                GridViewRow HeaderRow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Insert); TableCell cell = null;
                // Create a table cell define cell properties as you need
                cell = new TableCell();
                cell.Text = String.Empty;
                // Add this cell to gridview row
                HeaderRow.Cells.Add(cell);
                cell = new TableCell();
                cell.Text = String.Empty;
                // Add this cell to gridview row
                HeaderRow.Cells.Add(cell);
                cell = new TableCell();
                cell.Text = String.Empty;
                // Add this cell to gridview row
                HeaderRow.Cells.Add(cell);
                cell = new TableCell();
                cell.Text = String.Empty;
                // Add this cell to gridview row
                HeaderRow.Cells.Add(cell);
                cell = new TableCell();
                cell.Text = String.Empty;
                // Add this cell to gridview row
                HeaderRow.Cells.Add(cell);
                cell = new TableCell();
                cell.Text = String.Empty;
                // Add this cell to gridview row
                HeaderRow.Cells.Add(cell);
                cell = new TableCell();
                cell.Text = String.Empty;
                // Add this cell to gridview row
                HeaderRow.Cells.Add(cell);
                cell = new TableCell();
                cell.Text = String.Empty;
                // Add this cell to gridview row
                HeaderRow.Cells.Add(cell);
                cell = new TableCell();
                // Set columnspan because of merging multiple header.
                cell.Text = Resources.Text.lblOverallWeight;
                cell.ColumnSpan = 3;
                cell.HorizontalAlign = HorizontalAlign.Center;
                // Add this cell to gridview row
                HeaderRow.Cells.Add(cell);
                cell = new TableCell();
                cell.Text = String.Empty;
                // Add this cell to gridview row
                HeaderRow.Cells.Add(cell);
                // Add this row into gridview header
                gv.Controls[0].Controls.AddAt(0, HeaderRow);
            }
        }


        /// <summary>
        /// Same extra header row for the read-only grid, with seven blank cells before the
        /// three-column weight cell and none after, ten columns in all.
        /// </summary>
        protected void grdPEditLoads0_RowCreated(object sender, GridViewRowEventArgs e)
        {
            GridView gv = (GridView)sender;
            // If GridView have Header(HeaderText property is specified)
            // You can't do this check using e.Row.Cells.Count==0
            if (e.Row.RowType == DataControlRowType.Header)
            {
                // Create a new GridViewRow
                GridViewRow HeaderRow = new GridViewRow(0, 0, DataControlRowType.Header, DataControlRowState.Insert); TableCell cell = null;
                // Create a table cell define cell properties as you need
                cell = new TableCell();
                cell.Text = String.Empty;
                // Add this cell to gridview row
                HeaderRow.Cells.Add(cell);
                cell = new TableCell();
                cell.Text = String.Empty;
                // Add this cell to gridview row
                HeaderRow.Cells.Add(cell);
                cell = new TableCell();
                cell.Text = String.Empty;
                // Add this cell to gridview row
                HeaderRow.Cells.Add(cell);
                cell = new TableCell();
                cell.Text = String.Empty;
                // Add this cell to gridview row
                HeaderRow.Cells.Add(cell);
                cell = new TableCell();
                cell.Text = String.Empty;
                // Add this cell to gridview row
                HeaderRow.Cells.Add(cell);
                cell = new TableCell();
                cell.Text = String.Empty;
                // Add this cell to gridview row
                HeaderRow.Cells.Add(cell);
                cell = new TableCell();
                cell.Text = String.Empty;
                // Add this cell to gridview row
                HeaderRow.Cells.Add(cell);
                cell = new TableCell();
                // Set columnspan because of merging multiple header.
                cell.Text = Resources.Text.lblOverallWeight;
                cell.ColumnSpan = 3;
                cell.HorizontalAlign = HorizontalAlign.Center;
                // Add this cell to gridview row
                HeaderRow.Cells.Add(cell);

                // Add this row into gridview header
                gv.Controls[0].Controls.AddAt(0, HeaderRow);
            }
        }


        /// <summary>
        /// Choosing OTR unlocks the Other text; any other load type clears and locks it, so a stale
        /// Other value is not kept with a non-OTR type.
        /// </summary>
        protected void ddlPLoadType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlPLoadType.SelectedValue == "OTR")
            {
                txtOther.ReadOnly = false;
            }
            else
            {
                txtOther.Text = string.Empty;
                txtOther.ReadOnly = true;
            }
        }

        /// <summary>
        /// Disables every input, the edit grid and the add, update and clear buttons; the delete
        /// image button is left as it is.
        /// </summary>
        public void makeReadOnly()
        {
            ddlPLoadType.Enabled = false;
            txtOther.ReadOnly = true;
            txtPVehicleType.ReadOnly = true;
            txtPWidth.ReadOnly = true;
            txtPLength.ReadOnly = true;
            txtPHeight.ReadOnly = true;
            txtOverhang.ReadOnly = true;
            chkHtaWeight.Enabled = false;
            chkStdAnnual.Enabled = false;
            chkSpecialWts.Enabled = false;
            grdPEditLoads.Enabled = false;
            btnAddLoadDetails.Enabled = false;
            btnUpdateLoadDetails.Enabled = false;
            btnClearLoadDetails.Enabled = false;
        }


        protected void grdPEditLoads_RowDataBound(object sender, GridViewRowEventArgs e)
        {

            // Replaces each row's load type label with a readable description; OTR uses the
            // resource text, and other codes are looked up one row at a time in the PLOADTYP code
            // table.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Label lblLoadType;
                lblLoadType = e.Row.FindControl("lblPGVLoadType") as Label;
                HiddenField loadType;
                loadType = e.Row.FindControl("hfPGVLoadType") as HiddenField;
                if (loadType.Value.Trim().Equals("OTR"))
                {
                    lblLoadType.Text = Resources.Text.lblOther;
                }
                else
                {
                    CodeTableDto dto = GenServiceFactory.getCodeTableService().getCodeTableDesc("PLOADTYP", loadType.Value.Trim());
                    // The language test here is the literal "E", while fillPLoadType uses the
                    // ENGLISH constant; any other preference shows TableF.
                    if (UtilSettings.SessionContext.UserLanguagePref == "E")
                    {
                        lblLoadType.Text = dto.TableE;
                    }
                    else
                    {
                        lblLoadType.Text = dto.TableF;
                    }
                }
            }
        }
        /// <summary>
        /// Same description lookup for the read-only grid, using its own control IDs with the 0
        /// suffix.
        /// </summary>
        protected void grdPEditLoads0_RowDataBound(object sender, GridViewRowEventArgs e)
        {

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Label lblLoadType;
                lblLoadType = e.Row.FindControl("lblPGVLoadType0") as Label;
                HiddenField loadType;
                loadType = e.Row.FindControl("hfPGVLoadType0") as HiddenField;
                if (loadType.Value.Trim().Equals("OTR"))
                {
                    lblLoadType.Text = Resources.Text.lblOther;
                }
                else
                {
                    CodeTableDto dto = GenServiceFactory.getCodeTableService().getCodeTableDesc("PLOADTYP", loadType.Value.Trim());
                    if (UtilSettings.SessionContext.UserLanguagePref == "E")
                    {
                        lblLoadType.Text = dto.TableE;
                    }
                    else
                    {
                        lblLoadType.Text = dto.TableF;
                    }
                }
            }

        }

        #endregion


        #endregion
    }
}
