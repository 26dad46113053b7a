/*
 * Decides whether a permit supplement must go to a work queue or can be approved at once, and
 * records why. doWorkFlow reads permit-definition properties, the account's review status and
 * rule-parameter validation results into the shared WorkflowParamVo. For each check it appends a
 * bilingual McsWorkQueueReasonsDto to the caller's reason list. For "CPR" supplements it loads the
 * previous supplement and permit and compares them: reasons whose outcome is unchanged are marked
 * approved through ApproveQueueReason, and changed elements are counted against a definition
 * threshold. The method then sets the permit's application status and returns whether queueing is
 * required.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.Routing;
using GenUtil.dto;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitGenUtil;
using PermitServiceLayer.Service;
using PermitUICOutbound.Service;

namespace WebApp.Billing
{
    public partial class Billing : McsPage
    {
        /// <summary>
        /// Returns true when the supplement must be queued, and false otherwise, including the
        /// early return for an active queue entry. It changes workflowParamVo, context.ApplNbr,
        /// odPermitDto.PermitAppStatus and AppStatusDate, and appends to mcsWorkQueueReasonsDtos.
        /// QueueHoldDays_F is only ever set to true here, never reset, so a true value passed in by
        /// the caller still counts in the status decision.
        /// </summary>
        private bool doWorkFlow(AppErrors Errors, SessionContext context, ODSupplementDto oDsupplementDto, ODPermitDto odPermitDto, WorkflowParamVo workflowParamVo, ref List<McsWorkQueueReasonsDto> mcsWorkQueueReasonsDtos, ref bool QueueHoldDays_F)
        {
            bool queueRequired = false;
            ODWorkQueueDto workQueueDto = null;
            // A QueueId of zero or less means there is no queue entry to look up, so workQueueDto
            // stays null and processing continues.
            if (oDsupplementDto.QueueId > 0)
            {
                workQueueDto = odowServiceLocator.getODWorkQueueService().getWorkQueueDto(oDsupplementDto.QueueId);
            }
            // An existing queue entry in status "A" ends the method with false before any reason
            // is added or any permit status is changed.
            if (workQueueDto != null && workQueueDto.Status == "A")
            {
                return false;
            }

            // Values in this list skip the forwarding rules. It is matched against SuppTypeInd for
            // the definition and validation block, and against CurrentAction for the load-chart
            // check, the auto-issuer head-office rule and the hold-days rule.
            string[] noForwardActions = new string[] { "HPT", "CPT", "RWC", "RPT", "BULK_HPT" };

            ODSupplementDto previousSupplement = null;
            ODPermitDto previousPermit = null;
            // Only "CPR" supplements load the previous supplement and permit; the later
            // comparisons guarded by the same SuppTypeInd test read these two variables.
            if (StringUtil.equalsIgnoreCase(oDsupplementDto.SuppTypeInd, "CPR"))
            {
                previousSupplement = odowServiceLocator.getODSupplementService().getPrevsupplement(oDsupplementDto.AccountNbr, oDsupplementDto.PermitCode, oDsupplementDto.PermitYear, oDsupplementDto.SupplimentSeqNbr, oDsupplementDto.PermitMm, oDsupplementDto.SuppNbr);
                // The previous permit is rebuilt from the history record of the previous
                // supplement, so comparisons see that supplement's saved values.
                ODPermitHistDto previousPermitHist = odowServiceLocator.getPermitService().getPermitHistDtoForEnq(previousSupplement.AccountNbr, previousSupplement.PermitCode, previousSupplement.PermitYear, previousSupplement.getSupplimentSeqNbr(), previousSupplement.PermitMm, (int)previousSupplement.SuppNbr);
                previousPermit = odowServiceLocator.getPermitService().convertToPermitDto(previousPermitHist);
            }

            // Filled by validateForword and validateForwardXML; their sizes later decide
            // ForwardToHOFlag and ForwardToIssuerFlag.
            AppErrors errorsForwardToHO = new AppErrors();
            AppErrors errorsForwardToIssuer = new AppErrors();
            // Passed by ref to validateForwardXML, which can set it; when true, the queue category
            // used for hold days becomes "SINGLE TRIP SUPERLOAD".
            bool superLoadAutoIssuance = false;

            CdPermitDefinitionService permitDefinitionService = odowServiceLocator.getCdPermitDefinitionService();
            // Five definition properties for the session's permit code and sequence are fetched up
            // front. Each is null-checked before its PropertyValue overwrites a workflowParamVo
            // flag, so a missing definition leaves that flag's earlier value in place.
            var autoIssuerDefinition = permitDefinitionService.getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd.Trim(), 120, context.PermitSeqNbr);
            var renewalDefinition = permitDefinitionService.getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd.Trim(), 123, context.PermitSeqNbr);
            var replacementDefinition = permitDefinitionService.getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd.Trim(), 140, context.PermitSeqNbr);
            var headOfficeDefinition = permitDefinitionService.getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd.Trim(), 121, context.PermitSeqNbr);
            var thunderBayDefinition = permitDefinitionService.getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd.Trim(), 122, context.PermitSeqNbr);

            // The account's ViolationF becomes SublectToReviewFlag; when no account is found, the
            // flag keeps whatever value the caller put in workflowParamVo.
            ODAccountDto account = odowServiceLocator.getAccountService().getODAccountDtoByAccountNbr(context.getCan());
            if (account != null)
            {
                workflowParamVo.SublectToReviewFlag = account.ViolationF;
            }

            // Every reason carries English and French text from the Resources.Text resource
            // manager for these two cultures. The English text also serves as the lookup key in
            // ApproveQueueReason.
            CultureInfo cultureFrench = new CultureInfo("fr-FR");
            CultureInfo cultureEnglish = new CultureInfo("en-US");

            // The review reason is always added, valued with SublectToReviewFlag as it stands
            // before the CPR adjustment below.
            mcsWorkQueueReasonsDtos.Add(CreateQueueReason("lblHQReviewRequired", workflowParamVo.SublectToReviewFlag, cultureEnglish, cultureFrench));
            // For a CPR with review flagged, if the previous permit's account has the same
            // ViolationF (case-insensitive), the reason is approved and the flag cleared. An
            // unchanged violation status therefore does not send the amendment to review again.
            if (StringUtil.equalsIgnoreCase(oDsupplementDto.SuppTypeInd, "CPR") && workflowParamVo.SublectToReviewFlag == Constants.YES)
            {
                ODAccountDto previousAccount = odowServiceLocator.getAccountService().getODAccountDtoByAccountNbrUid(previousPermit.AccountNbr, previousPermit.AccUID);
                if (StringUtil.equalsIgnoreCase(account.ViolationF, previousAccount.ViolationF))
                {
                    ApproveQueueReason(mcsWorkQueueReasonsDtos, Resources.Text.ResourceManager.GetString("lblHQReviewRequired", cultureEnglish));
                    workflowParamVo.SublectToReviewFlag = Constants.NO;
                }
            }

            // Renewal ("RWC") and replacement ("RPT") actions record whether auto-issuance is
            // switched off. The reason value is the inverse of the flag.
            if (context.CurrentAction.ToUpper().Equals("RWC"))
            {
                if (renewalDefinition != null)
                {
                    workflowParamVo.AlwaysAutoIssuerRenewalFlag = renewalDefinition.PropertyValue;
                }
                // Example: a renewal definition PropertyValue of "N" sets
                // AlwaysAutoIssuerRenewalFlag to "N" and adds this reason with value "Y"; further
                // down, the same "N" forces ForwardToHOFlag to "Y".
                mcsWorkQueueReasonsDtos.Add(CreateQueueReason("lblAutoIssuanceRenwl", workflowParamVo.AlwaysAutoIssuerRenewalFlag.Equals("N") ? "Y" : "N", cultureEnglish, cultureFrench));
            }

            if (context.CurrentAction.ToUpper().Equals("RPT"))
            {
                if (replacementDefinition != null)
                {
                    workflowParamVo.AlwaysAutoIssuerReplacementFlag = replacementDefinition.PropertyValue;
                }
                // Same inversion for replacement: a flag of "N" adds the reason as "Y" and later
                // forces head-office forwarding.
                mcsWorkQueueReasonsDtos.Add(CreateQueueReason("lblAutoIssuanceRepl", workflowParamVo.AlwaysAutoIssuerReplacementFlag.Equals("N") ? "Y" : "N", cultureEnglish, cultureFrench));
            }

            // Copies the application number into the shared session context ahead of the
            // rule-service calls that receive context.
            context.ApplNbr = oDsupplementDto.ApplicationNbr;

            // Supplement types outside noForwardActions get the full forwarding evaluation. For
            // types inside the list, both error collections stay empty, so both forward flags
            // start as "N".
            if (!StringUtil.equalsIgnoreCaseOr(oDsupplementDto.SuppTypeInd, noForwardActions))
            {
                if (autoIssuerDefinition != null)
                {
                    workflowParamVo.AlwaysAutoIssuerFlag = autoIssuerDefinition.PropertyValue;
                }
                if (headOfficeDefinition != null)
                {
                    workflowParamVo.AlwaysToHOFalg = headOfficeDefinition.PropertyValue;
                }
                if (thunderBayDefinition != null)
                {
                    workflowParamVo.AlwaysToThunderBayFalg = thunderBayDefinition.PropertyValue;
                }

                // Auto-issuance is inverted, as in the renewal case, while the head-office and
                // other forward reasons take their flag value as it is.
                mcsWorkQueueReasonsDtos.Add(CreateQueueReason("lblAutoIssuance", workflowParamVo.AlwaysAutoIssuerFlag.Equals("N") ? "Y" : "N", cultureEnglish, cultureFrench));
                mcsWorkQueueReasonsDtos.Add(CreateQueueReason("lblForwardToHeadOffice", workflowParamVo.AlwaysToHOFalg, cultureEnglish, cultureFrench));
                mcsWorkQueueReasonsDtos.Add(CreateQueueReason("lblForwToThunderBay", workflowParamVo.AlwaysToThunderBayFalg, cultureEnglish, cultureFrench));

                // For a CPR, each of the three flags is relaxed when the previous supplement's
                // definition already gave the same outcome, so the amendment is not queued for a
                // reason the earlier permit already had.
                if (StringUtil.equalsIgnoreCase(oDsupplementDto.SuppTypeInd, "CPR"))
                {
                    if (workflowParamVo.AlwaysAutoIssuerFlag == Constants.NO)
                    {
                        // Previous definitions are looked up with the previous supplement's permit
                        // code and definition sequence, not the session's.
                        var previousAutoIssuer = permitDefinitionService.getCdPermitDefinitionDto(ODOWSettings.BaseJuris, previousSupplement.PermitCode, 120, previousSupplement.PermitDefSeqNbr);
                        // A missing previous auto-issuer definition counts like Constants.NO,
                        // whereas the two checks below need a previous definition present with
                        // value Constants.YES.
                        if (previousAutoIssuer == null || previousAutoIssuer.PropertyValue == Constants.NO)
                        {
                            ApproveQueueReason(mcsWorkQueueReasonsDtos, Resources.Text.ResourceManager.GetString("lblAutoIssuance", cultureEnglish));
                            // Setting the flag to YES keeps it from matching the auto-issuer
                            // head-office rule further down.
                            workflowParamVo.AlwaysAutoIssuerFlag = Constants.YES;
                        }
                    }
                    if (workflowParamVo.AlwaysToHOFalg == Constants.YES)
                    {
                        var previousHeadOffice = permitDefinitionService.getCdPermitDefinitionDto(ODOWSettings.BaseJuris, previousSupplement.PermitCode, 121, previousSupplement.PermitDefSeqNbr);
                        if (previousHeadOffice != null && previousHeadOffice.PropertyValue == Constants.YES)
                        {
                            ApproveQueueReason(mcsWorkQueueReasonsDtos, Resources.Text.ResourceManager.GetString("lblForwardToHeadOffice", cultureEnglish));
                            workflowParamVo.AlwaysToHOFalg = Constants.NO;
                        }
                    }
                    if (workflowParamVo.AlwaysToThunderBayFalg == Constants.YES)
                    {
                        var previousThunderBay = permitDefinitionService.getCdPermitDefinitionDto(ODOWSettings.BaseJuris, previousSupplement.PermitCode, 122, previousSupplement.PermitDefSeqNbr);
                        if (previousThunderBay != null && previousThunderBay.PropertyValue == Constants.YES)
                        {
                            ApproveQueueReason(mcsWorkQueueReasonsDtos, Resources.Text.ResourceManager.GetString("lblForwToThunderBay", cultureEnglish));
                            workflowParamVo.AlwaysToThunderBayFalg = Constants.NO;
                        }
                    }
                }

                // Rule parameters come from the special-condition service and are then overlaid
                // with values from the page's permit data. The previous supplement gets the same
                // treatment so the validators can compare the two.
                List<PermitRuleParamVo> ruleParams = odowServiceLocator.GetSpecialConditionService().getStaticParameters(context, oDsupplementDto);
                setParamerFromPageData(ruleParams, odPermitDto);
                List<PermitRuleParamVo> previousRuleParams = null;
                if (StringUtil.equalsIgnoreCase(oDsupplementDto.SuppTypeInd, "CPR"))
                {
                    previousRuleParams = odowServiceLocator.GetSpecialConditionService().getStaticParameters(context, previousSupplement);
                    setParamerFromPageData(previousRuleParams, previousPermit);
                }
                // Both validators write into Errors and the two forward collections and receive
                // the reason list. The previous rule parameters, supplement and permit are null
                // unless the supplement is a CPR.
                validateForword(Errors, errorsForwardToHO, errorsForwardToIssuer, context, oDsupplementDto, ruleParams, mcsWorkQueueReasonsDtos, previousRuleParams, previousSupplement);
                odowServiceLocator.GetSpecialConditionService().validateForwardXML(Errors, errorsForwardToHO, errorsForwardToIssuer, context, ruleParams, oDsupplementDto, ref superLoadAutoIssuance, mcsWorkQueueReasonsDtos, false, previousRuleParams, previousSupplement, previousPermit);
            }

            // Any entry in a forward collection sets its flag to "Y". Later steps in this method
            // only raise ForwardToHOFlag to "Y", while ForwardToIssuerFlag can be reset to "N" by
            // the CPR hold-days match.
            workflowParamVo.apperrorsForwardToHO = errorsForwardToHO;
            workflowParamVo.appErrorsForwardToIssuer = errorsForwardToIssuer;
            workflowParamVo.ForwardToHOFlag = errorsForwardToHO.size() > 0 ? "Y" : "N";
            workflowParamVo.ForwardToIssuerFlag = errorsForwardToIssuer.size() > 0 ? "Y" : "N";
            if (superLoadAutoIssuance)
            {
                workflowParamVo.SuperLoadAutoIssuance = "Y";
            }

            // The load-chart service receives the param object and the reason list, but only for
            // actions outside noForwardActions.
            if (!StringUtil.equalsIgnoreCaseOr(context.CurrentAction.ToUpper(), noForwardActions))
            {
                odowServiceLocator.getMcsPermitLoadChartService().CheckLoadFordwordToIssuer(context, oDsupplementDto, workflowParamVo, mcsWorkQueueReasonsDtos);
            }

            // A review still flagged after the CPR check forces head-office forwarding.
            if (workflowParamVo.SublectToReviewFlag == "Y")
            {
                workflowParamVo.ForwardToHOFlag = "Y";
            }

            // An amendment action from a user who is not internal always forwards to head office
            // and records the reason with value "Y".
            if (context.CurrentAction.ToUpper() == "CPR" && !context.IsInternal)
            {
                workflowParamVo.ForwardToHOFlag = "Y";
                mcsWorkQueueReasonsDtos.Add(CreateQueueReason("lblAmendExternal", "Y", cultureEnglish, cultureFrench));
            }

            // With auto-issuance off for a forwardable action, head office must handle the
            // supplement. A CPR flag switched to YES above does not match this test.
            if (!StringUtil.equalsIgnoreCaseOr(context.CurrentAction.ToUpper(), noForwardActions) && workflowParamVo.AlwaysAutoIssuerFlag == "N")
            {
                workflowParamVo.ForwardToHOFlag = "Y";
            }

            // The category chooses the default assignment whose hold days apply; superload
            // auto-issuance overrides the session category.
            string queueCategory = context.PermitCategory;
            if (workflowParamVo.SuperLoadAutoIssuance == "Y")
            {
                queueCategory = "SINGLE TRIP SUPERLOAD";
            }

            if (!StringUtil.equalsIgnoreCaseOr(context.CurrentAction.ToUpper(), noForwardActions))
            {
                // A new edit matrix is created on each call only to read the default assignment
                // for the category.
                var assignment = new PermitWorkFlowEditMatrix().getDefaultAssignmentForQueue(queueCategory);
                // Zero or negative hold days disable the hold rule.
                int queueHoldDays = Convert.ToInt32(assignment.QueueHoldDays);
                // TimeSpan.Days truncates, so an effective date 4 days and 20 hours away counts as
                // 4: with queueHoldDays of 5 there is no hold, and with 4 the hold applies.
                TimeSpan timeUntilEffective = odPermitDto.PermitEffDT.Subtract(DateTime.Now);
                if (queueHoldDays > 0 && timeUntilEffective.Days >= queueHoldDays)
                {
                    QueueHoldDays_F = true;
                    // The formatted English text is kept in a variable because ApproveQueueReason
                    // must find the reason by exactly this string.
                    string holdReasonEnglish = string.Format(Resources.Text.ResourceManager.GetString("QueueHoldDays", cultureEnglish), queueHoldDays);
                    mcsWorkQueueReasonsDtos.Add(new McsWorkQueueReasonsDto
                    {
                        ReasonEnText = holdReasonEnglish,
                        ReasonFrText = string.Format(Resources.Text.ResourceManager.GetString("QueueHoldDays", cultureFrench), queueHoldDays),
                        ReasonValue = Constants.YES
                    });
                    // A hold also forwards to the issuer, unless a CPR keeps the previous
                    // effective date; then the hold reason is approved and the issuer flag
                    // cleared. QueueHoldDays_F stays true either way, so the status still becomes
                    // "HL".
                    workflowParamVo.ForwardToIssuerFlag = "Y";
                    if (StringUtil.equalsIgnoreCase(oDsupplementDto.SuppTypeInd, "CPR") && odPermitDto.PermitEffDT == previousPermit.PermitEffDT)
                    {
                        ApproveQueueReason(mcsWorkQueueReasonsDtos, holdReasonEnglish);
                        workflowParamVo.ForwardToIssuerFlag = "N";
                    }
                }
            }

            McsPermitRouteDto currentRoute = null;
            // Weight restrictions are checked only for single-trip and project categories, or for
            // permit codes in SingleTripBatchCertificates. The route fetched here is reused by the
            // CPR route comparison.
            if (StringUtil.equalsIgnoreCaseOr(context.PermitCategory, new string[] { ODOWConstants.PermitCategory.SINGLE, ODOWConstants.PermitCategory.PROJECT }) || ODOWSettings.SingleTripBatchCertificates.Contains(context.PermitCd))
            {
                List<PermanantRestrictionDto> weightRestrictions = new List<PermanantRestrictionDto>();
                currentRoute = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(oDsupplementDto.RouteUid);
                if (currentRoute != null)
                {
                    // A blank route direction skips the restriction lookup and leaves the list
                    // empty, so the reason is recorded as NO.
                    if (currentRoute.RouteDirection.Trim() != string.Empty)
                    {
                        weightRestrictions = PermitUICFactory.getRouteService().getPermanantRestrictionDtoForRestrictionType(oDsupplementDto.RouteUid, "WEIGHT");
                    }
                    if (weightRestrictions.Count > 0)
                    {
                        mcsWorkQueueReasonsDtos.Add(CreateQueueReason("lblWeightRestriction", Constants.YES, cultureEnglish, cultureFrench));
                        // For a CPR whose previous route exists, an equal number of weight
                        // restrictions approves the reason; only the counts are compared, not the
                        // restrictions themselves.
                        if (StringUtil.equalsIgnoreCase(oDsupplementDto.SuppTypeInd, "CPR")
                            && odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(previousSupplement.RouteUid) != null
                            && currentRoute.RouteDirection.Trim() != string.Empty)
                        {
                            List<PermanantRestrictionDto> previousWeightRestrictions = PermitUICFactory.getRouteService().getPermanantRestrictionDtoForRestrictionType(previousSupplement.RouteUid, "WEIGHT");
                            if (weightRestrictions.Count == previousWeightRestrictions.Count)
                            {
                                ApproveQueueReason(mcsWorkQueueReasonsDtos, Resources.Text.ResourceManager.GetString("lblWeightRestriction", cultureEnglish));
                            }
                        }
                    }
                    else
                    {
                        mcsWorkQueueReasonsDtos.Add(CreateQueueReason("lblWeightRestriction", Constants.NO, cultureEnglish, cultureFrench));
                    }
                }
            }

            // Replacement and renewal forward to head office when their auto-issuance flag is "N".
            // The flag comes from the definition, or else from the caller's initial value.
            if (context.CurrentAction.ToUpper().Equals("RPT"))
            {
                if (workflowParamVo.AlwaysAutoIssuerReplacementFlag == "N")
                {
                    workflowParamVo.ForwardToHOFlag = "Y";
                }
            }
            else if (context.CurrentAction.ToUpper().Equals("RWC") && workflowParamVo.AlwaysAutoIssuerRenewalFlag == "N")
            {
                workflowParamVo.ForwardToHOFlag = "Y";
            }

            // Stays false for supplements that are not CPR, so NoOfElementsExceeded is NO unless
            // an amendment changes enough elements.
            bool noOfElementsExceeded = false;
            if (StringUtil.equalsIgnoreCase(oDsupplementDto.SuppTypeInd, "CPR"))
            {
                // Change reasons are collected separately so that the YES count covers only them
                // before they join the main list.
                List<McsWorkQueueReasonsDto> changeReasons = new List<McsWorkQueueReasonsDto>();

                // A difference in any of the three effective dates or three expiry dates counts as
                // one date change.
                bool datesChanged = odPermitDto.PermitEffDT != previousPermit.PermitEffDT
                    || odPermitDto.PermitEffDt2 != previousPermit.PermitEffDt2
                    || odPermitDto.PermitEffDt3 != previousPermit.PermitEffDt3
                    || odPermitDto.PermitExpDT != previousPermit.PermitExpDT
                    || odPermitDto.PermitExpDt2 != previousPermit.PermitExpDt2
                    || odPermitDto.PermitExpDt3 != previousPermit.PermitExpDt3;
                changeReasons.Add(CreateChangeReason("lblStartDtEndDtQueueReason", datesChanged, cultureEnglish, cultureFrench));

                if (StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.SINGLE))
                {
                    // Weekend-travel change is only tracked for the single-trip category.
                    changeReasons.Add(CreateChangeReason("lblWeekendTravelFQueueReason", odPermitDto.WeekendTravelF != previousPermit.WeekendTravelF, cultureEnglish, cultureFrench));
                }

                // A positive load-dimension uid enables the load comparisons. Both supplements'
                // load records and chart rows are loaded in the user's language.
                if (oDsupplementDto.LdUid > 0)
                {
                    McsPermitOdowLoadDimDto currentLoad = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(oDsupplementDto.LdUid);
                    McsPermitOdowLoadDimDto previousLoad = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(previousSupplement.LdUid);
                    List<PermitLoadChartValDtoVo> currentCharts = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, oDsupplementDto.PermitCode, oDsupplementDto.PermitDefSeqNbr, currentLoad.LoadChartUid, context.UserLanguagePref);
                    List<PermitLoadChartValDtoVo> previousCharts = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, previousSupplement.PermitCode, previousSupplement.PermitDefSeqNbr, previousLoad.LoadChartUid, context.UserLanguagePref);

                    // Panel type "OPT-1" compares the load record field by field, but only the
                    // first chart row on each side, so both chart lists need at least one row.
                    if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-1"))
                    {
                        McsPermitLoadChartValDto currentFirstChart = currentCharts[0];
                        McsPermitLoadChartValDto previousFirstChart = previousCharts[0];
                        // LdDesc is compared with != while most text fields here go through
                        // IsSameText, which ignores case and surrounding whitespace.
                        bool loadDetailChanged = currentLoad.LdDesc != previousLoad.LdDesc
                            || !IsSameText(currentLoad.Make, previousLoad.Make)
                            || !IsSameText(currentLoad.ModelNbr, previousLoad.ModelNbr)
                            || !IsSameText(currentLoad.DisassembleLoadF, previousLoad.DisassembleLoadF)
                            || !IsSameText(currentLoad.SerialNo, previousLoad.SerialNo)
                            || !StringUtil.equalsIgnoreCase(currentFirstChart.LoadType, previousFirstChart.LoadType)
                            || !IsSameText(currentFirstChart.OtherLdCat, previousFirstChart.OtherLdCat)
                            || currentFirstChart.LoadTypeQuantity != previousFirstChart.LoadTypeQuantity;
                        changeReasons.Add(CreateChangeReason("lblLoadDetailQueueReason", loadDetailChanged, cultureEnglish, cultureFrench));
                        // Each dimension adds its own reason, so one amendment can contribute many
                        // YES entries toward the threshold.
                        changeReasons.Add(CreateChangeReason("lblVehLengthQueueReason", currentLoad.VehLength != previousLoad.VehLength, cultureEnglish, cultureFrench));
                        changeReasons.Add(CreateChangeReason("lblTrailerWidthQueueReason", currentLoad.TrailerWidth != previousLoad.TrailerWidth, cultureEnglish, cultureFrench));
                        changeReasons.Add(CreateChangeReason("lblTrailerLengthQueueReason", currentLoad.TrailerLength != previousLoad.TrailerLength, cultureEnglish, cultureFrench));
                        changeReasons.Add(CreateChangeReason("lblManufactureRatedQueueReason", currentLoad.MfgRating != previousLoad.MfgRating, cultureEnglish, cultureFrench));
                        changeReasons.Add(CreateChangeReason("lblLoadLengthQueueReason", currentLoad.LoadLength != previousLoad.LoadLength, cultureEnglish, cultureFrench));
                        changeReasons.Add(CreateChangeReason("lblLoadWidthQueueReason", currentLoad.LoadWidth != previousLoad.LoadWidth, cultureEnglish, cultureFrench));
                        changeReasons.Add(CreateChangeReason("lblLoadHeightQueueReason", currentLoad.LoadHeight != previousLoad.LoadHeight, cultureEnglish, cultureFrench));
                        changeReasons.Add(CreateChangeReason("lblLoadWeightQueueReason", currentLoad.LdWeigth != previousLoad.LdWeigth, cultureEnglish, cultureFrench));
                        changeReasons.Add(CreateChangeReason("lblOverallLengthQueueReason", currentLoad.OverAllLength != previousLoad.OverAllLength, cultureEnglish, cultureFrench));
                        changeReasons.Add(CreateChangeReason("lblOverallWidthQueueReason", currentLoad.OverAllWidth != previousLoad.OverAllWidth, cultureEnglish, cultureFrench));
                        changeReasons.Add(CreateChangeReason("lblOverallHeightQueueReason", currentLoad.OverAllHeight != previousLoad.OverAllHeight, cultureEnglish, cultureFrench));
                        changeReasons.Add(CreateChangeReason("lblRearOverhangQueueReason", currentLoad.RAROverhang != previousLoad.RAROverhang, cultureEnglish, cultureFrench));
                        changeReasons.Add(CreateChangeReason("lblGrossWeightQueueReason", !IsSameText(currentLoad.GrossWeightHtaF, previousLoad.GrossWeightHtaF), cultureEnglish, cultureFrench));
                        changeReasons.Add(CreateChangeReason("lblBillLadingQueueReason", !IsSameText(currentLoad.BillLadingNbr, previousLoad.BillLadingNbr), cultureEnglish, cultureFrench));
                    }

                    // For "OPT-2" and "OPT-3", the chart lists count as unchanged only when they
                    // have the same size, the same LoadIds, and every matching pair passes
                    // IsSameLoadChart.
                    if (StringUtil.equalsIgnoreCaseOr(LoadPanelType, new string[] { "OPT-2", "OPT-3" }))
                    {
                        bool loadChartChanged = false;
                        if (currentCharts.Count != previousCharts.Count)
                        {
                            loadChartChanged = true;
                        }
                        else
                        {
                            List<int> currentLoadIds = currentCharts.Select(a => a.LoadId).ToList();
                            // Example: previous ids [1,3] against current ids [1,2] leaves {3},
                            // which marks a change without comparing any rows.
                            if (previousCharts.Select(a => a.LoadId).ToList().Except(currentLoadIds).Count() > 0)
                            {
                                loadChartChanged = true;
                            }
                            else
                            {
                                foreach (int loadId in currentLoadIds)
                                {
                                    // Find returns the first row with the id, so when LoadIds
                                    // repeat, only the first row of each is compared.
                                    PermitLoadChartValDtoVo currentChart = currentCharts.Find(a => a.LoadId == loadId);
                                    PermitLoadChartValDtoVo previousChart = previousCharts.Find(a => a.LoadId == loadId);
                                    if (!IsSameLoadChart(currentChart, previousChart))
                                    {
                                        loadChartChanged = true;
                                        break;
                                    }
                                }
                            }
                        }
                        changeReasons.Add(CreateChangeReason("lblLoadDetailQueueReason", loadChartChanged, cultureEnglish, cultureFrench));
                    }

                    // Axle weights are gathered in groups. For OPT-2 and OPT-3 there is one group
                    // per AxleUid of the special-weight chart rows; otherwise there is the load
                    // record's single axle list, added only when it is not empty.
                    List<List<PermitAxleWgtDtoVo>> currentAxleGroups = new List<List<PermitAxleWgtDtoVo>>();
                    List<List<PermitAxleWgtDtoVo>> previousAxleGroups = new List<List<PermitAxleWgtDtoVo>>();
                    if (StringUtil.equalsIgnoreCaseOr(LoadPanelType, new string[] { "OPT-2", "OPT-3" }))
                    {
                        // Only chart rows with WeightSpcOnly "Y" contribute groups; each distinct
                        // AxleUid is fetched once, in first-seen order.
                        List<PermitLoadChartValDtoVo> specialWeightCharts = currentCharts.Where(a => a.WeightSpcOnly == "Y").ToList();
                        if (specialWeightCharts.Count > 0)
                        {
                            foreach (int axleUid in specialWeightCharts.Select(a => a.AxleUid).Distinct().ToList())
                            {
                                currentAxleGroups.Add(odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(axleUid));
                            }
                        }
                        specialWeightCharts = previousCharts.Where(a => a.WeightSpcOnly == "Y").ToList();
                        if (specialWeightCharts.Count > 0)
                        {
                            foreach (int axleUid in specialWeightCharts.Select(a => a.AxleUid).Distinct().ToList())
                            {
                                previousAxleGroups.Add(odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(axleUid));
                            }
                        }
                    }
                    else
                    {
                        List<PermitAxleWgtDtoVo> axleWeights = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(currentLoad.AxleUid);
                        if (axleWeights.Count > 0)
                        {
                            currentAxleGroups.Add(axleWeights);
                        }
                        axleWeights = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(previousLoad.AxleUid);
                        if (axleWeights.Count > 0)
                        {
                            previousAxleGroups.Add(axleWeights);
                        }
                    }

                    // Groups are compared by position, then axles by position within each group; a
                    // different group count or group size counts as a change.
                    bool axlesChanged = false;
                    if (currentAxleGroups.Count != previousAxleGroups.Count)
                    {
                        axlesChanged = true;
                    }
                    else
                    {
                        for (int groupIndex = 0; groupIndex < currentAxleGroups.Count; groupIndex++)
                        {
                            List<PermitAxleWgtDtoVo> currentAxles = currentAxleGroups[groupIndex];
                            List<PermitAxleWgtDtoVo> previousAxles = previousAxleGroups[groupIndex];
                            if (currentAxles.Count != previousAxles.Count)
                            {
                                axlesChanged = true;
                                break;
                            }
                            for (int axleIndex = 0; axleIndex < currentAxles.Count; axleIndex++)
                            {
                                if (!IsSameAxle(currentAxles[axleIndex], previousAxles[axleIndex]))
                                {
                                    axlesChanged = true;
                                    // This break leaves only the inner loop; the outer loop goes
                                    // on, but axlesChanged is already true and nothing resets it.
                                    break;
                                }
                            }
                        }
                    }
                    changeReasons.Add(CreateChangeReason("lblAxleDescQueueReason", axlesChanged, cultureEnglish, cultureFrench));
                }

                // SVC permits compare the authorized movement text, except for permit codes in the
                // PublicVehicleSVC setting, and then compare each special field value.
                if (StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.SVC))
                {
                    // The setting is split on commas and each entry is matched exactly against the
                    // permit code.
                    if (!ODOWSettings.PublicVehicleSVC.Split(new char[] { ',' }).Contains(context.PermitCd))
                    {
                        bool movementChanged = !IsSameText(oDsupplementDto.AuthMvmtE, previousSupplement.AuthMvmtE)
                            || !IsSameText(oDsupplementDto.AuthMvmtF, previousSupplement.AuthMvmtF);
                        changeReasons.Add(CreateChangeReason("lblAuthMvmntQueueReason", movementChanged, cultureEnglish, cultureFrench));
                    }

                    PermitSpecialFieldValueService specialFieldService = odowServiceLocator.getPermitSpecialFieldValueService();
                    // Current and previous special field values are fetched with the same fixed
                    // arguments and then matched by field name, ignoring case.
                    List<McsPermitSpecialFieldValueDtoVo> currentFields = specialFieldService.getPermitSpecialFieldValueVo(oDsupplementDto.AccountNbr, oDsupplementDto.PermitCode, oDsupplementDto.PermitYear, oDsupplementDto.SupplimentSeqNbr, oDsupplementDto.SuppNbr, 306, 412, oDsupplementDto.PermitMm, oDsupplementDto.PermitDefSeqNbr);
                    List<McsPermitSpecialFieldValueDtoVo> previousFields = specialFieldService.getPermitSpecialFieldValueVo(previousSupplement.AccountNbr, previousSupplement.PermitCode, previousSupplement.PermitYear, previousSupplement.SupplimentSeqNbr, previousSupplement.SuppNbr, 306, 412, previousSupplement.PermitMm, previousSupplement.PermitDefSeqNbr);
                    foreach (McsPermitSpecialFieldValueDtoVo item in currentFields)
                    {
                        McsPermitSpecialFieldValueDtoVo previousField = previousFields.Find(a => StringUtil.equalsIgnoreCase(a.FieldName, item.FieldName));
                        // A field missing from the previous supplement counts as changed; fields
                        // found only in the previous list produce no reason.
                        bool fieldChanged = previousField == null || !IsSameText(item.FieldValue, previousField.FieldValue);
                        // The English text formats FieldName and the French text formats
                        // FieldNameF into the same resource template.
                        changeReasons.Add(new McsWorkQueueReasonsDto
                        {
                            ReasonEnText = string.Format(Resources.Text.ResourceManager.GetString("lblChangeInQueueReason", cultureEnglish), item.FieldName),
                            ReasonFrText = string.Format(Resources.Text.ResourceManager.GetString("lblChangeInQueueReason", cultureFrench), item.FieldNameF),
                            ReasonValue = fieldChanged ? Constants.YES : Constants.NO
                        });
                    }
                }

                // Origin, destination and via stops are compared case-insensitively; the route
                // fetched for the weight check is reused when present.
                if (oDsupplementDto.RouteUid > 0)
                {
                    currentRoute = currentRoute ?? odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(oDsupplementDto.RouteUid);
                    McsPermitRouteDto previousRoute = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(previousSupplement.RouteUid);
                    changeReasons.Add(CreateChangeReason("lblOriginQueueReason", !StringUtil.equalsIgnoreCase(currentRoute.Origin, previousRoute.Origin), cultureEnglish, cultureFrench));
                    changeReasons.Add(CreateChangeReason("lblDestinationQueueReason", !StringUtil.equalsIgnoreCase(currentRoute.Destination, previousRoute.Destination), cultureEnglish, cultureFrench));
                    changeReasons.Add(CreateChangeReason("lblViaRouteQueueReason", !StringUtil.equalsIgnoreCase(currentRoute.ViaRouteStops, previousRoute.ViaRouteStops), cultureEnglish, cultureFrench));
                }

                // The threshold is the definition's PropertyValue converted to an integer. If it
                // holds "3", changes to the dates, load width and origin give three YES reasons
                // and set the flag. Convert.ToInt32 turns a null string into 0, which any count
                // meets.
                var elementsDefinition = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(Constants.BASEJURIS, oDsupplementDto.PermitCode, 144, oDsupplementDto.PermitDefSeqNbr);
                if (changeReasons.Where(a => a.ReasonValue == Constants.YES).Count() >= Convert.ToInt32(elementsDefinition.PropertyValue))
                {
                    noOfElementsExceeded = true;
                }
                // Change reasons join the main list after counting, whether or not the threshold
                // was met.
                mcsWorkQueueReasonsDtos.AddRange(changeReasons);
            }
            workflowParamVo.NoOfElementsExceeded = noOfElementsExceeded ? Constants.YES : Constants.NO;

            // Any one of these conditions queues the supplement. AlwaysToHOFalg and
            // AlwaysToThunderBayFalg count on their own, even when ForwardToHOFlag is "N".
            if (workflowParamVo.ForwardToHOFlag == "Y"
                || workflowParamVo.ForwardToIssuerFlag == "Y"
                || workflowParamVo.AlwaysToHOFalg == "Y"
                || workflowParamVo.AlwaysToThunderBayFalg == "Y"
                || workflowParamVo.SublectToReviewFlag == "Y"
                || QueueHoldDays_F
                || workflowParamVo.NoOfElementsExceeded == "Y")
            {
                queueRequired = true;
            }

            if (queueRequired)
            {
                // A queued supplement gets "HL" when the hold-days rule fired and "S" otherwise; a
                // supplement that is not queued gets "A". The status date is stamped on every path
                // except the early return.
                odPermitDto.PermitAppStatus = QueueHoldDays_F ? "HL" : "S";
            }
            else
            {
                odPermitDto.PermitAppStatus = "A";
            }
            odPermitDto.AppStatusDate = DateTime.Now;
            return queueRequired;
        }

        /// <summary>
        /// Builds a reason with English and French text for the resource key. reasonValue is stored
        /// as given, so callers pass either a flag or YES/NO.
        /// </summary>
        private static McsWorkQueueReasonsDto CreateQueueReason(string resourceKey, string reasonValue, CultureInfo cultureEnglish, CultureInfo cultureFrench)
        {
            return new McsWorkQueueReasonsDto
            {
                ReasonEnText = Resources.Text.ResourceManager.GetString(resourceKey, cultureEnglish),
                ReasonFrText = Resources.Text.ResourceManager.GetString(resourceKey, cultureFrench),
                ReasonValue = reasonValue
            };
        }

        /// <summary>
        /// Maps a changed or unchanged result to Constants.YES or Constants.NO for
        /// CreateQueueReason.
        /// </summary>
        private static McsWorkQueueReasonsDto CreateChangeReason(string resourceKey, bool changed, CultureInfo cultureEnglish, CultureInfo cultureFrench)
        {
            return CreateQueueReason(resourceKey, changed ? Constants.YES : Constants.NO, cultureEnglish, cultureFrench);
        }

        /// <summary>
        /// Sets the first reason whose English text equals reasonEnText exactly to approved.
        /// Callers add that reason earlier, since FirstOrDefault yields null when none matches.
        /// </summary>
        private static void ApproveQueueReason(List<McsWorkQueueReasonsDto> reasons, string reasonEnText)
        {
            reasons.FirstOrDefault(a => a.ReasonEnText == reasonEnText).ReasonValue = ODOWConstants.ApprovalStatus.APPROVED;
        }

        /// <summary>
        /// Text equality that ignores case, after trimming both values with trimToEmpty.
        /// </summary>
        private static bool IsSameText(string first, string second)
        {
            return StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(first), StringUtil.trimToEmpty(second));
        }

        /// <summary>
        /// Two chart rows match only when every listed field agrees: text fields through
        /// IsSameText, the other fields with ==. LoadId and AxleUid are not part of the comparison.
        /// </summary>
        private static bool IsSameLoadChart(McsPermitLoadChartValDto current, McsPermitLoadChartValDto previous)
        {
            return IsSameText(current.OtherLdCat, previous.OtherLdCat)
                && IsSameText(current.VehicleType, previous.VehicleType)
                && IsSameText(current.WidthHtaOnly, previous.WidthHtaOnly)
                && IsSameText(current.HeightHtaOnly, previous.HeightHtaOnly)
                && IsSameText(current.LengthHtaOnly, previous.LengthHtaOnly)
                && current.AllwdWidthTwoLane == previous.AllwdWidthTwoLane
                && current.AllwdWidthMultiLane == previous.AllwdWidthMultiLane
                && current.AllwdHeight == previous.AllwdHeight
                && current.AllwdLength == previous.AllwdLength
                && IsSameText(current.WeightHtaOnly, previous.WeightHtaOnly)
                && IsSameText(current.WeightSpcOnly, previous.WeightSpcOnly)
                && IsSameText(current.WeightStdOnly, previous.WeightStdOnly)
                && IsSameText(current.Make, previous.Make)
                && IsSameText(current.ModelNbr, previous.ModelNbr)
                && IsSameText(current.SerialNbr, previous.SerialNbr)
                && IsSameText(current.UnitNbr, previous.UnitNbr)
                && current.NbrOfAxle == previous.NbrOfAxle
                && IsSameText(current.VceFileNbr, previous.VceFileNbr)
                && IsSameText(current.AuthorizingLoadDescE, previous.AuthorizingLoadDescE)
                && IsSameText(current.AuthorizingLoadDescF, previous.AuthorizingLoadDescF)
                && current.NbrOfAxleBoomDly == previous.NbrOfAxleBoomDly;
        }

        /// <summary>
        /// Two axles match when the equipment type agrees case-insensitively and every tire,
        /// rating, load and spacing value is equal with ==.
        /// </summary>
        private static bool IsSameAxle(McsPermitAxleWgtDto current, McsPermitAxleWgtDto previous)
        {
            return StringUtil.equalsIgnoreCase(current.EquipType, previous.EquipType)
                && current.NbrOfTires == previous.NbrOfTires
                && current.MfgRating == previous.MfgRating
                && current.TireWidth == previous.TireWidth
                && current.TireRating == previous.TireRating
                && current.ReqWgtPerAxle == previous.ReqWgtPerAxle
                && current.NormalLoad == previous.NormalLoad
                && current.ReducedLoad == previous.ReducedLoad
                && current.ExceptionalLoad == previous.ExceptionalLoad
                && current.InterAxleSpacing == previous.InterAxleSpacing;
        }
    }
}
