/*
 * Runs the renewal checks for a stored permit supplement and collects the results into three
 * AppErrors collections supplied by the caller: hard errors, overridable errors and warnings.
 * validateAllForRenewal loads the stored permit and its special-field values. It passes each group
 * of values through a newly loaded UCSpecialFieldView, which turns them into value objects and
 * rule parameters, and hands those to service-layer validators. For load-component categories it
 * then checks the axles and merges all three collections onto the page's CustomValidator and
 * OverrideAuthenticator through SetErrorAndOverrideMessage. It runs the load-dimension edits only
 * when that merge reports success. The page given to the constructor is the only shared state, and
 * it is used to load the user controls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitGenUtil.Util.CustomControls;
using PermitServiceLayer.Service;
using PermitUICOutbound.Service;
using PermitWebApp.UserControl;
using WebApp.UserControl;
using static GenUtil.Util.OO.ODOWConstants;
using Res = Resources;

namespace PermitWebApp.CommonUsage
{
    /// <summary>
    /// Holds no state except the page reference. Every special-field control that
    /// validateAllForRenewal builds is created through that page.
    /// </summary>
    public class GeneralImplementaion
    {
        /// <summary>
        /// The page is used only as the factory for LoadControl. It must be a live page that can
        /// resolve the "~/UserControl/UCSpecialFieldView.ascx" path, because each section below
        /// loads its own control instance from it.
        /// </summary>
        readonly McsPage page;
        /// <summary>
        /// Binds the helper to the page whose LoadControl builds the special-field controls used
        /// during validation.
        /// </summary>
        public GeneralImplementaion(McsPage currentpage)
        {
            this.page = currentpage;
        }
        /// <summary>
        /// The private parameterless constructor stops code outside the class from creating an
        /// instance without a page. Validation cannot run without page.LoadControl.
        /// </summary>
        private GeneralImplementaion()
        {
        }
        /**
  * <summary>
  * This method will validate the permit given on the Review renewal screen
  * </summary>
  * 
  * @param prevOdSupplementDto
  * @param appErrorswarningmsg
  * @param appErrors
  * @param overridableErrors
  * @param customValidator
  * @param overrideAuthenticator
  * @param hdfTotalReqWeight1
  * @param hdfTotalReqWeight2
  */
        internal AppErrors validateAllForRenewal(ODSupplementDto prevOdSupplementDto, AppErrors appErrors, AppErrors appErrorswarningmsg, AppErrors overridableErrors, String hdfTotalReqWeight1, String hdfTotalReqWeight2, CustomValidator customValidator, OverrideAuthenticator overrideAuthenticator)
        {
            // The session supplies the account number, permit sequence, category and permit code
            // that decide which checks run below. It is read once and reused for the whole call.
            SessionContext context = UtilSettings.SessionContext;
            // Reads stored special-field values. Each section below calls it with the supplement
            // keys plus a screen id and user-control id pair, and then configures its control with
            // the same pair.
            PermitSpecialFieldValueService permitSpecialFieldValueService = PermitServiceLayer.Service.odowServiceLocator.getPermitSpecialFieldValueService();

            // The client is looked up by the session account number. If no client is found, or its
            // NscExempCode is null, the exemption-code check below is skipped entirely.
            EntClientDto entClientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(context.PermitAccountNo);
            // Path of the one user-control type reused by every section. Each section loads its
            // own instance, so the ids and data of one section never carry into another.
            String userControlPath = "~/UserControl/UCSpecialFieldView.ascx";

            //APP WARNING						
            ODPermitDto odPermitDto = PermitServiceLayer.Service.odowServiceLocator.getPermitService().getPermitDto(prevOdSupplementDto.AccountNbr, prevOdSupplementDto.PermitCode, prevOdSupplementDto.PermitYear, prevOdSupplementDto.SupplimentSeqNbr, prevOdSupplementDto.PermitMm);
            //Validate Exmption Code
            if (entClientDto != null && entClientDto.NscExempCode != null && entClientDto.NscExempCode.ToUpper().Trim().Equals(Constants.YES.ToUpper()))
            {
                // Runs only when the client's NscExempCode, trimmed and upper-cased, equals
                // Constants.YES upper-cased. An ExemptionCode that is exactly an empty string adds
                // GEN1226. Any other value, including null, is sent to validateExamptionCode, and
                // a false result adds GEN4251. Both messages take the exemption-code label as
                // their argument.
                if (odPermitDto.ExemptionCode == String.Empty)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN1226", Res.Text.lblExemptionCode));
                }
                else if (!(PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().validateExamptionCode(odPermitDto.ExemptionCode)))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4251", Res.Text.lblExemptionCode));
                }

            }

            // A ContactUid of 0 adds GEN4223 against the contacts label. This check runs for every
            // category, whatever the client lookup returned.
            if (odPermitDto.ContactUid == 0)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Res.Text.lblContacts));
            }

            //App warnings and errors on General data
            List<McsPermitSpecialFieldValueDto> specialFieldValueListGeneral = permitSpecialFieldValueService
                                                        .getPermitSpecialFieldValueList(prevOdSupplementDto.AccountNbr,
                                                                                        prevOdSupplementDto.PermitCode,
                                                                                        prevOdSupplementDto.PermitYear,
                                                                                        prevOdSupplementDto.SupplimentSeqNbr,
                                                                                        prevOdSupplementDto.SuppNbr,
                                                                                        301,
                                                                                        401,prevOdSupplementDto.PermitMm);
            // The values were fetched with the pair 301/401, and the control is given the same
            // pair, so the two must change together. The steps run in a fixed order: ids, Edit
            // mode, permit code and sequence, BindUCUI, Data, DataBind, and only then are the
            // values read back. The control is not added to the page here; it only converts the
            // stored values for the validators.
            var ucSpecialFieldViewGeneral = (UCSpecialFieldView)page.LoadControl(userControlPath);
            ucSpecialFieldViewGeneral.ScreenId = 301;
            ucSpecialFieldViewGeneral.UserControlId = 401;
            ucSpecialFieldViewGeneral.ViewMode = UCViewMode.Edit;
            ucSpecialFieldViewGeneral.PermitCode = prevOdSupplementDto.PermitCode;
            ucSpecialFieldViewGeneral.PermitSequence = context.PermitSeqNbr;
            ucSpecialFieldViewGeneral.BindUCUI();
            ucSpecialFieldViewGeneral.Data = specialFieldValueListGeneral;
            ucSpecialFieldViewGeneral.DataBind();
            // Value objects built from the bound general control. The same variable is later
            // reassigned to the load-component values, after these general values have already
            // been validated.
            var permitSpecialFieldValueDtoVOsGeneral = ucSpecialFieldViewGeneral.GetPermitSpecialFieldValueDtoVOList();
            // Field-level checks on the general values. They receive only appErrors as their
            // output collection.
            PermitServiceLayer.Service.odowServiceLocator.getPermitSpecialFieldValueService().ValidatePermitSpecialFieldValueDtoVO(permitSpecialFieldValueDtoVOsGeneral, appErrors);
            // The general control's rule parameters go into a new list used only by the
            // general-page edits, so later sections do not add to it.
            var permitRuleParamVoList = new List<PermitRuleParamVo>();
            permitRuleParamVoList.AddRange(ucSpecialFieldViewGeneral.GetPermitRuleParamVoList());
            // The general-page edits receive all three collections, so this one call can add hard
            // errors, overridable errors and warnings. The bilingual and weekend-travel flags and
            // the effective date come from the stored permit, and the service permit name comes
            // from the supplement. The last argument is true.
            PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().validateEditsForGeneralPage(appErrors, appErrorswarningmsg, overridableErrors, context, permitRuleParamVoList, odPermitDto.BilingualF, odPermitDto.WeekendTravelF, prevOdSupplementDto.GenSvcPermitName, odPermitDto.PermitEffDT, true);
            //App warnings and errors on General SVC data			
            if (StringUtil.equalsIgnoreCase(context.PermitCategory, PermitCategory.SVC))
            {
                // Runs only when the session category equals PermitCategory.SVC, ignoring case. It
                // repeats the general pattern with the pair 306/412, which again must match
                // between the fetch and the control setup.
                List<McsPermitSpecialFieldValueDto> specialFieldValueServiceGeneral = permitSpecialFieldValueService.getPermitSpecialFieldValueList(prevOdSupplementDto.AccountNbr,
                                                                                            prevOdSupplementDto.PermitCode,
                                                                                            prevOdSupplementDto.PermitYear,
                                                                                            prevOdSupplementDto.SupplimentSeqNbr,
                                                                                            prevOdSupplementDto.SuppNbr,
                                                                                            306,
                                                                                            412,prevOdSupplementDto.PermitMm);
                var ucSpecialFieldViewSVCGeneral = (UCSpecialFieldView)page.LoadControl(userControlPath);
                ucSpecialFieldViewSVCGeneral.ScreenId = 306;
                ucSpecialFieldViewSVCGeneral.UserControlId = 412;
                ucSpecialFieldViewSVCGeneral.ViewMode = UCViewMode.Edit;
                ucSpecialFieldViewSVCGeneral.PermitCode = prevOdSupplementDto.PermitCode;
                ucSpecialFieldViewSVCGeneral.PermitSequence = context.PermitSeqNbr;
                ucSpecialFieldViewSVCGeneral.BindUCUI();
                ucSpecialFieldViewSVCGeneral.Data = specialFieldValueServiceGeneral;
                ucSpecialFieldViewSVCGeneral.DataBind();
                var permitSpecialFieldValueDtoVOsSVC = ucSpecialFieldViewSVCGeneral.GetPermitSpecialFieldValueDtoVOList();
                // The SVC values get their field-level checks first. The year-of-manufacture check
                // and the VIN check below reuse the same list.
                PermitServiceLayer.Service.odowServiceLocator.getPermitSpecialFieldValueService().ValidatePermitSpecialFieldValueDtoVO(permitSpecialFieldValueDtoVOsSVC, appErrors);

                //R3 Renewal SR Validation Start													
                if (ODOWSettings.ExtendedPermitingDumpSemiTrailersSVC.Split(',').Contains(context.PermitCd))
                {
                    // Receives appErrors as its output collection together with the SVC value
                    // objects.
                    PermitServiceLayer.Service.odowServiceLocator.getPermitSpecialFieldValueService().validateYearOfManufectureandMonth(appErrors, permitSpecialFieldValueDtoVOsSVC);
                }
                //R3 Renewal SR Validation End
                int modelYear = 0;

                // modelYear starts at 0 and changes only if validateVIN assigns it through ref.
                // The VIN check runs only when an edit rule for this permit sequence and code uses
                // the "VIN MODEL YEAR" parameter. Its results are added to overridableErrors. When
                // the check is skipped, validateEdits below receives 0.
                if(PermitServiceLayer.Service.odowServiceLocator.GetSpecialConditionService().isParameterUsedinEditRule("VIN MODEL YEAR", context.PermitSeqNbr, context.PermitCd))
                    overridableErrors.addAppErrors(PermitServiceLayer.Service.odowServiceLocator.GetSpecialConditionService().validateVIN(
                        permitSpecialFieldValueDtoVOsSVC.Cast<McsPermitSpecialFieldValueDto>().ToList(), ref modelYear));
				// The SVC rule parameters come only from the SVC control and are kept separate
				// from the general list built earlier.
				var rulePermitRuleParamVoList = new List<PermitRuleParamVo>();
				rulePermitRuleParamVoList.AddRange(ucSpecialFieldViewSVCGeneral.GetPermitRuleParamVoList());
				// The SVC edit rules receive all three collections, the model year from the VIN
				// step and the supplement. This call reads ODOWSettings.SessionContext rather than
				// the local context variable.
				PermitServiceLayer.Service.odowServiceLocator.getPermitSpecialFieldValueService().validateEdits(appErrors, overridableErrors, appErrorswarningmsg, ODOWSettings.SessionContext, modelYear, rulePermitRuleParamVoList, prevOdSupplementDto);
			}
            // Load-component checks run for the ANNUAL, PROJECT, SINGLE and VCE categories. They
            // run for CERTIFICATE only when PermitCd appears in the SingleTripBatchCertificates
            // comma list, using the same exact match after Split as the SVC setting above.
            if (StringUtil.equalsIgnoreCaseOr(context.PermitCategory
            , PermitCategory.ANNUAL, PermitCategory.PROJECT, PermitCategory.SINGLE
            , PermitCategory.VCE)
            || (StringUtil.equalsIgnoreCase(context.PermitCategory, PermitCategory.CERTIFICATE) && ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(context.PermitCd))
                )
            {
                //App warnings and errors on Load Component data								
                List<McsPermitSpecialFieldValueDto> specialFieldValueAnnualGeneral = permitSpecialFieldValueService
                                                        .getPermitSpecialFieldValueList(prevOdSupplementDto.AccountNbr,
                                                                                        prevOdSupplementDto.PermitCode,
                                                                                        prevOdSupplementDto.PermitYear,
                                                                                        prevOdSupplementDto.SupplimentSeqNbr,
                                                                                        prevOdSupplementDto.SuppNbr,
                                                                                        302,
                                                                                        405,prevOdSupplementDto.PermitMm);
                // Load-component values come from three controls on screen 302, with user controls
                // 405, 406 and 407. Their value objects are combined into one list and validated
                // together once all three are bound.
                var ucSpecialFieldViewAnnualGeneral = (UCSpecialFieldView)page.LoadControl(userControlPath);
                ucSpecialFieldViewAnnualGeneral.ScreenId = 302;
                ucSpecialFieldViewAnnualGeneral.UserControlId = 405;
                ucSpecialFieldViewAnnualGeneral.ViewMode = UCViewMode.Edit;
                ucSpecialFieldViewAnnualGeneral.PermitCode = prevOdSupplementDto.PermitCode;
                ucSpecialFieldViewAnnualGeneral.PermitSequence = context.PermitSeqNbr;
                ucSpecialFieldViewAnnualGeneral.BindUCUI();
                ucSpecialFieldViewAnnualGeneral.Data = specialFieldValueAnnualGeneral;
                ucSpecialFieldViewAnnualGeneral.DataBind();
                // Reassigns the general list variable to the 405 control's values. The general
                // values it held were already validated above, so nothing is lost.
                permitSpecialFieldValueDtoVOsGeneral = ucSpecialFieldViewAnnualGeneral.GetPermitSpecialFieldValueDtoVOList();
                // Definition property 153 for this permit code and sequence selects the axle path.
                // "OPT-2" or "OPT-3", ignoring case, walks the load-chart rows flagged
                // WeightSpcOnly. Any other value, including an empty one, uses the single axle
                // record of the load dimension.
                String vinValidationOption=PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, 153, context.PermitSeqNbr).PropertyValue;
                List<McsPermitSpecialFieldValueDto> specialFieldValueMobileHome = permitSpecialFieldValueService
                                                        .getPermitSpecialFieldValueList(prevOdSupplementDto.AccountNbr,
                                                                                        prevOdSupplementDto.PermitCode,
                                                                                        prevOdSupplementDto.PermitYear,
                                                                                        prevOdSupplementDto.SupplimentSeqNbr,
                                                                                        prevOdSupplementDto.SuppNbr,
                                                                                        302,
                                                                                        406,prevOdSupplementDto.PermitMm);
                var ucSpecialFieldViewMobileHome = (UCSpecialFieldView)page.LoadControl(userControlPath);
                ucSpecialFieldViewMobileHome.ScreenId = 302;
                ucSpecialFieldViewMobileHome.UserControlId = 406;
                ucSpecialFieldViewMobileHome.ViewMode = UCViewMode.Edit;
                ucSpecialFieldViewMobileHome.PermitCode = prevOdSupplementDto.PermitCode;
                ucSpecialFieldViewMobileHome.PermitSequence = context.PermitSeqNbr;
                ucSpecialFieldViewMobileHome.BindUCUI();
                ucSpecialFieldViewMobileHome.Data = specialFieldValueMobileHome;
                ucSpecialFieldViewMobileHome.DataBind();
                // Appends the 406 control's values to the list that started with the 405 values.
                permitSpecialFieldValueDtoVOsGeneral.AddRange(ucSpecialFieldViewMobileHome.GetPermitSpecialFieldValueDtoVOList());

                List<McsPermitSpecialFieldValueDto> specialFieldValueTrailerAxle = permitSpecialFieldValueService
                                                        .getPermitSpecialFieldValueList(prevOdSupplementDto.AccountNbr,
                                                                                        prevOdSupplementDto.PermitCode,
                                                                                        prevOdSupplementDto.PermitYear,
                                                                                        prevOdSupplementDto.SupplimentSeqNbr,
                                                                                        prevOdSupplementDto.SuppNbr,
                                                                                        302,
                                                                                        407,prevOdSupplementDto.PermitMm);

                var ucSpecialFieldViewTrailerAxle = (UCSpecialFieldView)page.LoadControl(userControlPath);
                ucSpecialFieldViewTrailerAxle.ScreenId = 302;
                ucSpecialFieldViewTrailerAxle.UserControlId = 407;
                ucSpecialFieldViewTrailerAxle.ViewMode = UCViewMode.Edit;
                ucSpecialFieldViewTrailerAxle.PermitCode = prevOdSupplementDto.PermitCode;
                ucSpecialFieldViewTrailerAxle.PermitSequence = context.PermitSeqNbr;
                ucSpecialFieldViewTrailerAxle.BindUCUI();
                ucSpecialFieldViewTrailerAxle.Data = specialFieldValueTrailerAxle;
                ucSpecialFieldViewTrailerAxle.DataBind();
                // Appends the 407 values. The combined list then gets one field-level validation
                // pass into appErrors.
                permitSpecialFieldValueDtoVOsGeneral.AddRange(ucSpecialFieldViewTrailerAxle.GetPermitSpecialFieldValueDtoVOList());
                PermitServiceLayer.Service.odowServiceLocator.getPermitSpecialFieldValueService().ValidatePermitSpecialFieldValueDtoVO(permitSpecialFieldValueDtoVOsGeneral, appErrors);

                // Fetches the load-dimension record for the supplement's LdUid. The chart lookup,
                // the axle lookups and the load-dimension edits below all need this record.
                McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = PermitServiceLayer.Service.odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(prevOdSupplementDto.LdUid);
                if (null == mcsPermitOdowLoadDimDto)
                {
                    // Without a record the method returns here. The axle checks and load-dimension
                    // edits are skipped, and SetErrorAndOverrideMessage is never called, so the
                    // validator and override controls are left as they were.
                    return appErrors;
                }
                // mcsPermitOdowLoadDimDto is known to be present here and is read for LoadChartUid.
                var mcsPermitLoadChartDto = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(
                                                                                    ODOWSettings.BaseJuris,
                                                                                    prevOdSupplementDto.PermitCode,
                                                                                    prevOdSupplementDto.PermitDefSeqNbr,
                                                                                    mcsPermitOdowLoadDimDto.LoadChartUid, context.UserLanguagePref);
                // Stays empty on the non-OPT path, so ValidateAxleDetails there receives an empty
                // description. The OPT paths replace it with a label for each axle index.
                String axleDescription = String.Empty;
                // The record's GrossWeightHtaF value is what this method passes as vceFileNbr to
                // both ValidateAxleDetails and validateEditsForLoadDimensionPage.
                String vceFileNbr = mcsPermitOdowLoadDimDto.GrossWeightHtaF;
                // The load type is taken from the first chart row. An empty chart gives an empty
                // string instead of an index error.
                var loadtype = mcsPermitLoadChartDto.Count > 0 ? mcsPermitLoadChartDto[0].LoadType : String.Empty;

                if (StringUtil.equalsIgnoreCaseOr(vinValidationOption, "OPT-2", "OPT-3"))
                {
	                // Only rows whose WeightSpcOnly is exactly "Y" (case-sensitive) take part. If
	                // no row is flagged, the loop below runs zero times, and this first pass
	                // checks no axle details at all on this path.
	                var mcsPermitLoadChartD = mcsPermitLoadChartDto.Where(a => a.WeightSpcOnly == "Y").ToList();
	                var axleUids = mcsPermitLoadChartD.Select(a => a.AxleUid).Distinct().ToList();
	                // Index 0 is checked as axle 1 with lblAxleDescription1, and every later index
	                // as axle 2 with lblAxleDescription2. For each index i, the axle weights come
	                // from axleUids[i], while the power-unit count and VCE file number come from
	                // the i-th filtered row. Example: filtered rows with AxleUid 10 and 20 give
	                // two passes, axleCount 1 for 10 and axleCount 2 for 20.
	                for (var i = 0; i < axleUids.Count; i++)
	                {
		                if (i == 0)
		                {
			                var mcsPermitAxleWgtDto = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitAxleWgtService()
				                .getMcsPermitAxleWgtDtos(axleUids[i]);
			                axleDescription = Res.Text.lblAxleDescription1 + " : ";
			                var nbrOfAxlePwrUnit = mcsPermitLoadChartD[i].NbrOfAxlePwrUnit;
			                var axleWgtCount = mcsPermitAxleWgtDto.Count;
			                var axleCount = 1;
			                var vceFileNbrTemp = mcsPermitLoadChartD[i].VceFileNbr;
			                var permitRuleParamVoList1 = new List<PermitRuleParamVo>();
			                // Rule parameters are rebuilt from all three load-component controls
			                // on each pass, so every ValidateAxleDetails call gets the full set.
			                permitRuleParamVoList1.AddRange(ucSpecialFieldViewAnnualGeneral.GetPermitRuleParamVoList());
			                permitRuleParamVoList1.AddRange(ucSpecialFieldViewMobileHome.GetPermitRuleParamVoList());
			                permitRuleParamVoList1.AddRange(ucSpecialFieldViewTrailerAxle.GetPermitRuleParamVoList());
			                // Passes the full chart, not only the filtered rows, together with
			                // this axle's weights and their count. The fourth argument is true in
			                // every ValidateAxleDetails call in this method.
			                PermitServiceLayer.Service.odowServiceLocator.getODLoadDimensionService()
				                .ValidateAxleDetails(appErrors, overridableErrors, appErrorswarningmsg, true, axleDescription, nbrOfAxlePwrUnit, axleCount, mcsPermitLoadChartDto, vceFileNbr,
					                vceFileNbrTemp, loadtype, permitRuleParamVoList1, axleWgtCount, mcsPermitAxleWgtDto, prevOdSupplementDto);
		                }
		                else
		                {
			                var mcsPermitAxleWgtDto = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitAxleWgtService()
				                .getMcsPermitAxleWgtDtos(axleUids[i]);
			                // Same call as for the first axle; only the label and axleCount 2
			                // differ.
			                axleDescription = Res.Text.lblAxleDescription2 + " : ";
			                var nbrOfAxlePwrUnit = mcsPermitLoadChartD[i].NbrOfAxlePwrUnit;
			                var axleWgtCount = mcsPermitAxleWgtDto.Count;
			                var axleCount = 2;
			                var vceFileNbrTemp = mcsPermitLoadChartD[i].VceFileNbr;
			                var permitRuleParamVoList1 = new List<PermitRuleParamVo>();
			                permitRuleParamVoList1.AddRange(ucSpecialFieldViewAnnualGeneral.GetPermitRuleParamVoList());
			                permitRuleParamVoList1.AddRange(ucSpecialFieldViewMobileHome.GetPermitRuleParamVoList());
			                permitRuleParamVoList1.AddRange(ucSpecialFieldViewTrailerAxle.GetPermitRuleParamVoList());
			                PermitServiceLayer.Service.odowServiceLocator.getODLoadDimensionService()
				                .ValidateAxleDetails(appErrors, overridableErrors, appErrorswarningmsg, true, axleDescription, nbrOfAxlePwrUnit, axleCount, mcsPermitLoadChartDto, vceFileNbr,
					                vceFileNbrTemp, loadtype, permitRuleParamVoList1, axleWgtCount, mcsPermitAxleWgtDto, prevOdSupplementDto);
		                }
	                }
                }
                else
                {
                    // Non-OPT path: the axle weights come from the load dimension's own AxleUid,
                    // and a single pass runs as axle 1.
                    var mcsPermitAxleWgtDto = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(mcsPermitOdowLoadDimDto.AxleUid);
                        //axle1 validations
                        var nbrOfAxlePwrUnit = mcsPermitLoadChartDto.Count > 0 ? mcsPermitLoadChartDto[0].NbrOfAxlePwrUnit : mcsPermitOdowLoadDimDto.NbrOfAxlePwrUnit;
                        var axleWgtCount = mcsPermitAxleWgtDto.Count;
                        var axleCount = 1;
                        // VceWeightType fills the argument slot that the OPT path fills with the
                        // row's VCE file number.
                        var vceWeightType = mcsPermitOdowLoadDimDto.VceWeightType;
                        var permitRuleParamVoList1 = new List<PermitRuleParamVo>();
                        permitRuleParamVoList1.AddRange(ucSpecialFieldViewAnnualGeneral.GetPermitRuleParamVoList());
                        permitRuleParamVoList1.AddRange(ucSpecialFieldViewMobileHome.GetPermitRuleParamVoList());
                        permitRuleParamVoList1.AddRange(ucSpecialFieldViewTrailerAxle.GetPermitRuleParamVoList());
                        PermitServiceLayer.Service.odowServiceLocator.getODLoadDimensionService().ValidateAxleDetails(
                                                                                                appErrors, overridableErrors, appErrorswarningmsg, true, axleDescription, nbrOfAxlePwrUnit,
                                                                                                axleCount, mcsPermitLoadChartDto, vceFileNbr, vceWeightType, loadtype, permitRuleParamVoList1, axleWgtCount, mcsPermitAxleWgtDto, prevOdSupplementDto
                                                                                                );
                }
                if (null != mcsPermitOdowLoadDimDto)
                {
                    // XML-based load-dimension checks add to appErrors and warnings only.
                    PermitServiceLayer.Service.odowServiceLocator.getODLoadDimensionService().ValidateXmlValidationForLoadDimensionPage(appErrors, appErrorswarningmsg, mcsPermitOdowLoadDimDto);
                }
                //App errors and warnings on Annual Renewal data
                if (SetErrorAndOverrideMessage(overridableErrors, appErrors, appErrorswarningmsg, customValidator, overrideAuthenticator))
                {
                    // Uses the same axle selection as the first pass, now driving
                    // validateEditsForLoadDimensionPage. That method also receives the two
                    // total-weight strings from the caller.
                    if (StringUtil.equalsIgnoreCaseOr(vinValidationOption, "OPT-2", "OPT-3"))
                    {
                        //App errors and warnings on Load Component data
                        var mcsPermitLoadChartD = mcsPermitLoadChartDto.Where(a => a.WeightSpcOnly == "Y").ToList();
                        var axleUids = mcsPermitLoadChartD.Select(a => a.AxleUid).Distinct().ToList();
                        // Unlike the first pass, an empty filtered list still runs one validation
                        // as axle 1 in the else branch.
                        if (axleUids.Count > 0)
                        {
                            for (var i = 0; i < axleUids.Count; i++)
                            {
                                if (i == 0)
                                {
                                    var mcsPermitAxleWgtDto = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitAxleWgtService()
                                        .getMcsPermitAxleWgtDtos(axleUids[i]);
                                    axleDescription = Res.Text.lblAxleDescription1 + " : ";
                                    var nbrOfAxlePwrUnit = mcsPermitLoadChartD[i].NbrOfAxlePwrUnit;
                                    var axleWgtCount = mcsPermitAxleWgtDto.Count;
                                    var axleCount = 1;
                                    var vceFileNbrTemp = mcsPermitLoadChartD[i].VceFileNbr;
                                    // Row 0 of the chart exists here, because axleUids is
                                    // non-empty only when filtered rows exist. A quantity of 3
                                    // becomes "3"; 0 or less becomes an empty string.
                                    var loadTypeQuantity = mcsPermitLoadChartDto[0].LoadTypeQuantity > 0 ? mcsPermitLoadChartDto[0].LoadTypeQuantity.ToString() : String.Empty;
                                    var permitRuleParamVoList1 = new List<PermitRuleParamVo>();
                                    permitRuleParamVoList1.AddRange(ucSpecialFieldViewAnnualGeneral.GetPermitRuleParamVoList());
                                    permitRuleParamVoList1.AddRange(ucSpecialFieldViewMobileHome.GetPermitRuleParamVoList());
                                    permitRuleParamVoList1.AddRange(ucSpecialFieldViewTrailerAxle.GetPermitRuleParamVoList());
                                    PermitServiceLayer.Service.odowServiceLocator.getODLoadDimensionService().validateEditsForLoadDimensionPage(appErrors, appErrorswarningmsg,
                                                                                                                                                    context, axleCount, overridableErrors, vceFileNbrTemp, vceFileNbr, mcsPermitOdowLoadDimDto, permitRuleParamVoList1,
                                                                                                                                                    mcsPermitAxleWgtDto, mcsPermitLoadChartDto, nbrOfAxlePwrUnit, loadTypeQuantity,
                                                                                                                                                    hdfTotalReqWeight1, hdfTotalReqWeight2, prevOdSupplementDto);
                                }
                                else
                                {
                                    var mcsPermitAxleWgtDto = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitAxleWgtService()
                                        .getMcsPermitAxleWgtDtos(axleUids[i]);
                                    // Same call as for the first axle; only the label and
                                    // axleCount 2 differ.
                                    axleDescription = Res.Text.lblAxleDescription2 + " : ";
                                    var nbrOfAxlePwrUnit = mcsPermitLoadChartD[i].NbrOfAxlePwrUnit;
                                    var axleWgtCount = mcsPermitAxleWgtDto.Count;
                                    var axleCount = 2;
                                    var vceFileNbrTemp = mcsPermitLoadChartD[i].VceFileNbr;
                                    var loadTypeQuantity = mcsPermitLoadChartDto[0].LoadTypeQuantity > 0 ? mcsPermitLoadChartDto[0].LoadTypeQuantity.ToString() : String.Empty;
                                    var permitRuleParamVoList1 = new List<PermitRuleParamVo>();
                                    permitRuleParamVoList1.AddRange(ucSpecialFieldViewAnnualGeneral.GetPermitRuleParamVoList());
                                    permitRuleParamVoList1.AddRange(ucSpecialFieldViewMobileHome.GetPermitRuleParamVoList());
                                    permitRuleParamVoList1.AddRange(ucSpecialFieldViewTrailerAxle.GetPermitRuleParamVoList());
                                    PermitServiceLayer.Service.odowServiceLocator.getODLoadDimensionService().validateEditsForLoadDimensionPage(appErrors, appErrorswarningmsg,
                                                                                                                                                    context, axleCount, overridableErrors, vceFileNbrTemp, vceFileNbr, mcsPermitOdowLoadDimDto, permitRuleParamVoList1,
                                                                                                                                                    mcsPermitAxleWgtDto, mcsPermitLoadChartDto, nbrOfAxlePwrUnit, loadTypeQuantity,
                                                                                                                                                    hdfTotalReqWeight1, hdfTotalReqWeight2, prevOdSupplementDto);
                                }
                            }
                        }
                        else
                        {
                            // No WeightSpcOnly rows: a single pass runs as axle 1 with an empty
                            // weight list, zero power-unit axles and an empty VCE file number.
                            var mcsPermitAxleWgtDto = new List<PermitAxleWgtDtoVo>();
                            axleDescription = Res.Text.lblAxleDescription1 + " : ";
                            var nbrOfAxlePwrUnit = 0;
                            var axleWgtCount = mcsPermitAxleWgtDto.Count;
                            var axleCount = 1;
                            var vceFileNbrTemp = String.Empty;
                            // The chart may be empty on this path, so Count is checked before row
                            // 0 is read.
                            var loadTypeQuantity = mcsPermitLoadChartDto.Count > 0 && mcsPermitLoadChartDto[0].LoadTypeQuantity > 0 ? mcsPermitLoadChartDto[0].LoadTypeQuantity.ToString() : String.Empty;
                            var permitRuleParamVoList1 = new List<PermitRuleParamVo>();
                            permitRuleParamVoList1.AddRange(ucSpecialFieldViewAnnualGeneral.GetPermitRuleParamVoList());
                            permitRuleParamVoList1.AddRange(ucSpecialFieldViewMobileHome.GetPermitRuleParamVoList());
                            permitRuleParamVoList1.AddRange(ucSpecialFieldViewTrailerAxle.GetPermitRuleParamVoList());
                            PermitServiceLayer.Service.odowServiceLocator.getODLoadDimensionService().validateEditsForLoadDimensionPage(appErrors, appErrorswarningmsg,
                                                                                                                                            context, axleCount, overridableErrors, vceFileNbrTemp, vceFileNbr, mcsPermitOdowLoadDimDto, permitRuleParamVoList1,
                                                                                                                                            mcsPermitAxleWgtDto, mcsPermitLoadChartDto, nbrOfAxlePwrUnit, loadTypeQuantity,
                                                                                                                                    hdfTotalReqWeight1, hdfTotalReqWeight2, prevOdSupplementDto);
                        }
                    }
                    else
                    {
                        // The non-OPT path mirrors the first pass: weights come from the load
                        // dimension's AxleUid, and the power-unit count comes from chart row 0 or
                        // the load dimension.
                        var mcsPermitAxleWgtDto = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitAxleWgtService()
                                                               .getMcsPermitAxleWgtDtos(mcsPermitOdowLoadDimDto.AxleUid);
                        var nbrOfAxlePwrUnit = mcsPermitLoadChartDto.Count > 0 ? mcsPermitLoadChartDto[0].NbrOfAxlePwrUnit : mcsPermitOdowLoadDimDto.NbrOfAxlePwrUnit;
                        var axleWgtCount = mcsPermitAxleWgtDto.Count;
                        var axleCount = 1;
                        var vceWeightType = mcsPermitOdowLoadDimDto.VceWeightType;
                        // Unlike the OPT branches, a quantity of 0 here becomes "0". Only an empty
                        // chart yields an empty string.
                        var loadTypeQuantity = mcsPermitLoadChartDto.Count > 0 ? mcsPermitLoadChartDto[0].LoadTypeQuantity.ToString() : String.Empty;
                        var permitRuleParamVoList1 = new List<PermitRuleParamVo>();
                        permitRuleParamVoList1.AddRange(ucSpecialFieldViewAnnualGeneral.GetPermitRuleParamVoList());
                        permitRuleParamVoList1.AddRange(ucSpecialFieldViewMobileHome.GetPermitRuleParamVoList());
                        permitRuleParamVoList1.AddRange(ucSpecialFieldViewTrailerAxle.GetPermitRuleParamVoList());
                        PermitServiceLayer.Service.odowServiceLocator.getODLoadDimensionService().validateEditsForLoadDimensionPage(appErrors, appErrorswarningmsg,
                                                                                                                                        context, axleCount, overridableErrors, vceWeightType, vceFileNbr, mcsPermitOdowLoadDimDto,
                                                                                                                                        permitRuleParamVoList1, mcsPermitAxleWgtDto, mcsPermitLoadChartDto, nbrOfAxlePwrUnit, loadTypeQuantity,
                                                                                                                                        hdfTotalReqWeight1, hdfTotalReqWeight2, prevOdSupplementDto);
                    }
                }
            }
            // Returns the same appErrors instance the caller passed in. Overridable errors and
            // warnings reach the caller through the caller's own collections.
            return appErrors;
        }
        /// <summary>
        /// Adds hard errors, overridable errors and warnings, in that order, to a new AppErrors, so
        /// SetValidateMessage can judge them as one set.
        /// </summary>
        private Boolean SetErrorAndOverrideMessage(AppErrors appErrorsOverridable, AppErrors appErrors, AppErrors appWarnings, CustomValidator customValidator, OverrideAuthenticator overrideAuthenticator)
        {
            AppErrors appAllErrors = new AppErrors();
            appAllErrors.addAppErrors(appErrors);
            appAllErrors.addAppErrors(appErrorsOverridable);
            appAllErrors.addAppErrors(appWarnings);
            return SetValidateMessage(appAllErrors, customValidator, overrideAuthenticator);
        }
        /// <summary>
        /// Puts the outcome on the page controls and returns whether processing may continue.
        /// Overridable errors without authentication show the authenticator and return false. Hard
        /// errors return false. Warnings only are shown on the validator, but the result is true.
        /// With no messages, the validator is left untouched and the result is true.
        /// </summary>
        private Boolean SetValidateMessage(AppErrors appErrors, CustomValidator customValidator, OverrideAuthenticator overrideAuthenticator)
        {
            Boolean isSucess = true;
            // Hidden at the start of every call, so it stays visible only when the overridable
            // branch below shows it again.
            overrideAuthenticator.Visible = false;
            // Overridable messages block until IsAuthenticated is true. In that case the message
            // text covers every message in the set, not only the overridable ones.
            if (null != AppUtil.extractOverridableErrors(appErrors) && !overrideAuthenticator.IsAuthenticated)
            {
                isSucess = false;
                overrideAuthenticator.Visible = true;
                customValidator.ErrorMessage = AppUtil.extractString(appErrors);
                customValidator.IsValid = false;
            }
            else
            {
                // Once overridable messages are absent or authenticated, they are removed, and
                // only the remaining messages decide the result.
                AppErrors otherErrors = AppUtil.extractMessagesExceptOverridable(appErrors);
                // Any hard error fails the check and its text replaces the validator message.
                if (null != AppUtil.extractErrors(otherErrors))
                {
                    isSucess = false;
                    customValidator.ErrorMessage = AppUtil.extractString(otherErrors);
                    customValidator.IsValid = false;
                }
                else if (null != AppUtil.extractMessages(otherErrors))
                {
                    customValidator.ErrorMessage = AppUtil.extractString(otherErrors);
                    customValidator.IsValid = false;
                }
            }
            return isSucess;
        }
    }
}
