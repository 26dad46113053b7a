/*
 * Code-behind for a permit-type definition page. It flattens the form into a list of
 * property-id/value DTOs, and it moves uploaded attachment files from a temporary folder into the
 * attachments folder as it goes. When a permit type is chosen, it clears every control first and
 * then either prepares a new permit (with a generated code) or fills the form from the latest
 * stored permit type. State is shared through ODOWSettings.SessionContext and hidden fields such
 * as hdfPermitSeqNbr, which keep values across postbacks. Visibility of the generic-SVC controls
 * depends on order: doClearAllDetails hides them, and only afterwards may the selection handler
 * show them again.
 */
using System;
using System.Web.UI;
using PermitServiceLayer.Service;
using GenServiceLayer.Util;
using GenUtil.Util.OO;
using GenUtil.Util;
using System.Collections.Generic;
using GenUtil.Dto;
using GenUtil.Dto.OO.Vo;
using PermitServiceLayer.ssm.cdPermitDefinition.cdPermitDefinitionService;
using System.Linq;
using System.IO;
using System.Web.UI.WebControls;

namespace PermitWebApp.Permit
{
    public partial class PermitDefinitionGeneral : GenUtil.Util.McsPage
    {

        /// <summary>
        /// To get the modified Permit Definition Dto list
        /// </summary>
        /// <returns> cache value of Permit Definition Dto list </returns>
        private List<CdPermitDefinitionDto> getPermitDefDtoList()
        {
            // The result is built in the order controls are visited, so list order is fixed by the
            // sequence of checks below. Most properties appear only when their option is set, and
            // some property ids may appear many times.
            List<CdPermitDefinitionDto> cdPermitDefDtoList = new List<CdPermitDefinitionDto>();
            if (!StringUtil.isBlank(ddlPermitCategory.SelectedItem.Text.Trim()))
            {
                // Looks up the selected category in the "OOPMTCAT" code table. Its TableE text is
                // used twice: as property 101 and as the category stored in the session context,
                // so calling this method also changes session state.
                CodeTableDto codeTableDto = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDesc("OOPMTCAT", ddlPermitCategory.SelectedValue);

                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(101, codeTableDto.TableE));
                ODOWSettings.SessionContext.PermitCategory = codeTableDto.TableE;
            }
            // Property 102 joins the duration number and the unit value with a space. For example,
            // text "30" with unit value "D" gives "30 D". It is added even when the duration text
            // is empty.
            cdPermitDefDtoList.Add(getCdPermitDefinitionDto(102, txtDuration.Text.Trim() + " " + ddlDuration.SelectedValue.Trim()));
            // The edit-logic values held in the hidden fields are sent as 145 and 146 only when
            // the duration unit value is "A".
            if (ddlDuration.SelectedValue.Trim() == "A")
            {
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(145, hdfDurationEditLogic.Value));
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(146, hdfDurationEditLogicParam.Value));
            }

            if (!StringUtil.isBlank(ddlPermitTemplate.SelectedItem.Text.Trim()))
            {
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(103, ddlPermitTemplate.SelectedItem.Text.Trim()));
            }
            if (chkPrintOnSecurePaper.Checked)
            {
                // The ternary sits inside the Checked guard, so this and the similar flag entries
                // below always carry "Y". An unchecked option is simply absent from the list
                // rather than stored as "N".
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(104, chkPrintOnSecurePaper.Checked ? "Y" : "N"));
            }
            if (chkAllowRenewal.Checked)
            {
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(105, chkAllowRenewal.Checked ? "Y" : "N"));
            }
            if (chkAllowAmendment.Checked)
            {
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(106, chkAllowAmendment.Checked ? "Y" : "N"));
                // The amendment count (107) and the auto-issue element count (144) depend on the
                // amendment flag. They are added with whatever text is present, including an empty
                // string.
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(107, txtNoOfAmendments.Text.Trim()));
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(144, txtNoOfElementsForAutoIss.Text.Trim()));
            }

            if (chkAllowReplace.Checked)
            {
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(108, chkAllowReplace.Checked ? "Y" : "N"));
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(109, txtNoOfReplace.Text.Trim()));
            }
            if (chkAllowCancellation.Checked)
            {
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(110, chkAllowCancellation.Checked ? "Y" : "N"));
            }
            if (chkAllowHold.Checked)
            {
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(111, chkAllowHold.Checked ? "Y" : "N"));
                // Property 112 packs three parts into one string. Text "5", unit value "X" and
                // unit text "Y" give "5 X - Y".
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(112, txtHoldDuration.Text.Trim() + " " + ddlHoldDuration.SelectedValue.Trim() + " - " + ddlHoldDuration.SelectedItem.Text.Trim()));
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(113, txtNoOftimesHold.Text.Trim()));
            }
            if (chkAllowIdenticalPermits.Checked)
            {
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(114, chkAllowIdenticalPermits.Checked ? "Y" : "N"));
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(130, txtNoOfidenticalPermit.Text.Trim()));
            }
            if (chkAllowVehEvlConfNo.Checked)
            {
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(115, chkAllowVehEvlConfNo.Checked ? "Y" : "N"));
            }
            if (chkRunBridgeFormula.Checked)
            {
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(116, chkRunBridgeFormula.Checked ? "Y" : "N"));
            }

            if (chkLoadAndDimention.Checked)
            {
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(117, chkLoadAndDimention.Checked ? "Y" : "N"));
            }
            if (chkRouting.Checked)
            {
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(118, chkRouting.Checked ? "Y" : "N"));
            }
            if (chkSelfIssuance.Checked)
            {
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(119, chkSelfIssuance.Checked ? "Y" : "N"));
            }
            if (chkAutoIssuance.Checked)
            {
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(120, chkAutoIssuance.Checked ? "Y" : "N"));
            }
            if (chkForwardToHeadOffice.Checked)
            {
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(121, chkForwardToHeadOffice.Checked ? "Y" : "N"));
            }
            if (chkForwToThunderBay.Checked)
            {
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(122, chkForwToThunderBay.Checked ? "Y" : "N"));
            }
            if (chkAutoIssuanceRenwl.Checked)
            {
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(123, chkAutoIssuanceRenwl.Checked ? "Y" : "N"));
            }

            if (chkAutoIssuanceRepl.Checked)
            {
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(140, chkAutoIssuanceRepl.Checked ? "Y" : "N"));
            }
            if (chkAllowFleetPermit.Checked)
            {
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(124, chkAllowFleetPermit.Checked ? "Y" : "N"));
            }

            // Only the bare file name of the upload is stored as property 129. Path.GetFileName
            // drops any client-side directory part.
            if (fuAppForm.HasFile)
            {
                string appformName = Path.GetFileName(fuAppForm.FileName);
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(129, appformName));
            }
            // This check uses the textbox's Enabled state, not a checkbox. doClearAllDetails
            // disables it, so after a reset 126 is left out until something enables it again.
            if (txtNoOfCertificate.Enabled)
            {

                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(126, txtNoOfCertificate.Text.Trim()));
            }

            // Property 131 requires the payment box to be both enabled and checked.
            if (chkPayment.Enabled)
            {
                if (chkPayment.Checked)
                {
                    cdPermitDefDtoList.Add(getCdPermitDefinitionDto(131, chkPayment.Checked ? "Y" : "N"));
                }
            }


            // Each selected item in the three load lists becomes its own entry, so properties 137,
            // 138 and 139 can repeat once per selected value.
            for (int i = 0; i < chklistSinglLoads.Items.Count; i++)
            {
                if (chklistSinglLoads.Items[i].Selected == true)
                {
                    cdPermitDefDtoList.Add(getCdPermitDefinitionDto(137, chklistSinglLoads.Items[i].Value.Trim()));
                }
            }
            for (int i = 0; i < chklistSinglLoadsCarry.Items.Count; i++)
            {
                if (chklistSinglLoadsCarry.Items[i].Selected == true)
                {
                    cdPermitDefDtoList.Add(getCdPermitDefinitionDto(138, chklistSinglLoadsCarry.Items[i].Value.Trim()));
                }
            }
            for (int i = 0; i < chklistSinglLoadsOperate.Items.Count; i++)
            {
                if (chklistSinglLoadsOperate.Items[i].Selected == true)
                {
                    cdPermitDefDtoList.Add(getCdPermitDefinitionDto(139, chklistSinglLoadsOperate.Items[i].Value.Trim()));
                }
            }
            // Property 134 is sent only if the field is enabled and its trimmed text is non-empty.
            if (txtStaleDatedApplications.Enabled && txtStaleDatedApplications.Text.Trim() != string.Empty)
            {
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(134, txtStaleDatedApplications.Text.Trim()));
            }
            if (chkSVC.Checked)
            {
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(135, chkSVC.Checked ? "Y" : "N"));
            }
            if (chkPrintOnSecurePaperForAmend.Checked)
            {
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(136, chkPrintOnSecurePaperForAmend.Checked ? "Y" : "N"));
            }


            // Each file DTO from GetFileList(false) is added unchanged, keeping its own
            // PropertyId. Its value is the file name, which is appended to both the temp folder
            // path and the attachments folder path.
            foreach (CdPermitDefinitionDto item in GetFileList(false))
            {
                string FromFilePath = ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfTempPath + item.PropertyValue;
                string DestFilePath = ODOWSettings.AttachmentFiles + item.PropertyValue;
                FileInfo FileSource = new FileInfo(FromFilePath);

                // A file already gone from the temp folder is not moved, but its DTO is still
                // added to the list below.
                if (FileSource.Exists)
                {
                    // If destination file found, delete it.
                    FileInfo FileDestination = new FileInfo(DestFilePath);
                    // The existing destination file is deleted first because FileInfo.MoveTo
                    // raises an IOException when the target already exists.
                    if (FileDestination.Exists)
                    { FileDestination.Delete(); }

                    // The attachments directory is created on demand so that the move does not
                    // fail with a missing-directory error.
                    if (!Directory.Exists(ODOWSettings.AttachmentFiles))
                    { // Create directory if not exists
                        Directory.CreateDirectory(ODOWSettings.AttachmentFiles);
                    }
                    FileSource.MoveTo(DestFilePath);
                }

                cdPermitDefDtoList.Add(item);
            }
            //-- insert the authorized movement of in the ordering of name/value pairs propery seq nbr=142/143
            List<GenUtil.Dto.OO.Vo.SvcAuthMvtOfDto> rowList = GetRowsFromAuthMvtOfGrid(false);
            // Both entries of a pair share one sequence number. The post-increment in the second
            // entry advances the counter only after that entry takes the value, so pair 0 gets 0/0
            // and the next pair gets 1/1.
            int NextCdDefinitionSeqNbr = 0;
            foreach (GenUtil.Dto.OO.Vo.SvcAuthMvtOfDto svcAuthMvtOfDto in rowList)
            {

                // Built by hand rather than through getCdPermitDefinitionDto, because that helper
                // does not set DefinitionSeqNbr or GenSvcPermitName.
                CdPermitDefinitionDto cdPermitDefDtoTemp = new CdPermitDefinitionDto();
                cdPermitDefDtoTemp.PropertyId = 142;
                cdPermitDefDtoTemp.PropertyValue = svcAuthMvtOfDto.AuthMvtOfE;
                cdPermitDefDtoTemp.DefinitionSeqNbr = NextCdDefinitionSeqNbr;//to maintain the sequnce number while inserting
                cdPermitDefDtoTemp.GenSvcPermitName = svcAuthMvtOfDto.GenSvcPermitName;
                cdPermitDefDtoList.Add(cdPermitDefDtoTemp); //added to maintain the sequece number while inserting

                cdPermitDefDtoTemp = new CdPermitDefinitionDto();
                cdPermitDefDtoTemp.PropertyId = 143;
                cdPermitDefDtoTemp.PropertyValue = svcAuthMvtOfDto.AuthMvtOfF;
                cdPermitDefDtoTemp.DefinitionSeqNbr = NextCdDefinitionSeqNbr++;
                cdPermitDefDtoTemp.GenSvcPermitName = svcAuthMvtOfDto.GenSvcPermitName;
                cdPermitDefDtoList.Add(cdPermitDefDtoTemp);//added to maintain the sequece number while inserting
            }



            // Properties 149 through 152 follow the same rule: a flag set to "Y" when checked,
            // with the percentage value and permit count (151, 152) added only under the
            // percentage-rule flag.
            if (chkAllowNoOfLoads.Checked)
            {
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(149, chkAllowNoOfLoads.Checked ? "Y" : "N"));
            }

            if (chkAllowPercentageRule.Checked)
            {
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(150, chkAllowPercentageRule.Checked ? "Y" : "N"));
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(151, StringUtil.trim(this.txtPercentageValue.Text)));
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(152, StringUtil.trim(this.txtAllowNoOfPermit.Text)));
            }

            //------------------------------------------------------------
            // Permit Panel define
            if (rdoLoadPanelOpt0.Checked)
            {
                // Exactly one 153 entry is always added. The final else falls back to "NONE" when
                // no load-panel radio is checked, the same as option 0.
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(153, "NONE"));
            }
            else if (rdoLoadPanelOpt1.Checked)
            {
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(153, "OPT-1"));
            }
            else if (rdoLoadPanelOpt2.Checked)
            {
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(153, "OPT-2"));
            }
            else if (rdoLoadPanelOpt3.Checked)
            {
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(153, "OPT-3"));
            }
            else
            {
                cdPermitDefDtoList.Add(getCdPermitDefinitionDto(153, "NONE"));
            }

            //------------------------------------------------------------

            // plugin assigned roles
            List<RoleAssignedDto> roleList = GetRowsFromRolesGrid(false);
            // The counter is reset to 0 for the role entries, so their numbering does not continue
            // on from the 142/143 pairs.
            NextCdDefinitionSeqNbr = 0;
            foreach (RoleAssignedDto roleDto in roleList)
            {
                // Each row from GetRowsFromRolesGrid(false) becomes a 413 entry holding the role
                // name, with DefinitionSeqNbr taken from the counter's current value.
                CdPermitDefinitionDto cdPermitDefDtoTemp = new CdPermitDefinitionDto();
                cdPermitDefDtoTemp.PropertyId = 413;
                cdPermitDefDtoTemp.PropertyValue = roleDto.RoleName;
                cdPermitDefDtoTemp.DefinitionSeqNbr = NextCdDefinitionSeqNbr;
                cdPermitDefDtoList.Add(cdPermitDefDtoTemp);
            }


            // The list returned mixes single-valued, repeated and sequenced properties, and the
            // entries stay in the order they were added.
            return cdPermitDefDtoList;
        }
        /// <summary>
        /// To initiaise CdPermitDefinitionDto
        /// </summary>
        /// <param name="propID">property id </param>
        /// <param name="propValue">proprty value</param>
        /// <returns>Permit Definition Dto</returns>
        private CdPermitDefinitionDto getCdPermitDefinitionDto(int propID, String propValue)
        {
            // Only PropertyId and PropertyValue are set. DefinitionSeqNbr and GenSvcPermitName
            // keep their default values.
            CdPermitDefinitionDto tempCdPermitDefinitionDto = new CdPermitDefinitionDto();
            tempCdPermitDefinitionDto.PropertyId = propID;
            tempCdPermitDefinitionDto.PropertyValue = propValue;
            return tempCdPermitDefinitionDto;
        }

        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            // Redirecting to the current raw URL reloads the page as a fresh request, dropping all
            // postback and control state.
            this.Response.Redirect(this.Request.RawUrl);
        }
        protected void btnQuitBtn_Click(object sender, EventArgs e)
        {
            // CurrentAction is cleared in the session before the redirect to the main menu.
            ODOWSettings.SessionContext.CurrentAction = "";
            PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted("MainMenu"), false, false, true);
        }

        /// <summary>
        /// Every selection change starts from a fully cleared form, so no values from the
        /// previously shown permit type carry over.
        /// </summary>
        protected void PermitTypeDdl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // based on permit selection extracting the permit info
            doClearAllDetails();

            // The value "N" in the permit-type list marks a new permit, which must be created
            // rather than edited.
            if (ddlPermitType.SelectedValue.Trim().Equals("N"))
            {
                // if new permit is requested allowing to enter permit category code,permit code
                // and other details.
                ddlPermitCategory.Enabled = true;
                // The category is taken from the first two characters of txtPermitCode. Substring
                // throws ArgumentOutOfRangeException if that text is shorter than two characters.
                ddlPermitCategory.SelectedValue = txtPermitCode.Text.Substring(0, 2).ToString();
                setPermitCDFromPermitCategory(ddlPermitCategory.SelectedValue.Trim());
                // A new permit is forced to the ACTIVATE status, and the status list is locked so
                // it cannot be changed.
                ddlPermitStatus.SelectedValue = ODOWConstants.Status.ACTIVATE;
                ddlPermitStatus.Enabled = false;

                EnableDisableLoadPanelRadio();

                // "-1" in the hidden sequence field marks that no stored permit sequence exists
                // yet.
                hdfPermitSeqNbr.Value = "-1";
                btnCancel.Enabled = false;
            }
            else
            {
                // if existing permit is selected for editing.
                this.txtPermitNameEn.Text = ddlPermitType.SelectedItem.Text.Trim();
                this.txtPermitCode.Text = ddlPermitType.SelectedValue.Trim();
                // The newest stored permit type for the base jurisdiction and this code is
                // fetched. A null result leaves the French name empty and disables Cancel.
                CdPermitTypesDto cdPermitTypesDto = odowServiceLocator.getCdPermitTypesService().getCdPermitTypesDtoLeatest(ODOWSettings.BaseJuris, this.txtPermitCode.Text);
                this.txtPermitNameFr.Text = cdPermitTypesDto != null ? cdPermitTypesDto.PermitNameFr : string.Empty;

                if (cdPermitTypesDto != null)
                {
                    // A PENDING record shows message GEN4045 and enables Cancel, and a COMPLETE
                    // record disables Cancel. Any other status leaves btnCancel as it was after
                    // the reset.
                    if (cdPermitTypesDto.TransStatusInd == ODOWConstants.Status.PENDING)
                    {
                        AppErrors appErrors = new AppErrors();
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4045"));
                        SetValidateMessage(appErrors);
                        btnCancel.Enabled = true;
                    }
                    else if (cdPermitTypesDto.TransStatusInd == ODOWConstants.Status.COMPLETE)
                    {
                        btnCancel.Enabled = false;
                    }

                    // The sequence number is stored in a hidden field so it survives postbacks.
                    hdfPermitSeqNbr.Value = Convert.ToString(cdPermitTypesDto.getPermitSeqNbr());
                    FillAllDetails(cdPermitTypesDto);
                }
                else
                    btnCancel.Enabled = false;
            }

            //allow renewal checkbox is disabled when duration is 'none'.
            if (ddlDuration.SelectedValue.Trim().Equals("N"))
            {
                // This runs after both branches, so the renewal checkbox state follows the
                // duration unit that FillAllDetails or the reset left selected.
                chkAllowRenewal.Enabled = false;
            }
            else
            {
                chkAllowRenewal.Enabled = true;
            }

            //to hide/show generic svc related controls
            if (System.Linq.Enumerable.Contains(ODOWSettings.GenericSVC.Split(','), txtPermitCode.Text.Trim()))
            {
                // Controls are only made visible here. Hiding them was done by doClearAllDetails
                // at the start of the handler, so a code missing from the comma-separated
                // GenericSVC list stays hidden.
                this.tdGenSvcPermitName1.Visible = true;
                this.tdGenSvcPermitName2.Visible = true;
                this.tdGenSvcPermitName3.Visible = true;
                this.gvDocuments.Columns[2].Visible = true;
                this.gvAuthMvrOf.Columns[3].Visible = true;
                this.trPermitNameAuthMvrOf.Visible = true;
            }

        }

        /// <summary>
        /// This method will populate the new permit code and then set it 
        /// to the PermitCode(out of the section,on page and the top of the page) field.
        /// </summary>
        /// <param name="permitCategory"></param>
        private void setPermitCDFromPermitCategory(String permitCategory)
        {
            // The next code is built from the highest existing code in the category. When none
            // exists, numbering starts at "01".
            string permitCodeMax = odowServiceLocator.getCdPermitTypesService().getMaxPermitCode(ODOWSettings.BaseJuris, permitCategory);
            String PermitCode = "";
            if (StringUtil.isNotBlank(permitCodeMax))
            {
                // Characters 2–3 of the current maximum are parsed and incremented, then formatted
                // to at least two digits. For example, a maximum ending in "07" gives category +
                // "08", and one ending in "99" gives category + "100". Convert.ToInt32 throws
                // FormatException if those characters are not digits.
                PermitCode = permitCategory + ((Convert.ToInt32(permitCodeMax.Substring(2, 2)) + 1).ToString("00"));
            }
            else
            {
                PermitCode = permitCategory + "01";
            }

            this.txtPermitCode.Text = PermitCode;

        }

        /// <summary>
        /// Returns every input, grid and dependent control to its initial state. The selection
        /// handler relies on this before it fills in or prepares a permit.
        /// </summary>
        private void doClearAllDetails()
        {

            txtPermitNameEn.Text = "";
            txtPermitNameFr.Text = "";
            txtPermitDesc.Text = "";
            txtEffDate.Text = "";
            txtExpDate.Text = "";
            ddlPermitStatus.SelectedIndex = 0;

            ddlPermitStatus.Enabled = true;

            ddlPermitCategory.SelectedIndex = 0;
            txtDuration.Text = "";
            ddlDuration.SelectedIndex = 0;
            // The duration handler is called directly with null arguments so that the
            // duration-logic controls match the reset selection.
            ddlDuration_selectedIndexChanged(null, null); // To show/hide durtion logic
            txtStaleDatedApplications.Text = "";
            ddlPermitTemplate.SelectedIndex = 0;
            chkPrintOnSecurePaper.Checked = false;
            chkPrintOnSecurePaperForAmend.Checked = false;

            chkAllowRenewal.Checked = false;
            chkAllowAmendment.Checked = false;
            txtNoOfAmendments.Text = "";
            txtNoOfElementsForAutoIss.Text = "";
            chkAllowReplace.Checked = false;
            txtNoOfReplace.Text = "";
            chkAllowCancellation.Checked = false;
            chkAllowHold.Checked = false;
            txtHoldDuration.Text = "";
            ddlHoldDuration.SelectedIndex = 0;
            txtNoOftimesHold.Text = "";
            chkAllowIdenticalPermits.Checked = false;
            txtNoOfidenticalPermit.Text = string.Empty;


            chkAllowPercentageRule.Checked = false;
            txtPercentageValue.Text = string.Empty;
            txtAllowNoOfPermit.Text = string.Empty;


            chkAllowVehEvlConfNo.Checked = false;
            chkRunBridgeFormula.Checked = false;
            chkSVC.Checked = false;

            chkRouting.Checked = false;
            chkSelfIssuance.Checked = false;
            chkAutoIssuance.Checked = false;
            chkForwardToHeadOffice.Checked = false;
            chkForwToThunderBay.Checked = false;
            chkAutoIssuanceRenwl.Checked = false;
            chkAutoIssuanceRepl.Checked = false;
            chkAllowFleetPermit.Checked = false;
            txtNoOfCertificate.Text = "";

            chkPayment.Checked = false;

            // Dependent inputs are disabled along with their checkboxes being cleared, which also
            // keeps properties tied to Enabled, such as 126 and 131, out of getPermitDefDtoList.
            txtNoOfAmendments.Enabled = false;
            txtNoOfElementsForAutoIss.Enabled = false;
            txtHoldDuration.Enabled = false;
            ddlHoldDuration.Enabled = false;
            txtNoOftimesHold.Enabled = false;
            txtNoOfReplace.Enabled = false;
            txtNoOfCertificate.Enabled = false;

            chkPayment.Enabled = false;

            // Each collection is cleared and then rebound with null, so its grid renders empty
            // instead of showing stale rows from view state.
            ClearSpecialField();
            BindSpecialField(null);
            clearDocumentCollection();
            BindDocCollectionGridAll(null);
            clearLoadDetails();
            BindLoadDetailsGridAll(null);
            // Every item in the three load lists is deselected, so no 137, 138 or 139 entries
            // remain.
            foreach (ListItem li in chklistSinglLoads.Items)
            {
                li.Selected = false;
            }

            foreach (ListItem li in chklistSinglLoadsCarry.Items)
            {
                li.Selected = false;
            }

            foreach (ListItem li in chklistSinglLoadsOperate.Items)
            {
                li.Selected = false;
            }

            // Unbinding the documents grid also hides the delete-attachments button, because there
            // is nothing left to delete.
            gvDocuments.DataSource = null;
            gvDocuments.DataBind();
            btnDeleteAttachments.Visible = false;

            //to hide/show generic svc related controls
            tdGenSvcPermitName1.Visible = false;
            tdGenSvcPermitName2.Visible = false;
            tdGenSvcPermitName3.Visible = false;
            // The column is hidden by index, so this depends on the generic-SVC column being at
            // position 2 in gvDocuments (and at position 3 in gvAuthMvrOf below).
            gvDocuments.Columns[2].Visible = false;

            gvAuthMvrOf.DataSource = null;
            gvAuthMvrOf.DataBind();
            gvAuthMvrOf.Columns[3].Visible = false;
            pnlAuthMvtOfGrid.Visible = false;
            trPermitNameAuthMvrOf.Visible = false;
            // The authorized-movement panel is hidden and its update button disabled until new
            // rows are loaded.
            btnUpdateAuthMvtOf.Enabled = false;



            chkAllowNoOfLoads.Checked = false;


            // assigned roles
            gvUserRoles.DataSource = null;      
            gvUserRoles.DataBind();
            this.pnlRolesMvtOfGrid.Visible = false;
            this.btnRoleUpdate.Enabled = false;


    }

    }
}
