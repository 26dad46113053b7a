/*
 * Checks an entered VCE number against the supplement it belongs to and against the load category,
 * sub-category or load type selected on the page. validateVCeNbr looks up the supplement, checks
 * its account and evaluation-only flag, and runs category rules chosen by LoadPanelType. With no
 * errors so far, it sums the existing axle weights for the weight check, and its outcome lands in
 * IsValid. validateVCENbr applies the matching load-type rules for single-load entry and returns
 * its own AppErrors without touching IsValid. Both read code-table descriptions on every call and
 * test permit codes against comma-separated lists in ODOWSettings.
 */
using GenServiceLayer.service;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.ODOW;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitGenUtil.BusinessObjects.IRPMainline;
using PermitServiceLayer.Service;
using PermitUICOutbound.PubUtil;
using PermitWebApp.UserControl;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


namespace PermitWebApp.LoadDimension
{
    public partial class LoadDimensionDetails : McsPage
    {
        #region Methods and Functions
        /// <summary>
        /// Adds errors to the caller's appErrors and sets IsValid from the whole list at the end.
        /// Errors the caller added before this call therefore also affect the result.
        /// </summary>
        private void validateVCeNbr(AppErrors appErrors, string VCENbr)
        {
            List<PermitAxleWgtDtoVo> permitAxleWgtDetails = null;

            //Session values
            var userId = UtilSettings.SessionContext;

            // A null result means no supplement matches the VCE number; this is reported with
            // GEN4251 near the end of the method, and no other check runs.
            ODSupplementDto oDSupplementDto = odowServiceLocator.getODSupplementService().getSupplementDtoByVCENbr(VCENbr);

            if (oDSupplementDto != null)
            {
                // The account typed on the page is trimmed and compared without case to the
                // supplement's account number. If they differ, only GEN4130 is added, and no
                // permit or weight lookup happens.
                if (StringUtil.equalsIgnoreCase(txtAccNo.Text.Trim(), oDSupplementDto.AccountNbr.ToString()))
                {
                    // The permit is fetched with the supplement's account, permit code, year,
                    // supplement sequence and month. Its evaluation-only flag decides whether the
                    // category rules run or GEN4170 is added.
                    ODPermitDto dto = odowServiceLocator.getPermitService().getPermitDto(oDSupplementDto.AccountNbr, oDSupplementDto.PermitCode, oDSupplementDto.PermitYear, oDSupplementDto.SupplimentSeqNbr, oDSupplementDto.PermitMm);
                    if (!dto.EvaluationOnlyF.Equals(Constants.YES))
                    {
                        // The category rules are skipped when the VCE text box is blank. The
                        // IsValid and weight steps below still run.
                        if (txtVCENoAn.Text.Trim() != string.Empty)
                        {
                            // The hidden fields hold the selected category and sub-category as
                            // descriptions. They are compared against the code-table descriptions
                            // fetched below, not against codes.
                            string selectedLoadCategory = string.Empty;
                            selectedLoadCategory = hdfLoadCategoryVal.Value.Trim();

                            string selectedSubCategory = string.Empty;
                            selectedSubCategory = hdfSubCategoryVal.Value.Trim();

                            // Each description is fetched from the code table on every call. The
                            // comparisons below depend on the hidden-field text matching these
                            // descriptions, apart from case and surrounding spaces.
                            string mobileCrane = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("ALOADCAT", GenUtil.Util.OO.ODOWConstants.LoadCategoryCodes.MOBILE_CRANES);
                            string RoadBuildingMachine = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("ALOADCAT", GenUtil.Util.OO.ODOWConstants.LoadCategoryCodes.ROAD_BUILDING_MACHINES);
                            string AnnualSelfPropel = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("ALOADCAT", GenUtil.Util.OO.ODOWConstants.LoadCategoryCodes.ANNUAL_SELF_PROPELLED_VEHICLE);


                            // The sub-category descriptions are only used by the annual
                            // self-propelled checks, to limit which sub-categories fit each kind
                            // of VCE application.
                            string concretePump = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("ALOADSCT", GenUtil.Util.OO.ODOWConstants.LoadSubCategoryCodes.CONCRETE_PUMP);
                            string drillRig = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("ALOADSCT", GenUtil.Util.OO.ODOWConstants.LoadSubCategoryCodes.DRILL_RIG);
                            string loader = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("ALOADSCT", GenUtil.Util.OO.ODOWConstants.LoadSubCategoryCodes.LOADER);
                            string mobileCraneData = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("ALOADSCT", GenUtil.Util.OO.ODOWConstants.LoadSubCategoryCodes.MOBILE_CRANES);
                            string mobileCraneBoomDolly = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("ALOADSCT", GenUtil.Util.OO.ODOWConstants.LoadSubCategoryCodes.MOBILE_CRANES_BOOM_DOLLY);
                            string other = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("ALOADSCT", GenUtil.Util.OO.ODOWConstants.LoadSubCategoryCodes.OTHER);

                            // LoadPanelType picks the rule set. Any value other than the two
                            // tested here adds no category errors.
                            if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
                            {
                                // With no category selected, none of the category rules run.
                                if (selectedLoadCategory != string.Empty)
                                {
                                    // Permit-code lists are split on commas and matched exactly,
                                    // with case kept and no trimming. A setting of "A, B"
                                    // therefore matches "A" but not "B". The else-if means a
                                    // category can fail only one of these two checks.
                                    if (StringUtil.equalsIgnoreCase(selectedLoadCategory, mobileCrane) &&
                                                            !(ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(oDSupplementDto.PermitCode)))
                                    {
                                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4035", new string[]{
                                               selectedLoadCategory.ToString(), Resources.Text.lblLoadCategory, selectedLoadCategory, Resources.Text.lblVceNo }));
                                    }
                                    else if (StringUtil.equalsIgnoreCase(selectedLoadCategory, RoadBuildingMachine) &&
                                                            !(ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(oDSupplementDto.PermitCode)))
                                    {
                                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4035", new string[]{
                                                selectedLoadCategory.ToString(), Resources.Text.lblLoadCategory, selectedLoadCategory, Resources.Text.lblVceNo }));
                                    }

                                    // Applies only when the supplement's permit code is neither
                                    // the conventional nor the self-propelled VCE code. The permit
                                    // code then decides which sub-categories are allowed.
                                    if (StringUtil.equalsIgnoreCase(selectedLoadCategory, AnnualSelfPropel) &&
                                    !(StringUtil.equalsIgnoreCaseOr(oDSupplementDto.PermitCode, ODOWConstants.VCECodes.COVENTIONAL_VCE_APPLICATION, ODOWConstants.VCECodes.SELF_PROPELLED_VCE_APPLICATION))
                                   )
                                    {
                                        // A road building VCE needs a sub-category of concrete
                                        // pump, drill rig, loader or other. Any other
                                        // sub-category, or a blank one, adds GEN4337.
                                        if (ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(oDSupplementDto.PermitCode) &&
                                        !StringUtil.equalsIgnoreCaseOr(selectedSubCategory, concretePump, drillRig, loader, other)
                                       )
                                        {
                                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4337", new string[]{
                                               RoadBuildingMachine, Resources.Text.lblVceNo, Resources.Text.lblSubCategory, selectedSubCategory.ToString() }));
                                        }

