/*
 * Validates one load's details and dimensions before the load is added to or updated on the
 * current permit, and records problems rather than throwing. The method resolves the selected
 * category, sub-category, load type and equipment type against code tables in the user's language.
 * It then checks required fields and compares the entry with the rows already in the load details
 * grid. Only when those checks leave `IsValid` true does it run configured XML business rules on
 * height, length, width and rear overhang. Those rules add blocking errors to `appErrors` and
 * warnings to `appErrorsWarning`. Checks for the annual "AN10" permit code and two further helper
 * validations follow, and `IsValid` is recomputed from all errors at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Security;
using System.Xml.Linq;
using AjaxControlToolkit;
using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitGenUtil.Dto.OO.Vo;
using PermitGenUtil.Util;
using PermitGenUtil.Util.Constants.OO;
using PermitServiceLayer.Service;
using PermitWebUtil;
using PermitWebUtil.HeaderPartial;
using PermitWebUtil.OO;
using PermitWebUtil.OO.Util;
using PermitWebApp.LoadDimension;
using PermitServiceLayer.Service.OO;

namespace PermitWebApp.LoadDimension
{
    public partial class LoadDimensionDetails : McsPage
    {
        /// <summary>
        /// `appErrors` gathers blocking messages and `appErrorsWarning` gathers rule warnings.
        /// `isUpdate` is only passed through to `GetRowsFromLoadDetailsGrid`. The result is
        /// reported through `IsValid` and the two collections. On the three early-return paths,
        /// `IsValid` is not assigned here, so callers must also look at `appErrors`.
        /// </summary>
        private void validateLoadDetails(AppErrors appErrors, AppErrors appErrorsWarning, bool isUpdate)
        {
            // The four selections are read from the `hdf...Val` controls' `Value`, not from
            // visible inputs. These strings drive every code-table lookup and every grid
            // comparison below.
            string loadCategory    = this.hdfLoadCategoryVal.Value;
            string subCategory     = this.hdfSubCategoryVal.Value;
            string loadType        = this.hdfLoadTypeVal.Value;
            string equipmentType   = this.hdfEquipTypeVal.Value;

            SessionContext permitSessionContext             = UtilSettings.SessionContext;
            // The permit record is fetched with the session's account, permit code, year,
            // supplement sequence and month. Of this record, the method uses only `FarmPltVehF`.
            ODPermitDto odPermitDto                         = odowServiceLocator.getPermitService().getPermitDto(permitSessionContext.PermitAccountNo, permitSessionContext.getPermitCd(), (int)permitSessionContext.getPermitCcYy(), permitSessionContext.PermitSupSeqNo, permitSessionContext.PermitMm);
            CodeTableService codeTableService               = GenServiceFactory.getCodeTableService();

            CodeTableDto subcat                = null;
            CodeTableDto equipType             = null;
            CodeTableDto loadTypePr            = null;
            CodeTableDto loadCategoryCd        = null;
            CodeTableDto loadTypeAn            = null;

            // English users get lookups through `getCodeTableCd`, and everyone else through
            // `getCodeTableByTableF`, over the same five tables. The load type is looked up in
            // both `PLOADTYP` and `ALOADTYP`. Any lookup may come back null, and each later use of
            // these DTOs guards against that.
            if (permitSessionContext.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
            {
                loadCategoryCd  = codeTableService.getCodeTableCd("ALOADCAT", loadCategory);
                subcat          = codeTableService.getCodeTableCd("ALOADSCT", subCategory);
                equipType       = codeTableService.getCodeTableCd("ALOADETP", equipmentType);
                loadTypePr      = codeTableService.getCodeTableCd("PLOADTYP", loadType);
                loadTypeAn      = codeTableService.getCodeTableCd("ALOADTYP", loadType);
            }
            else
            {
                loadCategoryCd  = codeTableService.getCodeTableByTableF("ALOADCAT", loadCategory);
                subcat          = codeTableService.getCodeTableByTableF("ALOADSCT", subCategory);
                equipType       = codeTableService.getCodeTableByTableF("ALOADETP", equipmentType);
                loadTypePr      = codeTableService.getCodeTableByTableF("PLOADTYP", loadType);
                loadTypeAn      = codeTableService.getCodeTableByTableF("ALOADTYP", loadType);
            }

            // PR 1.1.1.2
            if (StringUtil.equalsIgnoreCase(this.LoadPanelType, "OPT-2") && odPermitDto.FarmPltVehF.Trim().Equals(Constants.YES) &&
                loadCategoryCd != null &&
                loadCategoryCd.TableCode != ODOWConstants.LoadCategoryCodes.FARM_PERMITS)
            {
                // In OPT-2, when the permit's farm-plate flag is YES and the resolved category is
                // not `FARM_PERMITS`, `GEN4298` is raised. The message names the farm permits
                // category, using its description rather than its code.
                CodeTableDto loadCategoryDto = codeTableService.getCodeTableDesc("ALOADCAT", ODOWConstants.LoadCategoryCodes.FARM_PERMITS);
                string       catDesc         = string.Empty;

                // The category description shown in the message comes from `TableE` or `TableF`,
                // depending on the session language.
                if (permitSessionContext.UserLanguagePref == "E")
                {
                    catDesc = loadCategoryDto.TableE;
                }
                else
                {
                    catDesc = loadCategoryDto.TableF;
                }

                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4298", new string[] { catDesc }));
                // Returning here skips every later check, including the duplicate, dimension and
                // rule checks.
                return;
            }

            // A typed VCE number must equal the value held in `hdfVCENoFromFind`. For example,
            // typing "123" after `Find` stored "120" raises `GEN4285`, which names the VCE label
            // and the `Find` button.
            if (this.txtVCENoAn.Text.Trim().Length > Constants.ZERO)
            {
                if (!this.hdfVCENoFromFind.Value.Trim().Equals(this.txtVCENoAn.Text.Trim()))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4285", new string[] { Resources.Text.lblVceNo, Resources.Text.btnFind }));
                }
            }
            else
            {
                if (this.txtVCENoAn.Text.Trim().Length == Constants.ZERO)
                {
                    // With no VCE number, the six flags that mark make, model, axle counts, serial
                    // and unit number as coming from a VCE number are reset to NO.
                    this.hdfIsMakeFromVCENbr.Value                 = Constants.NO;
                    this.hdfIsModelNoFromVCENbr.Value              = Constants.NO;
                    this.hdfIsNoOfAxleBoomDollyFromVCENbr.Value    = Constants.NO;
                    this.hdfIsNoOfAxleFromVCENbr.Value             = Constants.NO;
                    this.hdfIsSerialFromVCENbr.Value               = Constants.NO;
                    this.hdfIsUnitNbrFromVCENbr.Value              = Constants.NO;
                }
            }
            // An empty category stops validation at once. The label in `GEN4089` is the category
            // label in OPT-2, and the load-description resource otherwise.
            if (loadCategory.Trim().Equals(string.Empty))
            {
                if (StringUtil.equalsIgnoreCase(this.LoadPanelType, "OPT-2"))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4089", new string[] { this.lblLoadCategory.Text }));
                    return;
                }
                else
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4089", new string[] { Resources.Text.lblLoadDescription }));
                    return;
                }
            }
            else
            {
                // Whenever a category is chosen, `txtOther` must be filled in. This error does not
                // stop the remaining checks.
                if (this.txtOther.Text.Trim().Equals(string.Empty))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { this.lblOther.Text }));
                }
            }

            // These are the loads already on the grid. The checks below compare the new entry
            // against them.
            List<PermitLoadChartValDtoVo> odPermitLoadResult = this.GetRowsFromLoadDetailsGrid(isUpdate);

            // PMTSENG-1259 Permit amendment only allows to add/ update for a single load.
            if (odPermitLoadResult.Count > 0)
            {
                // The comparison is with the first grid row's category, ignoring case. In OPT-2,
                // any mismatch is an error that names the existing category. On other panels, a
                // mismatch is reported only when one side is the "O" description. For example, an
                // existing Trailer row plus a new Cab entry passes, because neither side equals
                // Other.
                if (loadCategory.ToUpper() != odPermitLoadResult.FirstOrDefault().LoadCategory.ToUpper())
                {
                    if (StringUtil.equalsIgnoreCase(this.LoadPanelType, "OPT-2"))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4090", new string[] { this.lblLoadCategory.Text, odPermitLoadResult.FirstOrDefault().LoadCategory }));
                    }
                    else
                    {
                        // These are the descriptions of `LOADDESC` codes T, C and O. They are
                        // compared with category strings, not codes.
                        string TrailerOR = GenServiceFactory.getCodeTableService().getCodeTableDescNew("LOADDESC", "T");
                        string CabOR = GenServiceFactory.getCodeTableService().getCodeTableDescNew("LOADDESC", "C");
                        string Other = GenServiceFactory.getCodeTableService().getCodeTableDescNew("LOADDESC", "O");

                        if (odPermitLoadResult.FirstOrDefault().LoadCategory.ToUpper() == Other.ToUpper())
                        {
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4090", new string[] { Resources.Text.lblLoadDescription, Other }));
                        }
                        else if (loadCategory.ToUpper() == Other.ToUpper())
                        {
                            // When the new entry is Other but the grid is not, the message offers
                            // the T and C descriptions joined by the OR label.
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4090", new string[] { Resources.Text.lblLoadDescription, TrailerOR + " " + Resources.Text.lblOR + " " + CabOR }));
                        }
                    }
                }
            }
            else if (StringUtil.equalsIgnoreCase(this.LoadPanelType, "OPT-2")
                    && StringUtil.equalsIgnoreCase(permitSessionContext.getIrpFunction(), "CPR")
                    && this.ViewState["loadcat"] != null && this.ViewState["loadcat"].ToString() != loadCategory)
            {
                // When the grid is empty in OPT-2 under the CPR function, the category must still
                // equal the one saved in ViewState under "loadcat", if any.
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4090", new string[] { this.lblLoadCategory.Text, this.ViewState["loadcat"].ToString() }));
            }

            // For the enhanced general-loads single-trip subtype, any existing row raises
            // `GEN4340`, so this path allows only a single load.
            if (odPermitLoadResult.Count > 0 && StringUtil.equalsIgnoreCase(permitSessionContext.PermitCd, ODOWConstants.SingleTripSubtypes.SINGLE_TRIP_GENERAL_LOADS_ENHANCED))
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4340"));
            }

            // A duplicate needs all four fields to match after trimming and upper-casing. For
            // example, an existing row "A / B / C / D" and a new entry " a / b / c / d" count as a
            // match and raise `GEN4052`.
            if (odPermitLoadResult.Where(a => a.LoadCategory.Trim().ToUpper() == loadCategory.Trim().ToUpper() && a.LoadSubCategory.Trim().ToUpper() == subCategory.Trim().ToUpper() && a.ALoadType.Trim().ToUpper() == loadType.Trim().ToUpper() && a.EquipType.Trim().ToUpper() == equipmentType.Trim().ToUpper()).Count() > Constants.ZERO)
            {
                if (StringUtil.equalsIgnoreCase(this.LoadPanelType, "OPT-2"))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4052", new string[] { this.lblLoadCategory.Text + "," + this.lblLoadSubCategory.Text + "," + this.lblLoadType.Text + "," + this.lblEquipmentType.Text }));
                }
                else
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4052", new string[] { Resources.Text.lblLoadDescription + "," + Resources.Text.lblLoadType + "," + Resources.Text.lblEquipmentType }));
                }
            }


            // Every category except the miscellaneous one requires `hdfLoadId` to hold a value.
            // The error names the sub-category, load type and equipment type labels.
            if (loadCategory != OdowUtil.getResource(OdowUtil.ResourceKeys.LOAD_CATEGORY_CODE_MISCELLANEOUS) && this.hdfLoadId.Value.Trim().Equals(string.Empty))
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4049", new string[] { this.lblLoadSubCategory.Text, this.lblLoadType.Text, this.lblEquipmentType.Text }));
            }
            // Width is checked only when the HTA width box is unchecked. A filled two-lane value
            // goes to `AppUtil.ValidateDecimal`. In OPT-2, when two-lane is empty, the message
            // names the two-lane field if multi-lane is filled, and overall width otherwise.
            if (!chkHtaWidth.Checked)
            {
                if (!this.txtTwoLane.Text.Trim().Equals(string.Empty))
                {
                    appErrors.addAppErrors(AppUtil.ValidateDecimal(this.txtTwoLane.Text.Trim(), this.lblTwoLane.Text, 5, 2, 1));
                }
                else
                {
                    // ALCDL-530
                    if (StringUtil.equalsIgnoreCase(this.LoadPanelType, "OPT-2"))
                    {
                        if (this.txtMultiLane.Text.Trim() != string.Empty)
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4074", new string[] { Resources.Text.lblLoadDetails, Resources.Text.lblTwoLane }));
                        else
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4074", new string[] { Resources.Text.lblLoadDetails, Resources.Text.lblOverallWidth }));

                        
                    }
                    else
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4074", new string[] { Resources.Text.lblLoadDetails, Resources.Text.lblOverallWidth }));
                    }
                }
                // Multi-lane is mirrored from two-lane. On panels other than OPT-2, an empty
                // multi-lane value raises no error. Note that this emptiness test uses the
                // untrimmed text.
                if (!this.txtMultiLane.Text.Equals(string.Empty))
                {
                    appErrors.addAppErrors(AppUtil.ValidateDecimal(this.txtMultiLane.Text.Trim(), this.lblMultiLane.Text, 5, 2, 1));
                }
                else
                {
                    // ALCDL-530
                    if (StringUtil.equalsIgnoreCase(this.LoadPanelType, "OPT-2"))  
                    {
                        if (this.txtTwoLane.Text.Trim() != string.Empty)
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4074", new string[] { Resources.Text.lblLoadDetails, Resources.Text.lblMultiLane }));
                        else
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4074", new string[] { Resources.Text.lblLoadDetails, Resources.Text.lblOverallWidth }));

                       
                    }
                }
            }
            // PSD-109
            if (!chkHtaHeight.Checked)
            {
                // Height is required and decimal-validated unless the HTA height box is checked.
                if (!this.txtMaxHeight.Text.Trim().Equals(string.Empty))
                {
                    appErrors.addAppErrors(AppUtil.ValidateDecimal(this.txtMaxHeight.Text.Trim(), this.lblMaxHeight.Text, 5, 2, 1));
                }
                else
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4074", new string[] { Resources.Text.lblLoadDetails, Resources.Text.lblOverallHight }));
                }

                
            }


            if (!chkHtaLength.Checked)
            {
                // Length follows the same pattern, with the HTA length box as the exemption.
                if (!this.txtMaxLoadLength.Text.Equals(string.Empty))
                {
                    appErrors.addAppErrors(AppUtil.ValidateDecimal(this.txtMaxLoadLength.Text.Trim(), this.lblMaxLength.Text, 5, 2, 1));
                }
                else
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4074", new string[] { Resources.Text.lblLoadDetails, Resources.Text.lblOverLength }));
                }
            }

            // At least one of the four weight options must be ticked, or the overall-weight
            // message is added.
            if (!chkHtaWeight.Checked && !chkStdAnnual.Checked && !chkSpecialWts.Checked && !chkEnhancedWgt.Checked)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4074", new string[] { Resources.Text.lblLoadDetails, Resources.Text.lblOverallWeight }));
            }
            // Ticking HTA for all four dimensions is rejected, unless
            // `hdfIsAllDimensionsAreHTAReadOnly` holds something other than NO.
            if (chkHtaWidth.Checked && chkHtaLength.Checked && chkHtaHeight.Checked && chkHtaWeight.Checked)
            {
                if (this.hdfIsAllDimensionsAreHTAReadOnly.Value == Constants.NO)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4284", new string[] { Resources.Text.lblLoadDetails }));
                }
            }




            #region Recommededation by MN team ACCDL-333

            // An "other" annual sub-category, or an "other" annual load type, requires free text
            // in `txtLoadType`. A null `loadTypeAn` skips only the load-type half of the test.
            if (subcat != null)
            {
                if (ODOWConstants.ANNUAL_OTHER_LOAD_SUB_CAT.Any(a => a == subcat.TableCode) || (loadTypeAn != null && ODOWConstants.ANNUAL_OTHER_LOAD_TYPE.Any(a => a == loadTypeAn.TableCode)))
                {
                    if (this.txtLoadType.Text.Trim() == string.Empty)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblLoadType }));
                    }
                }
            }
            // An "other" equipment code requires free text. The text box used is
            // `txtOtherEquipmentType` in OPT-2 and `txtOtherEquipmentTypePr` elsewhere.
            if (equipType != null && ODOWConstants.ANNUAL_OTHER_LOAD_EQUIPMENTS.Any(a => a == equipType.TableCode))
            {

                if (StringUtil.equalsIgnoreCase(this.LoadPanelType, "OPT-2"))
                {
                    if (this.txtOtherEquipmentType.Text.Trim() == string.Empty)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblEquipmentType }));
                    }
                }
                else
                {
                    if (this.txtOtherEquipmentTypePr.Text.Trim() == string.Empty)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblEquipmentType }));
                    }
                }

            }
            // The "other" project load type requires `txtLoadTypePr` only when the panel is OPT-3.
            if (loadTypePr != null)
            {
                if (ODOWConstants.PROJECT_OTHER_LOAD_TYPE.Any(a => a == loadTypePr.TableCode))
                {
                    if (StringUtil.equalsIgnoreCase(this.LoadPanelType, "OPT-3") && this.txtLoadTypePr.Text.Trim() == string.Empty)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblLoadType }));
                    }
                }
            }
            // `IsValid` reflects only the errors gathered so far. If any exist, the rule-based
            // checks in the next block are skipped entirely.
            IsValid = this.SetValidateMessage(appErrors);
            #endregion
            if (IsValid)
            {
                List<PermitRuleParamVo> permitRuleParamVoList = new List<PermitRuleParamVo>();
                SpecialConditionService specialConditionService = odowServiceLocator.GetSpecialConditionService();
                int ModificationId = 0;
                int restrictionId = 0;
                // These pick the numeric rule-set ids that are passed to `GetRulsetCollection`.
                // Height uses `restrictionId` and rear overhang uses `ModificationId`. The
                // enhanced subtype gets 11 and other OPT-2 permits get 10.
                if (StringUtil.equalsIgnoreCase(this.LoadPanelType, "OPT-2"))
                {
                    ModificationId = StringUtil.equalsIgnoreCase(permitSessionContext.getPermitCd(), ODOWConstants.SingleTripSubtypes.SINGLE_TRIP_GENERAL_LOADS_ENHANCED) ? 11 : 10;
                    restrictionId = Constants.FORTY_INTEGER;
                }
                else
                {
                    ModificationId = Constants.THIRTY_SIX;
                    restrictionId = Constants.THIRTY_EIGHT_INTEGER;
                }
                // `isRuleValidated` and `permitRuleParamVoList` are shared by every rule call
                // below. The list only grows, so a later rule also receives earlier parameters.
                // For example, in OPT-3 with height and length filled, the length rule receives
                // both MaxHeight and OVERALL LENGTH.
                bool isRuleValidated = false;
                XMLEditBusinessRuleVO xmlEditBusinessRuleVO = new XMLEditBusinessRuleVO();

                //ACCDL-49 Height Validation


                if (!this.txtMaxHeight.Text.Trim().Equals(string.Empty) && this.hdfFillableHeight.Value == "Y")
                {
                    // The height rule runs only when the field has text and `hdfFillableHeight` is
                    // "Y". Only the first rule set returned is used. The text box is rewritten
                    // with the parsed decimal, so "03.50" becomes "3.50", and unparsable text
                    // becomes "0".
                    XElement xElement = specialConditionService.GetRulsetCollection(SpecConditionConstants.XmlValidation.XmlCollectionElement.CONFIG, SpecConditionConstants.XmlValidation.ExecutionType.Ring1, restrictionId, false).First();
                    xmlEditBusinessRuleVO = specialConditionService.XEelementToXMLEditBusinessRuleVO(xElement, permitSessionContext);
                    decimal maxHeight;
                    decimal.TryParse(this.txtMaxHeight.Text.Trim(), out maxHeight);
                    this.txtMaxHeight.Text = maxHeight.ToString();
                    permitRuleParamVoList.Add(new PermitRuleParamVo() { ParamName = "MaxHeight", ParamValue = maxHeight.ToString(), DataType = "DECIMAL" });
                    appErrors.addAppErrors(specialConditionService.ValidateXMLEditBusinessRuleVO(xmlEditBusinessRuleVO, permitRuleParamVoList, ref isRuleValidated));
                    // When the rule fires, an action list containing "HS" adds the rule message as
                    // a blocking error. Otherwise "WR" adds it as a non-blocking warning
                    // (`AppError` with false).
                    if (isRuleValidated == true)
                    {
                        if (xmlEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("HS"))
                        {
                            appErrors.addAppError(xmlEditBusinessRuleVO.XMLValCommonVOObj.Message);
                        }
                        else if (xmlEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("WR"))
                        {
                            AppError appError = new AppError(string.Format(xmlEditBusinessRuleVO.XMLValCommonVOObj.Message), false);
                            appErrorsWarning.addAppError(appError);
                        }
                    }
                }
                // Length and width rules run only for OPT-3. They use fixed rule-set ids: 39 for
                // length and 37 for both width fields.
                if (StringUtil.equalsIgnoreCase(this.LoadPanelType, "OPT-3"))
                {   
                    //ACCDL-49 Length Validation

                     
                    if (!this.txtMaxLoadLength.Text.Trim().Equals(string.Empty) && this.hdfFillableLength.Value == "Y")
                    {

                        // This runs when length has text and `hdfFillableLength` is "Y". The field
                        // is normalised the same way as height before it is passed as OVERALL
                        // LENGTH.
                        XElement xElement = specialConditionService.GetRulsetCollection(SpecConditionConstants.XmlValidation.XmlCollectionElement.CONFIG, SpecConditionConstants.XmlValidation.ExecutionType.Ring1, 39, false).First();
                        xmlEditBusinessRuleVO = specialConditionService.XEelementToXMLEditBusinessRuleVO(xElement, permitSessionContext);
                        decimal maxLength;
                        decimal.TryParse(this.txtMaxLoadLength.Text.Trim(), out maxLength);
                        this.txtMaxLoadLength.Text = maxLength.ToString();
                        permitRuleParamVoList.Add(new PermitRuleParamVo() { ParamName = "OVERALL LENGTH", ParamValue = maxLength.ToString(), DataType = "DECIMAL" });
                        appErrors.addAppErrors(specialConditionService.ValidateXMLEditBusinessRuleVO(xmlEditBusinessRuleVO, permitRuleParamVoList, ref isRuleValidated));



                        if (isRuleValidated == true)
                        {
                            if (xmlEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("HS"))
                            {
                                appErrors.addAppError(xmlEditBusinessRuleVO.XMLValCommonVOObj.Message);
                            }
                            else if (xmlEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("WR"))
                            {
                                AppError appError = new AppError(string.Format(xmlEditBusinessRuleVO.XMLValCommonVOObj.Message), false);
                                appErrorsWarning.addAppError(appError);
                            }
                        }
                    }
                    //ACCDL-49 Two lane width Validation


                    if (!this.txtTwoLane.Text.Trim().Equals(string.Empty) && this.hdfFillableWidth.Value == "Y")
                    {
                        // The two-lane width is passed as OVERALL WIDTH to rule set 37. Its "HS"
                        // and "WR" messages are formatted with the width label as argument {0}.
                        XElement xElement = specialConditionService.GetRulsetCollection(SpecConditionConstants.XmlValidation.XmlCollectionElement.CONFIG, SpecConditionConstants.XmlValidation.ExecutionType.Ring1, 37, false).First();
                        xmlEditBusinessRuleVO = specialConditionService.XEelementToXMLEditBusinessRuleVO(xElement, permitSessionContext);
                        decimal twoLaneWidth;
                        decimal.TryParse(this.txtTwoLane.Text.Trim(), out twoLaneWidth);
                        this.txtTwoLane.Text = twoLaneWidth.ToString();
                        permitRuleParamVoList.Add(new PermitRuleParamVo() { ParamName = "OVERALL WIDTH", ParamValue = twoLaneWidth.ToString(), DataType = "DECIMAL" });
                        appErrors.addAppErrors(specialConditionService.ValidateXMLEditBusinessRuleVO(xmlEditBusinessRuleVO, permitRuleParamVoList, ref isRuleValidated));



                        if (isRuleValidated == true)
                        {
                            if (xmlEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("HS"))
                            {
                                appErrors.addAppError(String.Format(xmlEditBusinessRuleVO.XMLValCommonVOObj.Message,Resources.Text.lblWidthM));
                            }
                            else if (xmlEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("WR"))
                            {
                                AppError appError = new AppError(String.Format(xmlEditBusinessRuleVO.XMLValCommonVOObj.Message,Resources.Text.lblWidthM), false);
                                appErrorsWarning.addAppError(appError);
                            }
                        }
                    }
                    if (!this.txtMultiLane.Text.Trim().Equals(string.Empty) && this.hdfFillableWidth.Value == "Y")
                    {
                        // Multi-lane reuses rule set 37 with the same parameter name. When both
                        // widths are filled, this call receives two OVERALL WIDTH entries. Its
                        // messages are formatted with the multi-lane label.
                        XElement xElement = specialConditionService.GetRulsetCollection(SpecConditionConstants.XmlValidation.XmlCollectionElement.CONFIG, SpecConditionConstants.XmlValidation.ExecutionType.Ring1, 37, false).First();
                        xmlEditBusinessRuleVO = specialConditionService.XEelementToXMLEditBusinessRuleVO(xElement, permitSessionContext);
                        decimal multiLaneWidth;
                        decimal.TryParse(this.txtMultiLane.Text.Trim(), out multiLaneWidth);
                        this.txtMultiLane.Text = multiLaneWidth.ToString();
                        permitRuleParamVoList.Add(new PermitRuleParamVo() { ParamName = "OVERALL WIDTH", ParamValue = multiLaneWidth.ToString(), DataType = "DECIMAL" });
                        appErrors.addAppErrors(specialConditionService.ValidateXMLEditBusinessRuleVO(xmlEditBusinessRuleVO, permitRuleParamVoList, ref isRuleValidated));


                        if (isRuleValidated == true)
                        {
                            if (xmlEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("HS"))
                            {
                                appErrors.addAppError(String.Format(xmlEditBusinessRuleVO.XMLValCommonVOObj.Message,Resources.Text.lblMultiLane));
                            }
                            else if (xmlEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("WR"))
                            {
                                AppError appError = new AppError(String.Format(xmlEditBusinessRuleVO.XMLValCommonVOObj.Message, Resources.Text.lblMultiLane), false);
                                appErrorsWarning.addAppError(appError);
                            }
                        }
                    }
                }

                
                
                //PRTM-9170
                if (!this.txtRearOverhang.Text.Trim().Equals(string.Empty) && !this.txtRearOverhang.ReadOnly)
                {
                    // Rear overhang is checked whenever the field has text and is not read-only,
                    // using the panel-dependent `ModificationId` rule set.
                    XElement xElement = specialConditionService.GetRulsetCollection(SpecConditionConstants.XmlValidation.XmlCollectionElement.CONFIG, SpecConditionConstants.XmlValidation.ExecutionType.Ring1, ModificationId, false).First();
                    xmlEditBusinessRuleVO = specialConditionService.XEelementToXMLEditBusinessRuleVO(xElement, permitSessionContext);
                    decimal rearOverhang;
                    decimal.TryParse(this.txtRearOverhang.Text.Trim(), out rearOverhang);
                    // A zero result clears the field instead of showing 0. For example, "0.00"
                    // becomes empty, while "1.20" stays "1.20". The parameter still carries the
                    // parsed value.
                    this.txtRearOverhang.Text = rearOverhang != decimal.Zero ? rearOverhang.ToString() : string.Empty;
                    permitRuleParamVoList.Add(new PermitRuleParamVo() { ParamName = "RearOverhang", ParamValue = rearOverhang.ToString(), DataType = "DECIMAL" });
                    appErrors.addAppErrors(specialConditionService.ValidateXMLEditBusinessRuleVO(xmlEditBusinessRuleVO, permitRuleParamVoList, ref isRuleValidated));
                    if (isRuleValidated == true)
                    {
                        if (xmlEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("HS"))
                        {
                            appErrors.addAppError(xmlEditBusinessRuleVO.XMLValCommonVOObj.Message);
                        }
                        else if (xmlEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("WR"))
                        {
                            AppError appError = new AppError(string.Format(xmlEditBusinessRuleVO.XMLValCommonVOObj.Message), false);
                            appErrorsWarning.addAppError(appError);
                        }
                    }
                }
            }

            #region Annual Conditions 
            // Annual Conditions ACCDL - 378

            if (StringUtil.equalsIgnoreCase(permitSessionContext.PermitCategory, ODOWConstants.PermitCategory.ANNUAL)
                && permitSessionContext.PermitCd.Trim().Equals("AN10"))
            {
                // The annual conditions apply only to annual-category permits with code AN10, and
                // only when a sub-category is selected.
                if (StringUtil.isNotEmpty(subCategory))
                {
                    // Choosing `rdoNo` is always an error here. Drill-rig and concrete-pump
                    // sub-categories additionally require `rdoYes` to be checked, and that message
                    // names the sub-category.
                    if (rdoNo.Checked)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4336"));
                    }
                    if (subcat != null && StringUtil.equalsIgnoreCaseOr(subcat.TableCode.ToUpper(), new[] { ODOWConstants.LoadSubCategoryCodes.DRILL_RIG, ODOWConstants.LoadSubCategoryCodes.CONCRETE_PUMP })
                        && !rdoYes.Checked)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4332", new string[] { subCategory, this.lblCommercialVehicleIndicator.Text}));
                    }

                    // The full `ALOADSCT` table is loaded so that sub-category codes can be turned
                    // into descriptions. The grid rows are then compared by description.
                    List<CodeTableDto> loadSubCategories = GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADSCT");
                    //PMTSENG-557
                    if (chkSpecialWts.Checked && StringUtil.isEmpty(this.txtVCENoAn.Text))
                    {
                        // Special weights require a VCE number. `StringUtil.isEmpty` is applied to
                        // the untrimmed text.
                        appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITLD29", new string[] { Resources.Text.lblVceNo }));
                    }
                    List<string> subcatList = new List<string>();
                    
                    // Only 1 axle Standard load for non Mobile equipment load sub category is allowed with 1 Axle Oversize load for non Mobile Crane load sub category 
                    // and Only 1 axle standard load Mobile Crane is allowed with 1 Axle Oversize load Mobile Crane load sub category.
                    if (odPermitLoadResult.Count >= 1)
                    {
                        // When loads already exist, this builds the descriptions of the non-mobile
                        // sub-categories, sorted by table code, in the user's language.
                        if (StringUtil.equalsIgnoreCase(permitSessionContext.UserLanguagePref, Constants.LanguagePreferences.ENGLISH))
                        {
                            subcatList = loadSubCategories.Where(t => ODOWConstants.ANNUAL_NON_MOBILE_LOAD_SUB_CAT.Any(c => c.ToUpper() == t.TableCode.ToUpper())).OrderBy(t => t.TableCode).Select(t => t.TableE).ToList();
                        }
                        else
                        {
                            subcatList = loadSubCategories.Where(t => ODOWConstants.ANNUAL_NON_MOBILE_LOAD_SUB_CAT.Any(c => c.ToUpper() == t.TableCode.ToUpper())).OrderBy(t => t.TableCode).Select(t => t.TableF).ToList();
                        }
                        // `GEN4333` is raised when a same-category grid row has a non-mobile
                        // sub-category and the new entry's code is also non-mobile. A null
                        // `subcat` never matches.
                        if (odPermitLoadResult.Any(a => a.LoadCategory.Trim().ToUpper() == loadCategory.Trim().ToUpper()
                            && subcatList.Any(t => t.ToUpper() == a.LoadSubCategory.Trim().ToUpper()))
                            && ODOWConstants.ANNUAL_NON_MOBILE_LOAD_SUB_CAT.Any(t => t.ToUpper() == subcat?.TableCode.ToUpper()))
                        {
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4333"));
                        }
                        else
                        {
                            // Otherwise the list is rebuilt from the mobile sub-categories.
                            // `GEN4331` is raised unless a same-category grid row is mobile and
                            // the new entry is mobile too. Tracing the four cases: mobile plus
                            // mobile passes, non-mobile plus non-mobile gives `GEN4333`, and
                            // either mixed pair gives `GEN4331`.
                            if (StringUtil.equalsIgnoreCase(permitSessionContext.UserLanguagePref, Constants.LanguagePreferences.ENGLISH))
                            {
                                subcatList = loadSubCategories.Where(t => ODOWConstants.ANNUAL_MOBILE_LOAD_SUB_CAT.Any(a => a.ToUpper() == t.TableCode.ToUpper())).OrderBy(t => t.TableCode).Select(t => t.TableE).ToList();
                            }
                            else
                            {
                                subcatList = loadSubCategories.Where(t => ODOWConstants.ANNUAL_MOBILE_LOAD_SUB_CAT.Any(a => a.ToUpper() == t.TableCode.ToUpper())).OrderBy(t => t.TableCode).Select(t => t.TableF).ToList();
                            }
                            if (!odPermitLoadResult.Any(a => StringUtil.equalsIgnoreCase(a.LoadCategory, loadCategory)
                            && subcatList.Any(t => StringUtil.equalsIgnoreCase(t, a.LoadSubCategory)))
                            || !ODOWConstants.ANNUAL_MOBILE_LOAD_SUB_CAT.Any(t => StringUtil.equalsIgnoreCase(t, subcat?.TableCode)))
                            {
                                // The message arguments are the second and first descriptions of
                                // the mobile list, in table-code order.
                                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4331", new string[] { subcatList[1], subcatList[0] }));
                            }
                        }

                        // Make, serial number and model number must together match, ignoring case,
                        // at least one existing row. Otherwise `GEN4334` is added.
                        if (!odPermitLoadResult.Any(a => StringUtil.equalsIgnoreCase(a.Make, this.txtMake.Text)
                            && StringUtil.equalsIgnoreCase(a.SerialNbr, this.txtSerialNo.Text)
                            && StringUtil.equalsIgnoreCase(a.ModelNbr, this.txtModelNo.Text)))
                        {
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4334"));
                        }
                    }

                }
            }

            #endregion

            // Two further helpers add their own errors. Then `IsValid` is recomputed over
            // everything collected, including the rule and annual errors. `appErrorsWarning` is
            // not part of this final decision.
            validateWithVCENo(appErrors);
            validateLoadDetailfields(appErrors);
            IsValid = this.SetValidateMessage(appErrors);
        }
    }
}
