/*
 * Validates and prefills the load-dimension page. When the user looks up a VCE number,
 * fillDetailsFromVCENbr copies make, model, serial, unit number, optional widths and length, and
 * axle counts from the matching supplement's load-dimension record. It stores the trimmed number
 * in hdfVCENoFromFind and sets Y/N hidden flags for the copied fields. validateWithVCENo later
 * compares the entered number with that stored value before checking dimensions against the same
 * record. ValidateLoadDetails branches on LoadPanelType and permit code, and every validator
 * appends to a caller-supplied AppErrors. btnQuitSave_Click chains the proceed and confirm
 * handlers and redirects only when the page is valid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using PermitWebApp.UserControl;
using GenUtil.Util;
using static GenUtil.Util.UtilSettings;
using GenUtil.Util.OO;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using PermitServiceLayer.Service.Interface;
using PermitServiceLayer.Service;
using PermitGenUtil.Util;
using GenUtil.Dto.OO.Vo;
using GenServiceLayer.service;
using PermitGenUtil.Dto.OO.Vo;
using GenServiceLayer.Service;
using System.Data;
using GenServiceLayer.Util;
using PermitUICOutbound.OutBound.Implement;
using PermitServiceLayer.Service.ServiceLocator;
using System.Xml.Linq;
using static PermitGenUtil.Util.SpecConditionConstants;

namespace PermitWebApp.LoadDimension
{
    public partial class LoadDimensionDetails : McsPage
    {
        /// <summary>
        /// Runs only when the VCE box is non-empty and its trimmed text equals the number saved by
        /// fillDetailsFromVCENbr, so a number typed without a lookup skips these checks. Each width
        /// or length is passed to ValidateMinMaxValue with bounds 1 and the stored record's
        /// dimension. For example, a record LoadWidth of 4.2 gives the bounds 1 to 4.2 for both
        /// lane widths.
        /// </summary>
        private void validateWithVCENo(AppErrors appErrors)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;

            if (txtVCENoAn.Text.Trim().Length > 0 && hdfVCENoFromFind.Value.Trim().Equals(txtVCENoAn.Text.Trim()))
            {
                // The supplement and its load-dimension record are fetched again here, so the
                // limits come from the stored record at validation time, not from what was copied
                // onto the page.
                ODSupplementDto removalODSupplementDto = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplementDtoByVCENbr(txtVCENoAn.Text);
                if (removalODSupplementDto != null)
                {
                    McsPermitOdowLoadDimDto odowLoadDimDto = PermitServiceLayer.Service.odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(removalODSupplementDto.LdUid);

                    // When an HTA checkbox is ticked, these configured values are validated in
                    // place of the text boxes, so the setting itself must fall within the record's
                    // range.
                    decimal htaWidth = Convert.ToDecimal(ODOWSettings.HTA_WIDTH);
                    decimal htaLength = Convert.ToDecimal(ODOWSettings.HTA_LENGTH_SINGLE_OPERATE);

                    // A record with a zero or negative length or width skips every range check
                    // below.
                    if (odowLoadDimDto.LoadLength > 0f && odowLoadDimDto.LoadWidth > 0f)
                    {
                        if (chkHtaWidth.Checked)
                        {
                            appErrors.addAppErrors(AppUtil.ValidateMinMaxValue(htaWidth.ToString(), lblTwoLane.Text, 1, Convert.ToDecimal(odowLoadDimDto.LoadWidth)));
                            appErrors.addAppErrors(AppUtil.ValidateMinMaxValue(htaWidth.ToString(), lblMultiLane.Text, 1, Convert.ToDecimal(odowLoadDimDto.LoadWidth)));
                        }
                        else { 
                            // A blank lane width is not range-checked here; requiredness is not
                            // enforced by this method.
                            if( txtTwoLane.Text.Trim() != string.Empty )
                            {
                            appErrors.addAppErrors(AppUtil.ValidateMinMaxValue(txtTwoLane.Text.Trim(), lblTwoLane.Text, 1, Convert.ToDecimal(odowLoadDimDto.LoadWidth)));
                            }
                            if (txtMultiLane.Text.Trim() != string.Empty)
                            {
                            appErrors.addAppErrors(AppUtil.ValidateMinMaxValue(txtMultiLane.Text.Trim(), lblMultiLane.Text, 1, Convert.ToDecimal(odowLoadDimDto.LoadWidth)));
                            }
                        }

                        // The length follows the same rule as width: the HTA single-operate length
                        // when ticked, otherwise the entered value if it is not blank.
                        if (chkHtaLength.Checked)
                        {
                            appErrors.addAppErrors(AppUtil.ValidateMinMaxValue(htaLength.ToString(), lblMaxLength.Text, 1, Convert.ToDecimal(odowLoadDimDto.LoadLength)));
                        }
                        else
                        {

                            if (txtMaxLoadLength.Text.Trim() != string.Empty)
                            {
                                appErrors.addAppErrors(AppUtil.ValidateMinMaxValue(txtMaxLoadLength.Text.Trim(), lblMaxLength.Text, 1, Convert.ToDecimal(odowLoadDimDto.LoadLength)));
                            }
                        }

                    }


                }
            }
        }

        /// <summary>
        /// A required box is checked only when it is both enabled and not read-only, so locked
        /// boxes are never reported. Each empty box adds GEN4223 with that field's label.
        /// </summary>
        private void validateLoadDetailfields(AppErrors appErrors)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            if (txtMake.Enabled && !txtMake.ReadOnly && txtMake.Text.Trim() == string.Empty)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", lblMake.Text));
            }
            if (txtModelNo.Enabled && !txtModelNo.ReadOnly && txtModelNo.Text.Trim() == string.Empty)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", lblModelNo.Text));
            }
            if (txtSerialNo.Enabled && !txtSerialNo.ReadOnly && txtSerialNo.Text.Trim() == string.Empty)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", lblSerialNo.Text));
            }
            if (txtNoOfAxle.Enabled && !txtNoOfAxle.ReadOnly && txtNoOfAxle.Text.Trim() == string.Empty)
            {
                // The axle label may contain an HTML line break for display; it is replaced by a
                // space so the message text stays on one line.
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", lblNoOfAxles.Text.Contains("<br />") ? lblNoOfAxles.Text.Replace("<br />", " ") : lblNoOfAxles.Text));
            }
            // The boom-dolly axle count is not required for the OPT-3 panel. Its label comes from
            // the resource file rather than a label control.
            if (!StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-3") && txtNoOfAxleOfBoomDolly.Enabled && !txtNoOfAxleOfBoomDolly.ReadOnly && txtNoOfAxleOfBoomDolly.Text.Trim() == string.Empty)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblNoOfAxleOfBoomDolly.Contains("<br />") ? Resources.Text.lblNoOfAxleOfBoomDolly.Replace("<br />", " ") : Resources.Text.lblNoOfAxleOfBoomDolly));
            }
            // An empty unit number is an error only for OPT-3. In every other case, including a
            // filled box, the trimmed value is copied into txtUnitNbrGroup.
            if (txtUnitNo.Enabled && !txtUnitNo.ReadOnly)
            {
                if (txtUnitNo.Text.Trim() == string.Empty && StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-3"))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", lblUnitNo.Text));
                }
                else
                    txtUnitNbrGroup.Text = txtUnitNo.Text.Trim();
            }
            // These extra limits apply only to the enhanced single-trip general-loads permit code.
            // Convert.ToDecimal throws on non-numeric text instead of adding an error.
            if (StringUtil.equalsIgnoreCase(sessionContext.getPermitCd(), ODOWConstants.SingleTripSubtypes.SINGLE_TRIP_GENERAL_LOADS_ENHANCED))
            {
                // A blank length is allowed. The comparison is strict, so 36.05 passes and 36.06
                // adds GEN4495.
                if (!StringUtil.isEmpty(txtMaxLoadLength.Text) && Convert.ToDecimal(txtMaxLoadLength.Text) > 36.05m)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4495"));
                }
                // Unlike the length, a blank rear overhang counts as an error. A value of 4.65
                // adds GEN4496, while 4.66 passes.
                if (StringUtil.isEmptyTrim(txtRearOverhang.Text) || Convert.ToDecimal(txtRearOverhang.Text) < 4.66m)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4496"));
                }
            }
        }
        /// <summary>
        /// If no supplement matches the VCE number, nothing on the page changes, including
        /// hdfVCENoFromFind, so validateWithVCENo will not run for that number.
        /// </summary>
        private void fillDetailsFromVCENbr()
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            ODSupplementDto removalODSupplementDto = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplementDtoByVCENbr(txtVCENoAn.Text);
            if (removalODSupplementDto != null)
            {
                hdfVCENoFromFind.Value = txtVCENoAn.Text.Trim();
                McsPermitOdowLoadDimDto odowLoadDimDto = PermitServiceLayer.Service.odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(removalODSupplementDto.LdUid);
                // Make, model and serial are each copied only when the record holds a non-blank
                // value; otherwise the box keeps its text and its flag is set to N. This replaces
                // any Y left by an earlier lookup.
                if (StringUtil.isNotBlank(odowLoadDimDto.Make))
                {
                    txtMake.Text = odowLoadDimDto.Make;
                    hdfIsMakeFromVCENbr.Value = "Y";
                }
                else
                    hdfIsMakeFromVCENbr.Value = "N";

                if (StringUtil.isNotBlank(odowLoadDimDto.ModelNbr))
                {
                    txtModelNo.Text = odowLoadDimDto.ModelNbr;
                    hdfIsModelNoFromVCENbr.Value = "Y";
                }
                else
                    hdfIsModelNoFromVCENbr.Value = "N";
                if (StringUtil.isNotBlank(odowLoadDimDto.SerialNo))
                {
                    txtSerialNo.Text = odowLoadDimDto.SerialNo;
                    hdfIsSerialFromVCENbr.Value = "Y";
                }
                else
                    hdfIsSerialFromVCENbr.Value = "N";

                // Height is cleared, and weights are reset so that only special weights is ticked.
                chkHtaHeight.Checked = true;
                if (chkHtaHeight.Checked)
                {
                    txtMaxHeight.Text = "";
                    // Adding the attribute changes only the rendered HTML; the server-side
                    // TextBox.ReadOnly property is not set by this line.
                    txtMaxHeight.Attributes.Add("readonly", "readonly");
                }
                chkSpecialWts.Checked = true;
                chkHtaWeight.Checked = false;
                chkStdAnnual.Checked = false;
                chkEnhancedWgt.Checked = false;

                // Both settings are comma-separated lists matched exactly after Split, with no
                // trimming. Widths and length are copied only when hdfFillableWidth is "Y". The
                // HTA boxes are unticked, so validateWithVCENo checks these copied values rather
                // than the HTA settings.
                if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(removalODSupplementDto.PermitCode) || ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(removalODSupplementDto.PermitCode))
                {
                    if (hdfFillableWidth.Value == "Y")
                    {

                        chkHtaWidth.Checked = false;
                        txtTwoLane.Text = odowLoadDimDto.LoadWidth.ToString();
                        txtMultiLane.Text = odowLoadDimDto.LoadWidth.ToString();

                        chkHtaLength.Checked = false;
                        txtMaxLoadLength.Text = odowLoadDimDto.LoadLength.ToString();
                    }
                }

                // Unlike make, model and serial, the unit number is cleared when the record has
                // none, and its flag is set to NO.
                if (StringUtil.isNotBlank(odowLoadDimDto.CarrriersIdentification))
                {
                    txtUnitNo.Text = odowLoadDimDto.CarrriersIdentification;
                    hdfIsUnitNbrFromVCENbr.Value = Constants.YES;
                }
                else
                {
                    txtUnitNo.Text = string.Empty;
                    hdfIsUnitNbrFromVCENbr.Value = Constants.NO;
                }

                // Axle rows saved with the record are split into boom-dolly and ordinary axles.
                // The BOOM_DOLLY rule is taken from the special-condition rule set, and the first
                // match supplies a CodeList. That list filters the OEQUPTYP code table. A row
                // whose EquipType is among the remaining codes counts as a boom-dolly axle.
                if (odowLoadDimDto.AxleUid > 0)
                {
                    List<PermitAxleWgtDtoVo> permitAxleWgtDtoVosOld = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(odowLoadDimDto.AxleUid);
                    List<XElement> RuleCollection = new List<XElement>();
                    SpecialConditionService specialConditionService = PermitServiceLayer.Service.odowServiceLocator.GetSpecialConditionService();
                    RuleCollection.AddRange(specialConditionService.GetRulsetCollection(SpecConditionConstants.XmlValidation.XmlCollectionElement.XmlValidation, SpecConditionConstants.XmlValidation.ExecutionType.Rule, 0, false));
                    RuleCollection = specialConditionService.GetRulsetCollectionByRefCode(RuleCollection, "BOOM_DOLLY", null).ToList();
                    XMLGenericBussinessRuleVO xMLGenericBussinessRuleVO = specialConditionService.XEelementToXMLGenericBussinessRuleVO(RuleCollection.FirstOrDefault(), sessionContext);
                    List<CodeTableDto> codeTableDto = GenServiceFactory.getCodeTableService().getAllCodeTable("OEQUPTYP").ToList();
                    codeTableDto = codeTableDto.Where(a => xMLGenericBussinessRuleVO.CodeList.Contains(a.TableCode)).ToList();
                    List<string> codeValues = null;
                    // Both language branches select TableCode, so the code list is the same
                    // whatever the user's language.
                    if (sessionContext.UserLanguagePref == "E")
                    {
                        codeValues = codeTableDto.Select(a => a.TableCode).ToList();
                    }
                    else
                    {
                        codeValues = codeTableDto.Select(a => a.TableCode).ToList();
                    }
                    // Worked example: with 6 stored axle rows, 2 of them boom-dolly types, the
                    // boom-dolly count becomes 2 and the axle count becomes 6 - 2 = 4.
                    List<PermitAxleWgtDtoVo> Filteredlist = permitAxleWgtDtoVosOld.Where(a => codeValues.Any(b => a.EquipType == b)).ToList();
                    // The boom-dolly count is written only when its box is editable.
                    if (!txtNoOfAxleOfBoomDolly.ReadOnly)
                    {
                        txtNoOfAxleOfBoomDolly.Text = Filteredlist.Count.ToString();
                        hdfIsNoOfAxleBoomDollyFromVCENbr.Value = "Y";
                    }
                    // The ordinary axle count is written only when positive, so a record whose
                    // axles are all boom-dolly types leaves txtNoOfAxle unchanged.
                    if (permitAxleWgtDtoVosOld.Count - Filteredlist.Count > 0)
                    {
                        txtNoOfAxle.Text = (permitAxleWgtDtoVosOld.Count - Filteredlist.Count).ToString();
                        hdfIsNoOfAxleFromVCENbr.Value = "Y";
                    }
                }

            }
            return;
        }
        protected void CustomValidator1_ServerValidate(object source, ServerValidateEventArgs args)
        {
        }

        /// <summary>
        /// The first block validates panel content, and the second, independent block runs
        /// dimension rules. Errors go to appErrors and warnings to appErrorsWarning.
        /// </summary>
        private void ValidateLoadDetails(AppErrors appErrors, AppErrors appErrorsWarning)
        {
            SessionContext sessionContext = ODOWSettings.SessionContext;
            if (StringUtil.equalsIgnoreCaseOr(LoadPanelType, new[] { "OPT-2", "OPT-3" }))
            {
                // OPT-2 and OPT-3 take their loads from the load-chart grid.
                ValidateLoadChart(appErrors);
            }
            else if (StringUtil.equalsIgnoreCaseOr(LoadPanelType, new[] { "OPT-1" }))
            {
                UCSingleDimensionDetailsEdit.validateDecimalFeilds(appErrors);
                McsPermitOdowLoadDimDto odowLoadDimDto = new McsPermitOdowLoadDimDto();
                // A fresh DTO is filled from the single-load control. When its LdDesc is "O",
                // make, model and serial must each be non-blank.
                UCSingleLoadDetailsEdit.FillProceedConfirm(odowLoadDimDto);
                if (odowLoadDimDto != null && odowLoadDimDto.LdDesc == "O")
                {
                    if (StringUtil.isBlank(odowLoadDimDto.Make))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblMake));
                    }
                    if (StringUtil.isBlank(odowLoadDimDto.ModelNbr))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblModelNO));
                    }
                    if (StringUtil.isBlank(odowLoadDimDto.SerialNo))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblSerialNo));
                    }
                }
                // Load types listed in SINGLE_OTHER_LOAD_TYPE need the free-text "other"
                // description.
                if (ODOWConstants.SINGLE_OTHER_LOAD_TYPE.Any(a => a == UCSingleLoadDetailsEdit.SLoadType) && UCSingleLoadDetailsEdit.SOther.Trim() == string.Empty)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblOtherDisplay));
                }
            }
            // For OPT-1, dimension values are copied into the DTO only when AppUtil.extractErrors
            // returns null for the errors gathered so far. The service's XML validation then runs
            // on that DTO either way, unfilled if earlier errors exist.
            if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-1"))
            {
                McsPermitOdowLoadDimDto odowLoadDimDto = new McsPermitOdowLoadDimDto();
                if (AppUtil.extractErrors(appErrors) == null)
                {
                    UCSingleDimensionDetailsEdit.FillProceedConfirm(odowLoadDimDto);
                }
                if (odowLoadDimDto != null)
                {
                    PermitServiceLayer.Service.odowServiceLocator.getODLoadDimensionService().ValidateXmlValidationForLoadDimensionPage(appErrors, appErrorsWarning, odowLoadDimDto);
                }
            }
            else if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(sessionContext.PermitCd) || ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(sessionContext.PermitCd))
            {
                // This branch runs only when the panel is not OPT-1 and the session permit code is
                // in either VCE application list. Make, model and serial in the VCE boxes are
                // required.
                if (txtMakeVCE.Text.Trim() == "")
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblMake));
                }
                if (txtModel.Text.Trim() == "")
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblModel));
                }
                if (txtSerialNoVCE.Text.Trim() == "")
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblSerialNo));
                }
                // Width and length are format-checked with precision and scale limits of 5,2 and
                // 6,2.
                appErrors.addAppErrors(GenUtil.Util.AppUtil.ValidateDecimal(txtWidth.Text.Trim(), lblWidth.Text, 5, 2));
                appErrors.addAppErrors(GenUtil.Util.AppUtil.ValidateDecimal(txtLength.Text.Trim(), lblLength.Text, 6, 2));



                // An existing annual permit number is optional, but when entered the supplement
                // service must confirm it, otherwise GEN4251 is added.
                if (txtExstAPmtNo.Text.Trim() != "" && !PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().checkExistingAnnualPermitNbr(txtExstAPmtNo.Text.Trim()))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4251", Resources.Text.lblExstAPmtNo));
                }
            }
        }
        public void ValidateProjectLoadChart(AppErrors appErrors)
        {

        }
        /// <summary>
        /// An empty grid adds GEN4061 and returns at once, so no special-weight or category checks
        /// run on it.
        /// </summary>
        private void ValidateLoadChart(AppErrors appErrors)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            List<PermitLoadChartValDtoVo> permitLoadChartValDtoVos = GetRowsFromLoadDetailsGrid(false);
            if (permitLoadChartValDtoVos.Count == 0)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4061"));
                return;
            }
            validateSpecialWeight(permitLoadChartValDtoVos, appErrors);
            ODPermitDto odPermitDto = PermitServiceLayer.Service.odowServiceLocator.getPermitService().getPermitDto(sessionContext.PermitAccountNo, sessionContext.getPermitCd(), (int)sessionContext.getPermitCcYy(), sessionContext.PermitSupSeqNo, sessionContext.PermitMm);
            CodeTableDto farmPlatesLivestockerCodeTableDto = GenServiceFactory.getCodeTableService().getCodeTableDesc("ALOADCAT", ODOWConstants.LoadCategoryCodes.FARM_PERMITS);
            // The farm-plated check applies only to OPT-2, when the permit's farm-plate flag is
            // YES and the farm-permits category exists in the ALOADCAT table.
            if (StringUtil.equalsIgnoreCaseOr(LoadPanelType, new[] { "OPT-2" }) && odPermitDto.FarmPltVehF.Trim().Equals(Constants.YES) && farmPlatesLivestockerCodeTableDto != null)
            {
                string farmPlatedLoadCate = string.Empty;
                // Grid rows hold the category's display text, so the comparison uses the
                // description in the user's language instead of the code.
                if (sessionContext.UserLanguagePref == "E")
                {
                    farmPlatedLoadCate = farmPlatesLivestockerCodeTableDto.TableE;
                }
                else
                {
                    farmPlatedLoadCate = farmPlatesLivestockerCodeTableDto.TableF;
                }
                // One GEN4298 error is added no matter how many rows differ. For example, 3 rows
                // with one non-farm category still give a single error.
                if (permitLoadChartValDtoVos.Where(a => a.LoadCategory != farmPlatedLoadCate).Count() > 0)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4298", farmPlatedLoadCate));
                }
            }
        }

        /// <summary>
        /// When any grid row has WeightSpcOnly set to YES, each enabled axle panel must supply at
        /// least one axle row, otherwise PERMITLD29 names that panel. The same AppErrors instance
        /// that was passed in is returned.
        /// </summary>
        public AppErrors validateSpecialWeight(List<PermitLoadChartValDtoVo> PermitLoadChartValDtoVos, AppErrors appErrors)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            //Special Weight Validation.
            string axleDesLabel = string.Empty;
            // Rows are mapped to true or false, then only the true entries are kept, so the list's
            // count is the number of special-weight-only rows.
            List<bool> specWtList = PermitLoadChartValDtoVos.Select(a=> { if (!a.WeightSpcOnly.Equals(Constants.YES)) return false; else return true; }).ToList();
            specWtList = specWtList.Where(a=>a.Equals(true)).ToList();
            if (pnlAxleDtlGroup.Enabled)
            {
                // The first panel's label depends on whether the second axle panel is visible.
                axleDesLabel = pnlAxleDtlGroup2.Visible ? Resources.Text.lblAxleDescription1 : Resources.Text.lblAxleDescription;

                List<PermitAxleWgtDtoVo> permitAxleWgtDtoVos = UCAxleDescriptionEdit.getPermitAxleWgtDtoVosConfirm(false);
                if (specWtList != null && specWtList.Count > 0 && permitAxleWgtDtoVos != null && permitAxleWgtDtoVos.Count == 0)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITLD29", new[] { axleDesLabel }));
                }
            }
            if (pnlAxleDtlGroup2.Enabled)
            {
                List<PermitAxleWgtDtoVo> permitAxleWgtDtoVos2 = UCAxleDescriptionEdit2.getPermitAxleWgtDtoVosConfirm(false);
                if (specWtList != null && specWtList.Count > 0 && permitAxleWgtDtoVos2 != null && permitAxleWgtDtoVos2.Count == 0)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITLD29", new[] { Resources.Text.lblAxleDescription2 }));
                }
            }
            return appErrors;
        }

        /// <summary>
        /// btnProceed_Click runs first because Page.IsValid reflects the validation it performs.
        /// Only on success is the custom validator cleared and the confirm handler run.
        /// </summary>
        protected void btnQuitSave_Click(object sender, EventArgs e)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            btnProceed_Click(sender, e);
            if (Page.IsValid)
            {
                CustomValidator1.ErrorMessage = string.Empty;
                CustomValidator1.IsValid = true;
                btnConProceed_Click(sender, e);
                // The GEN4092 message and the empty action are stored in the session before the
                // redirect to the encrypted main-menu page.
                sessionContext.IrpMessage = UtilSettings.ApplicationMessages("GEN4092").getMessage();
                sessionContext.CurrentAction = "";
                PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted("MainMenu"), false, false, true);

            }
        }
    }
}