                                        // A mobile crane VCE needs the mobile crane or boom dolly
                                        // sub-category. Both tests can fire if the permit code is
                                        // in both lists.
                                        if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(oDSupplementDto.PermitCode) &&
                                       !StringUtil.equalsIgnoreCaseOr(selectedSubCategory, mobileCraneData, mobileCraneBoomDolly)
                                      )
                                        {
                                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4337", new string[]{
                                               mobileCrane, Resources.Text.lblVceNo, Resources.Text.lblSubCategory, selectedSubCategory.ToString() }));
                                        }

                                    }

                                    // Covers the reverse case. A category outside the three
                                    // handled ones cannot use a VCE whose permit code is in either
                                    // the crane or the road building list.
                                    if (selectedLoadCategory.Trim().ToUpper() != mobileCrane.Trim().ToUpper() &&
                                        selectedLoadCategory.Trim().ToUpper() != RoadBuildingMachine.Trim().ToUpper() &&
                                        selectedLoadCategory.Trim().ToUpper() != AnnualSelfPropel.Trim().ToUpper()
                                       )
                                    {
                                        if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(oDSupplementDto.PermitCode) ||
                                            ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(oDSupplementDto.PermitCode)
                                            )
                                        {
                                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4034", new string[]{
                                            Resources.Text.lblVceNo, Resources.Text.lblLoadCategory }));
                                        }
                                    }


                                    // For a mobile crane VCE, two boom-scoped records may not be
                                    // combined. The entered VCE is checked first, then the first
                                    // VCE listed in the load details grid.
                                    if (selectedLoadCategory.Trim().ToUpper() == mobileCrane.Trim().ToUpper())
                                    {
                                        //if Scoped Boom Vce is already exist
                                        if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(oDSupplementDto.PermitCode))
                                        {
                                            PermitServiceLayer.Service.ODLoadDimensionService oDLoadDimensionService = odowServiceLocator.getODLoadDimensionService();
                                            // The boom-scoped check reads the load dimension
                                            // record linked to the supplement through LdUid. A
                                            // blank or null BoomScoped ends the check with no
                                            // error.
                                            var vceNoLoadDim = oDLoadDimensionService.fetchLoadDimensionRecord(oDSupplementDto.LdUid);
                                            //check if boom scoped has value
                                            if (vceNoLoadDim.BoomScoped != null && vceNoLoadDim.BoomScoped.Trim() != string.Empty)
                                            {
                                                // Only rows with a non-empty VceFileNbr are kept.
                                                // Just the first of them is looked up, so later grid
                                                // rows are not checked here.
                                                List<PermitLoadChartValDtoVo> loadDetailsList = GetRowsFromLoadDetailsGrid(true);
                                                loadDetailsList = loadDetailsList.Where(a => a.VceFileNbr != string.Empty).ToList();
                                                if (loadDetailsList.Count > 0)
                                                {
                                                    //check if vceNbr already have boom scope dimensions
                                                    var supplementdto = odowServiceLocator.getODSupplementService().getSupplementDtoByVCENbr(loadDetailsList[0].VceFileNbr);

                                                    // If that grid VCE's load dimension also has a
                                                    // BoomScoped value, GEN4163 is added.
                                                    vceNoLoadDim = oDLoadDimensionService.fetchLoadDimensionRecord(supplementdto.LdUid);
                                                    if (vceNoLoadDim.BoomScoped != null && vceNoLoadDim.BoomScoped.Trim() != string.Empty)
                                                    {
                                                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4163", new string[]{
                                                     Resources.Text.lblVceNo }));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-3"))
                            {
                                // In this rule set, the category selection is compared with the
                                // code-table description for LOADDESC code "O", not with the three
                                // load categories above.
                                string annualSelfPropelledVehicles = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("LOADDESC", "O");

                                if (selectedLoadCategory != string.Empty)
                                {
                                    // A match with that description needs a VCE whose permit code
                                    // is in the crane or road building list. The error text names
                                    // both allowed kinds, joined with " or ".
                                    if (selectedLoadCategory.Trim().ToUpper() == annualSelfPropelledVehicles.Trim().ToUpper() &&
                                                           !(ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(oDSupplementDto.PermitCode)) && !(ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(oDSupplementDto.PermitCode)))
                                    {
                                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4035", new string[]{
                                               selectedLoadCategory.ToString(), Resources.Text.lblLoadDescription, mobileCrane + " or " + RoadBuildingMachine, Resources.Text.lblVceNo }));
                                    }

                                    // The reverse case: any other description cannot use a crane
                                    // or road building VCE.
                                    if (selectedLoadCategory.Trim().ToUpper() != annualSelfPropelledVehicles.Trim().ToUpper())
                                    {
                                        if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(oDSupplementDto.PermitCode) ||
                                            ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(oDSupplementDto.PermitCode)
                                            )
                                        {
                                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4034", new string[]{
                                                Resources.Text.lblVceNo, Resources.Text.lblLoadDescription }));
                                        }
                                    }

                                    // Same two-step boom-scoped check as the other rule set. It
                                    // runs only when the permit code is in the mobile crane list.
                                    if (selectedLoadCategory.Trim().ToUpper() == annualSelfPropelledVehicles.Trim().ToUpper())
                                    {
                                        //if Scoped Boom Vce is already exist
                                        if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(oDSupplementDto.PermitCode))
                                        {
                                            PermitServiceLayer.Service.ODLoadDimensionService oDLoadDimensionService = odowServiceLocator.getODLoadDimensionService();
                                            var vceNoLoadDim = oDLoadDimensionService.fetchLoadDimensionRecord(oDSupplementDto.LdUid);
                                            //check if boom scoped has value
                                            if (vceNoLoadDim.BoomScoped != null && vceNoLoadDim.BoomScoped.Trim() != string.Empty)
                                            {
                                                List<PermitLoadChartValDtoVo> loadDetailsList = GetRowsFromLoadDetailsGrid(true);
                                                loadDetailsList = loadDetailsList.Where(a => a.VceFileNbr != string.Empty).ToList();
                                                if (loadDetailsList.Count > 0)
                                                {
                                                    //check if vceNbr already have boom scope dimensions
                                                    var supplementdto = odowServiceLocator.getODSupplementService().getSupplementDtoByVCENbr(loadDetailsList[0].VceFileNbr);

                                                    vceNoLoadDim = oDLoadDimensionService.fetchLoadDimensionRecord(supplementdto.LdUid);
                                                    if (vceNoLoadDim.BoomScoped != null && vceNoLoadDim.BoomScoped.Trim() != string.Empty)
                                                    {
                                                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4163", new string[] { Resources.Text.lblVceNo }));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // An evaluation-only permit skips all category rules and adds only
                        // GEN4170. The IsValid and weight steps below still run.
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4170"));
                    }

                    // Validity is computed here so the weight lookup runs only when the list has
                    // no errors yet.
                    IsValid = SetValidateMessage(appErrors);

                    if (IsValid)
                    {
                        // Existing axle weights are looked up for the VCE number, using the weight
                        // type picked in the radio list and the supplement already fetched.
                        permitAxleWgtDetails = odowServiceLocator.getMcsPermitAxleWgtService().getExistingWeightDetails(VCENbr, rbtnListVceWeightType.SelectedValue, oDSupplementDto, false);
                        if (permitAxleWgtDetails != null)
                        {
                            // Axles with -1 count as 0. For example, axles of 5000, -1 and 7000
                            // give a total of 12000.
                            int totalWeight = permitAxleWgtDetails.Select(a => a.ReqWgtPerAxle.Equals(-1) ? 0 : a.ReqWgtPerAxle).Sum();
                            // The total goes to the load dimension service's VCE weight check,
                            // together with the same appErrors and the gross weight flag from the
                            // dimension control.
                            odowServiceLocator.getODLoadDimensionService().validateWeightVCE(totalWeight, appErrors, string.Empty, UCSingleDimensionDetailsEdit.GrossWeightHtaF.Value);
                        }
                    }
                }


                else
                {
                    // Reached when the supplement's account differs from the one typed. The
                    // message names the VCE field and the typed account.
                    appErrors.addAppError(IrpSettings.ApplicationMessages(Constants.ApplicationMessageNbrs.GEN4130, new string[] { Resources.Text.lblVceNo.ToString(), txtAccNo.Text.Trim() }));
                }
            }
            else
            {
                // Reached only when no supplement exists for the VCE number.
                appErrors.addAppError(IrpSettings.ApplicationMessages(Constants.ApplicationMessageNbrs.GEN4251, new string[] { Resources.Text.lblVceNo.ToString() }));
            }

            // IsValid is set again so the final list, including anything added after the first
            // assignment, decides the result.
            IsValid = SetValidateMessage(appErrors);
        }

        /// <summary>
        /// Builds and returns a new AppErrors for single-load entry. It does not change IsValid, so
        /// acting on the result is left to the caller.
        /// </summary>
        public AppErrors validateVCENbr(ODSupplementDto oDSupplementDto)
        {
            AppErrors appErrors = new AppErrors();

            // Unlike the other method, this one compares code-table descriptions under the
            // SLOADTYP table, not category codes.
            string mobileCrane = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("SLOADTYP", GenUtil.Util.OO.ODOWConstants.LoadTypeCodes.MOBILE_CRANES_SINGLE);
            string RoadBuildingMachine = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("SLOADTYP", GenUtil.Util.OO.ODOWConstants.LoadTypeCodes.ROAD_BUILDING_MACHINES_SINGLE);
            // The control's selected load type code is turned into its description. An empty
            // description skips every check, so an empty list is returned.
            string selectedLoadTypeId = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("SLOADTYP", UCSingleLoadDetailsEdit.SLoadType);
            if (selectedLoadTypeId != string.Empty)
            {
                // A crane load type needs a permit code in the crane list, and a road building
                // load type needs one in the road building list. Because of the else-if, at most
                // one GEN4035 error is added here.
                if (selectedLoadTypeId.Trim().ToUpper() == mobileCrane.Trim().ToUpper() &&
                    !(ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(oDSupplementDto.PermitCode))
                   )
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4035", new string[]{
                                               selectedLoadTypeId.ToString(), Resources.Text.lblLoadType, selectedLoadTypeId, Resources.Text.lblVceNo }));
                }
                else if (selectedLoadTypeId.Trim().ToUpper() == RoadBuildingMachine.Trim().ToUpper() &&
                    !(ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(oDSupplementDto.PermitCode))
                   )
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4035", new string[]{
                                               selectedLoadTypeId.ToString(), Resources.Text.lblLoadType, selectedLoadTypeId, Resources.Text.lblVceNo }));
                }

                // A load type that is neither crane nor road building gets GEN4034 if the
                // supplement's permit code is in either list.
                if (selectedLoadTypeId.Trim().ToUpper() != mobileCrane.Trim().ToUpper() &&
                    selectedLoadTypeId.Trim().ToUpper() != RoadBuildingMachine.Trim().ToUpper()
                   )
                {
                    if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(oDSupplementDto.PermitCode) ||
                        ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(oDSupplementDto.PermitCode)
                        )
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4034", new string[]{
                                            Resources.Text.lblVceNo, Resources.Text.lblLoadType }));
                    }
                }

            }
            // An empty list means the load type and VCE are compatible.
            return appErrors;
        }
        #endregion


    }
}
