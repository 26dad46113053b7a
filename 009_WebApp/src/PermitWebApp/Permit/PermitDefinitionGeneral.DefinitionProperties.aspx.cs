/*
 * Loads a permit type's stored definition into the permit definition page. On the first request,
 * Page_Load fills the permit type list, the code-table drop-downs and the three single-load check
 * box lists. FillAllDetails then records the permit code and version in the session context. It
 * applies each stored property to a control by its numeric id: two id-to-control tables handle the
 * check boxes and text boxes, and the other ids are matched one at a time. The grid readers split
 * rows by their chkDelete box, and the bind and clear helpers set a grid's data or drop its
 * selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;

namespace PermitWebApp.Permit
{
    /// <summary>
    /// The members the page's present code calls: its first load, the loading of a permit type's
    /// latest definition into the controls, and the clearing and reading of its grids.
    /// </summary>
    public partial class PermitDefinitionGeneral
    {
        /// <summary>The definition properties shown as check boxes (checked when stored "Y").</summary>
        private Dictionary<int, CheckBox> FlagProperties()
        {
            // A new table is built on each call. FillAllDetails tests this table first, so an id
            // listed here never reaches the text table or the single-id branches.
            return new Dictionary<int, CheckBox>
            {
                { 104, chkPrintOnSecurePaper }, { 105, chkAllowRenewal }, { 106, chkAllowAmendment }, { 108, chkAllowReplace },
                { 110, chkAllowCancellation }, { 111, chkAllowHold }, { 114, chkAllowIdenticalPermits }, { 115, chkAllowVehEvlConfNo },
                { 116, chkRunBridgeFormula }, { 117, chkLoadAndDimention }, { 118, chkRouting }, { 119, chkSelfIssuance },
                { 120, chkAutoIssuance }, { 121, chkForwardToHeadOffice }, { 122, chkForwToThunderBay }, { 123, chkAutoIssuanceRenwl },
                { 124, chkAllowFleetPermit }, { 131, chkPayment }, { 135, chkSVC }, { 136, chkPrintOnSecurePaperForAmend },
                { 140, chkAutoIssuanceRepl }, { 149, chkAllowNoOfLoads }, { 150, chkAllowPercentageRule }
            };
        }

        /// <summary>The definition properties shown as text boxes.</summary>
        private Dictionary<int, TextBox> TextProperties()
        {
            // Loading one of these properties also enables its box; boxes whose property is absent
            // keep their current state.
            return new Dictionary<int, TextBox>
            {
                { 107, txtNoOfAmendments }, { 109, txtNoOfReplace }, { 113, txtNoOftimesHold }, { 126, txtNoOfCertificate },
                { 130, txtNoOfidenticalPermit }, { 134, txtStaleDatedApplications }, { 144, txtNoOfElementsForAutoIss },
                { 151, txtPercentageValue }, { 152, txtAllowNoOfPermit }
            };
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Items.Add appends, so filling again on a postback would list each item a second
            // time.
            if (!IsPostBack)
            {
                setPageTitle("Permit Definition - General");
                // "New" (value "N") stays first, ahead of the permit types the service returns for
                // the base jurisdiction.
                ddlPermitType.Items.Add(new ListItem("New", "N"));
                foreach (CdPermitTypesDto type in odowServiceLocator.getCdPermitTypesService().getPermitTypesMenuList(ODOWSettings.BaseJuris))
                {
                    ddlPermitType.Items.Add(new ListItem(type.PermitName, type.PermitCd));
                }
                CodeTableService codeTables = GenServiceFactory.getCodeTableService();
                AppUtil.fillDropdownlistWithoutCode(ddlPermitCategory, codeTables.getAllCodeTable("OOPMTCAT"), true, true);
                AppUtil.fillDropdownlistWithoutCode(ddlPermitStatus, codeTables.getAllCodeTable("PMTDEFST"), false, true);
                AppUtil.fillDropdownlistWithoutCode(ddlPermitTemplate, codeTables.getAllCodeTable("PMTTMPL"), true, true);
                AppUtil.fillDropdownlistWithoutCode(ddlDuration, codeTables.getAllCodeTable("PMTDUR"), false, true);
                AppUtil.fillDropdownlistWithoutCode(ddlHoldDuration, codeTables.getAllCodeTable("HOLDDUR"), false, true);
                // The inner foreach calls getAllCodeTable("SLOADTYP") once for each list, so each
                // of the three lists gets its own copy of the load types.
                foreach (CheckBoxList loads in new[] { chklistSinglLoads, chklistSinglLoadsCarry, chklistSinglLoadsOperate })
                {
                    foreach (CodeTableDto code in codeTables.getAllCodeTable("SLOADTYP"))
                    {
                        loads.Items.Add(new ListItem(code.TableE, code.TableCode));
                    }
                }
            }
        }

        /// <summary>
        /// Shows the permit type's latest definition and makes it the permit type the wizard's later
        /// steps work on (the session context's permit code and version).
        /// </summary>
        private void FillAllDetails(CdPermitTypesDto cdPermitTypesDto)
        {
            SessionContext context = ODOWSettings.SessionContext;
            // The session context's permit code and version are set before the properties are
            // read, and are set even if no properties come back.
            context.setPermitCd(cdPermitTypesDto.PermitCd);
            context.PermitSeqNbr = cdPermitTypesDto.PermitSeqNbr;
            // The status is set to ACTIVATE on every load; no property branch below changes
            // ddlPermitStatus.
            ddlPermitStatus.SelectedValue = ODOWConstants.Status.ACTIVATE;
            List<CdPermitDefinitionDto> properties = odowServiceLocator.getCdPermitDefinitionService()
                .getCdPermitDefinitionDtoList(ODOWSettings.BaseJuris, cdPermitTypesDto.PermitCd, cdPermitTypesDto.PermitSeqNbr);
            Dictionary<int, CheckBox> flags = FlagProperties();
            Dictionary<int, TextBox> texts = TextProperties();
            foreach (CdPermitDefinitionDto property in properties)
            {
                // A null value becomes "" so the text tests and the Split below do not fail.
                string value = property.PropertyValue ?? "";
                // Branch order matters: a property id is applied only by the first branch that
                // matches it.
                if (flags.ContainsKey(property.PropertyId))
                {
                    flags[property.PropertyId].Checked = value == "Y";
                }
                else if (texts.ContainsKey(property.PropertyId))
                {
                    texts[property.PropertyId].Text = value;
                    texts[property.PropertyId].Enabled = true;
                }
                else if (property.PropertyId == 101)
                {
                    // The category is matched by display text, not by value; when no item matches,
                    // the first item (index 0) is selected.
                    ListItem category = ddlPermitCategory.Items.Cast<ListItem>().FirstOrDefault(a => a.Text == value);
                    ddlPermitCategory.SelectedIndex = category == null ? 0 : ddlPermitCategory.Items.IndexOf(category);
                }
                else if (property.PropertyId == 102 || property.PropertyId == 112)
                {
                    // "<number> <unit>" (hold duration also " - <unit text>").
                    string[] parts = value.Split(' ');
                    (property.PropertyId == 102 ? txtDuration : txtHoldDuration).Text = parts[0];
                    (property.PropertyId == 102 ? ddlDuration : ddlHoldDuration).SelectedValue = parts.Length > 1 ? parts[1] : "";
                }
                else if (property.PropertyId == 103)
                {
                    // The template is also matched by text; when no item matches, index 0 is
                    // selected.
                    ListItem template = ddlPermitTemplate.Items.FindByText(value);
                    ddlPermitTemplate.SelectedIndex = template == null ? 0 : ddlPermitTemplate.Items.IndexOf(template);
                }
                else if (property.PropertyId == 145)
                {
                    // The duration edit logic (145) and its parameter (146) are kept in hidden
                    // fields.
                    hdfDurationEditLogic.Value = value;
                }
                else if (property.PropertyId == 146)
                {
                    hdfDurationEditLogicParam.Value = value;
                }
                else if (property.PropertyId >= 137 && property.PropertyId <= 139)
                {
                    // Ids map to lists as 137 to chklistSinglLoads, 138 to chklistSinglLoadsCarry
                    // and 139 to chklistSinglLoadsOperate. Each property row selects at most one
                    // item by value, so several rows with the same id select several items, and
                    // nothing here clears earlier selections.
                    CheckBoxList loads = property.PropertyId == 137 ? chklistSinglLoads : property.PropertyId == 138 ? chklistSinglLoadsCarry : chklistSinglLoadsOperate;
                    ListItem load = loads.Items.FindByValue(value);
                    if (load != null)
                    {
                        load.Selected = true;
                    }
                }
                else if (property.PropertyId == 153)
                {
                    // Only "OPT-1", "OPT-2" or "OPT-3" selects its own option; any other value,
                    // for example "" or "OPT-4", selects option 0.
                    rdoLoadPanelOpt1.Checked = value == "OPT-1";
                    rdoLoadPanelOpt2.Checked = value == "OPT-2";
                    rdoLoadPanelOpt3.Checked = value == "OPT-3";
                    rdoLoadPanelOpt0.Checked = !(rdoLoadPanelOpt1.Checked || rdoLoadPanelOpt2.Checked || rdoLoadPanelOpt3.Checked);
                }
            }
            // This runs after the loop so the duration box's enabled state follows the unit just
            // loaded; the handler does not use its arguments, so null is passed.
            ddlDuration_selectedIndexChanged(null, null);
            // This also runs after the loop, so the radio buttons follow chkLoadAndDimention
            // (property 117) as just loaded.
            EnableDisableLoadPanelRadio();
            // Property 147 rows are the attached application forms; the delete button is shown
            // only when at least one form exists.
            List<CdPermitDefinitionDto> documents = properties.Where(a => a.PropertyId == 147).ToList();
            gvDocuments.DataSource = documents;
            gvDocuments.DataBind();
            btnDeleteAttachments.Visible = documents.Count > 0;
            // English (142) and French (143) texts are paired by position after each list is
            // sorted by DefinitionSeqNbr.
            List<CdPermitDefinitionDto> english = properties.Where(a => a.PropertyId == 142).OrderBy(a => a.DefinitionSeqNbr).ToList();
            List<CdPermitDefinitionDto> french = properties.Where(a => a.PropertyId == 143).OrderBy(a => a.DefinitionSeqNbr).ToList();
            // With 3 English and 2 French rows, the third row gets "" as its French text; French
            // rows beyond the English count are dropped.
            gvAuthMvrOf.DataSource = english.Select((a, i) => new SvcAuthMvtOfDto
            {
                AuthMvtOfE = a.PropertyValue,
                AuthMvtOfF = i < french.Count ? french[i].PropertyValue : "",
                GenSvcPermitName = a.GenSvcPermitName
            }).ToList();
            gvAuthMvrOf.DataBind();
            // The grid panel is shown only when at least one English row exists.
            pnlAuthMvtOfGrid.Visible = english.Count > 0;
            btnUpdateAuthMvtOf.Enabled = true;
            // Each property 413 row becomes one role row.
            gvUserRoles.DataSource = properties.Where(a => a.PropertyId == 413).Select(a => new RoleAssignedDto { RoleName = a.PropertyValue }).ToList();
            gvUserRoles.DataBind();
            // The count is taken from the grid's rows after DataBind, not from the source list.
            pnlRolesMvtOfGrid.Visible = gvUserRoles.Rows.Count > 0;
            btnRoleUpdate.Enabled = true;
        }

        /// <summary>The load panel options apply only to permit types with load and dimensions.</summary>
        private void EnableDisableLoadPanelRadio()
        {
            foreach (RadioButton option in new[] { rdoLoadPanelOpt0, rdoLoadPanelOpt1, rdoLoadPanelOpt2, rdoLoadPanelOpt3 })
            {
                option.Enabled = chkLoadAndDimention.Checked;
            }
        }

        /// <summary>A duration is entered unless its unit is none (N) or an edit logic (A).</summary>
        protected void ddlDuration_selectedIndexChanged(object sender, EventArgs e)
        {
            // A unit of "N" or "A" disables the duration box; any other value, including "",
            // enables it.
            txtDuration.Enabled = ddlDuration.SelectedValue != "N" && ddlDuration.SelectedValue != "A";
        }

        private void SetValidateMessage(AppErrors appErrors)
        {
            // The validator is changed only when extractErrors returns something; otherwise it
            // keeps its current state.
            if (AppUtil.extractErrors(appErrors) != null)
            {
                // Marking the validator invalid makes the page invalid, and the joined error text
                // becomes its message.
                CustomValidator.IsValid = false;
                CustomValidator.ErrorMessage = AppUtil.extractString(appErrors);
            }
        }

        /// <summary>The application forms listed (property 147): those marked for deletion, or those kept.</summary>
        private List<CdPermitDefinitionDto> GetFileList(bool markedForDeletion)
        {
            // A row is returned when its chkDelete state equals markedForDeletion, so calls with
            // true and false give disjoint lists that together cover every row. The file name
            // comes from the hidden hfFileName field.
            return gvDocuments.Rows.Cast<GridViewRow>()
                .Where(row => ((CheckBox)row.FindControl("chkDelete")).Checked == markedForDeletion)
                .Select(row => new CdPermitDefinitionDto
                {
                    PropertyId = 147,
                    PropertyValue = ((HiddenField)row.FindControl("hfFileName")).Value,
                    GenSvcPermitName = ((TextBox)row.FindControl("txtGenSvcPermitName")).Text.Trim()
                }).ToList();
        }

        /// <summary>The "authorized movement of" rows: those marked for deletion, or those kept.</summary>
        private List<SvcAuthMvtOfDto> GetRowsFromAuthMvtOfGrid(bool markedForDeletion)
        {
            // All three texts are trimmed, and a kept row may have empty English or French text.
            return gvAuthMvrOf.Rows.Cast<GridViewRow>()
                .Where(row => ((CheckBox)row.FindControl("chkDelete")).Checked == markedForDeletion)
                .Select(row => new SvcAuthMvtOfDto
                {
                    AuthMvtOfE = ((TextBox)row.FindControl("txtAuthMvtOfE")).Text.Trim(),
                    AuthMvtOfF = ((TextBox)row.FindControl("txtAuthMvtOfF")).Text.Trim(),
                    GenSvcPermitName = ((TextBox)row.FindControl("txtGenSvcPermitName")).Text.Trim()
                }).ToList();
        }

        /// <summary>The roles allowed to issue the permit type: those marked for deletion, or those kept.</summary>
        private List<RoleAssignedDto> GetRowsFromRolesGrid(bool markedForDeletion)
        {
            // The role name comes from the hidden hfRoleName field, not from a text box.
            return gvUserRoles.Rows.Cast<GridViewRow>()
                .Where(row => ((CheckBox)row.FindControl("chkDelete")).Checked == markedForDeletion)
                .Select(row => new RoleAssignedDto { RoleName = ((HiddenField)row.FindControl("hfRoleName")).Value }).ToList();
        }

        private void ClearSpecialField()
        {
            // A SelectedIndex of -1 drops the grid's selection but leaves its rows as they are;
            // the two other clear methods do the same for their grids.
            gvSpecialFields.SelectedIndex = -1;
        }

        private void BindSpecialField(List<McsPermitSpecialFieldDto> specialFields)
        {
            // The grid shows exactly the list passed in, replacing whatever was bound before.
            gvSpecialFields.DataSource = specialFields;
            gvSpecialFields.DataBind();
        }

        private void clearDocumentCollection()
        {
            gvDocCollection.SelectedIndex = -1;
        }

        private void BindDocCollectionGridAll(List<CdPermitDefinitionDto> documents)
        {
            gvDocCollection.DataSource = documents;
            gvDocCollection.DataBind();
        }

        private void clearLoadDetails()
        {
            gvLoadDetails.SelectedIndex = -1;
        }

        private void BindLoadDetailsGridAll(List<CdPermitDefinitionDto> loadDetails)
        {
            gvLoadDetails.DataSource = loadDetails;
            gvLoadDetails.DataBind();
        }
    }
}
