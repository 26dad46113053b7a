/*
 * Checks the billing page's inputs on the server and collects messages into AppErrors lists
 * instead of throwing. validateAll is the main path. It checks the manual adjustment amount,
 * courier details, required documents (validateDocs), the PDF attachment, comments and permit
 * dates (validatePermitDate). It then applies a single-trip weekend rule and hands off to the
 * permit service's axle check and to validateEdits. validateDocs merges the permit's document
 * definitions with XML rule sets from the special condition service to decide which documents are
 * mandatory, then matches them against the document grid. Permit keys for every service lookup
 * come from the shared ODOWSettings session context. The custom validator handler checks delivery
 * and dates separately and fails the page when the page's appErrors collection holds errors.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using GenServiceLayer.Util;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.Phoenix;
using GenUtil.Dto.Routing;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitGenUtil.Dto.OO;
using PermitGenUtil.Util;
using static PermitGenUtil.Util.SpecConditionConstants;
using static PermitGenUtil.Util.SpecConditionConstants.XmlValidation;
using static PermitGenUtil.Util.SpecConditionConstants.XmlValidation.GenericValidation;
using PermitServiceLayer.InterfaceService;
using PermitServiceLayer.Service;
using Resources;
using WebApp.UserControl;
using Constants = GenUtil.Util.Constants;
using ListUtil = GenUtil.Util.ListUtil;
using ODOWConstants = GenUtil.Util.OO.ODOWConstants;
using ODOWSettings = GenUtil.Util.OO.ODOWSettings;
using PermitRuleParamVo = GenUtil.Dto.OO.Vo.PermitRuleParamVo;
using Security = GenServiceLayer.Security;
using ServiceUtil = GenServiceLayer.Util.ServiceUtil;
using SessionContext = GenUtil.Util.SessionContext;
using Text = Resources.Text;
using UtilSettings = GenUtil.Util.UtilSettings;
using UtilStringUtil = GenUtil.Util.StringUtilEx;

#endregion

namespace WebApp.Billing
{
    public partial class Billing : McsPage
    {
        #region Validate all

        /// <summary>
        /// Adds "GEN4261" errors for a blank courier name or account number. It then checks the
        /// phone and extension, adding at most one "PERMITACC34" error for a bad phone length
        /// because of the early return.
        /// </summary>
        private void validateCour(AppErrors appErrors)
        {
            //txtCourierName;txtCourAccountNo;txtCourPhNo;txtCourExt;pnlDeliveryDet
            if (txtCourierName.Text.Trim() == "")
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4261", Text.lblCourierName));
            }

            if (txtCourAccountNo.Text.Trim() == "")
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4261", Text.lblCourierAccountNo));
            }

            // Dashes and underscores are removed before counting digits. For example
            // "416-555-1234" becomes "4165551234" (10 characters, accepted), while "416-555-12__"
            // becomes "41655512" (8 characters, rejected).
            var phone = txtCourPhNo.Text.Replace("-", "").Replace("_", "").Trim();
            if (StringUtil.isBlank(phone.Trim()))
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4261", Text.lblPhoneNoCourier));
            }

            // A non-blank phone that is not exactly 10 characters adds the length error and
            // returns, so the extension checks below are skipped.
            if (StringUtil.isNotBlank(phone.Trim()) && phone.Trim().Length != 10)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITACC34", Text.lblPhoneNoCourier));
                return;
            }

            if (StringUtil.isNotBlank(phone.Trim()) && phone.Trim().Length != 10 && txtCourExt.Text.Trim() != "")
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITACC34", Text.lblPhoneNoCourier));
                return;
            }

            // An extension entered without any phone number gets the same "PERMITACC34" message as
            // a bad phone length.
            if (StringUtil.isBlank(phone.Trim()) && StringUtil.isNotBlank(txtCourExt.Text.Trim()))
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITACC34", Text.lblPhoneNoCourier));
            }
        }

        /// <summary>
        /// Works out which document definitions are mandatory for this permit and transaction type,
        /// then makes sure each has a matching row in the document grid. Error messages name the
        /// document description. Grid rows whose names appear in the session's document dictionary
        /// are updated and written back to the grid.
        /// </summary>
        private void validateDocs(AppErrors appErrors)
        {
            var context = ODOWSettings.SessionContext;
            // The supplement's SuppTypeInd selects which document definitions apply, and its
            // RouteUid is used below for the route lookup.
            var supDtoForValidateDoc = odowServiceLocator.getODSupplementService().getSupplement(context.Can, context.getPermitCd(), context.getPermitCcYy(), context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);
            Dictionary<String, string> docList = null;
            List<McsPermitDefDocDto> docDefList =
                odowServiceLocator.getMcsPermitDefDocService().getMcsPermitDefDocDtoMax(ODOWSettings.BaseJuris, context.PermitCd, context.PermitSeqNbr, supDtoForValidateDoc.SuppTypeInd);
            List<McsPermitDefDocDto> docDefListFiltered = new List<McsPermitDefDocDto>();
            // The transaction type is the trimmed text before the first '-' of the hidden field,
            // e.g. "AB - text" gives "AB". A value with no dash is used whole.
            var typeOfTrans = hdfSupplementTypDesc.Value.Split('-')[0].Trim();
            var specialConditionService = odowServiceLocator.GetSpecialConditionService();
            List<XElement> rulsetCollection = specialConditionService.GetRulsetCollectionByRefCode(specialConditionService.GetRulsetCollectionByPermit(XmlCollectionElement.RULE_COLLECTION, ExecutionType.INTERNAL, context.PermitCd), "TRANSDOCS").ToList();
            List<string> docCodeListInxml = new List<string>();
            // Builds a distinct list of every document code named by any TRANSDOCS rule, whatever
            // its transaction type. It is used later to tell which definitions are governed by
            // rules.
            foreach (XElement xE in rulsetCollection)
            {
                var xmlValBussinessRuleVO = odowServiceLocator.GetSpecialConditionService().XEelementToXMLDocBussinessRuleVO(xE, context);
                foreach (var documentCode in xmlValBussinessRuleVO.DocumentCodeList)
                {
                    if (docCodeListInxml.Count == 0)
                    {
                        docCodeListInxml.Add(documentCode);
                    }
                    else if (!docCodeListInxml.Contains(documentCode))
                    {
                        docCodeListInxml.Add(documentCode);
                    }
                }

                // For a rule matching the current transaction type, the filtered list becomes the
                // definitions whose DocName is among that rule's codes. A later matching rule
                // replaces an earlier one's result rather than adding to it.
                if (xmlValBussinessRuleVO.XMLValCommonVOObj.TransType == typeOfTrans && ((XmlValBase)xmlValBussinessRuleVO).RefCode == "TRANSDOCS")
                {
                    docDefListFiltered = docDefList.Where(a => xmlValBussinessRuleVO.DocumentCodeList.Any(b => b == a.DocName)).ToList();
                }
            }

            // VALIDATEDOC rules can promote documents in the filtered list to mandatory when their
            // generic rule evaluates true.
            var xRulesetCollectionGeneric = specialConditionService.GetRulsetCollectionByPermit(
                XmlCollectionElement.RULE_COLLECTION, ExecutionType.INTERNAL, context.PermitCd);
            xRulesetCollectionGeneric = specialConditionService.GetRulsetCollectionByRefCode(xRulesetCollectionGeneric, "VALIDATEDOC").ToList();
            if (xRulesetCollectionGeneric.Count > 0)
            {
                foreach (XElement xE in xRulesetCollectionGeneric)
                {
                    var xmlGenericBussinessRuleVO = specialConditionService.XEelementToXMLGenericBussinessRuleVO(xE, context);
                    if (xmlGenericBussinessRuleVO.XMLValCommonVOObj.TransType == typeOfTrans)
                    {
                        // The route is fetched for each matching rule. Its Etr407F value, or
                        // Constants.NO when no route exists, is the only parameter passed to the
                        // rule evaluation.
                        var permitRouteDto = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(supDtoForValidateDoc.RouteUid);
                        var paramList = new List<PermitRuleParamVo>();
                        paramList.Add(new PermitRuleParamVo()
                        {
                            ParamName = "ETR_407_F",
                            ParamValue = permitRouteDto == null ? Constants.NO : permitRouteDto.Etr407F.Trim(),
                            DataType = "TEXT"
                        });
                        bool isValid = false;
                        // isValid is set by the service through the ref argument and starts false,
                        // so nothing is promoted unless the service sets it.
                        specialConditionService.ValidateXMLGenericBussinessRuleVO(xmlGenericBussinessRuleVO, paramList, ref isValid);
                        if (isValid)
                        {
                            foreach (var code in xmlGenericBussinessRuleVO.CodeList)
                            {
                                // Only definitions already in the filtered list can be promoted;
                                // codes not in it are ignored. Because McsPermitDefDocDto is
                                // compared with null it is a reference type, so the flag change is
                                // also seen through docDefList.
                                var missingMandatoryDoc = docDefListFiltered.Find(a => a.DocName == code);
                                if (missingMandatoryDoc != null)
                                {
                                    missingMandatoryDoc.IsMandatory = Constants.YES;
                                }
                            }
                        }
                    }
                }
            }

            // With no TRANSDOCS rules, every definition flagged "Y" is required. Otherwise the
            // rule-selected definitions flagged "Y" are kept, plus any "Y" definition no rule
            // names. Example: A(Y), B(Y), C(N), with a matching rule naming A and C, gives A, then
            // B is added; C stays out unless its flag is "Y".
            if (rulsetCollection.Count == 0)
            {
                docDefListFiltered = docDefList.Where(a => a.IsMandatory == "Y").ToList();
            }
            else
            {
                docDefListFiltered = docDefListFiltered.Where(a => a.IsMandatory == "Y").ToList();
                docDefListFiltered.AddRange(docDefList.Where(a => !docCodeListInxml.Any(b => b == a.DocName) && a.IsMandatory == "Y").ToList());
            }

            if (docDefListFiltered.Count > 0)
            {
                var mcsList = UCDocumentCollection1.GetRowsFromDocumentGrid();
                for (var i = 0; i < docDefListFiltered.Count; i++)
                {
                    List<McsPermitDefDocDtoVo> mcsListFiltered = null;
                    // Definitions named exactly "SVDOC" or "OTHR" are satisfied by any grid row
                    // whose name starts with that prefix. Other names need an exact match.
                    if (!docDefListFiltered[i].DocName.StartsWith("SVDOC") && !docDefListFiltered[i].DocName.StartsWith("OTHR"))
                    {
                        mcsListFiltered =
                            mcsList.Where(a => a.DocName == docDefListFiltered[i].DocName).ToList();
                    }
                    else if (docDefListFiltered[i].DocName.Equals("SVDOC"))
                    {
                        mcsListFiltered =
                            mcsList.Where(a => a.DocName.StartsWith("SVDOC")).ToList();
                    }
                    else if (docDefListFiltered[i].DocName.Equals("OTHR"))
                    {
                        mcsListFiltered =
                            mcsList.Where(a => a.DocName.StartsWith("OTHR")).ToList();
                    }

                    // No grid row for a required definition adds an error naming the definition's
                    // description.
                    if (mcsListFiltered.Count == 0)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4261", docDefListFiltered[i].DocDesc));
                    }
                    else
                    {
                        for (var j = 0; j < mcsListFiltered.Count; j++)
                        {
                            // Only rows with status "O" are checked. They are looked up in the
                            // session's document names by DocName.
                            if (mcsListFiltered[j].Status == "O")
                            {
                                // Only rows with status "O" are checked against the session's
                                // document dictionary, keyed by DocName.
                                docList = context.getDocumentNameArray();
                                if (docList != null)
                                {
                                    if (!docList.ContainsKey(mcsListFiltered[j].DocName))
                                    {
                                        // A name missing from the dictionary raises an error only
                                        // in internal sessions.
                                        if (context.IsInternal)
                                        {
                                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4261", mcsListFiltered[j].DocDesc));
                                        }
                                    }
                                    else
                                    {
                                        // Every grid row with that name, not only the filtered
                                        // one, gets status "C" and a DocumentRefNo parsed from the
                                        // dictionary value with Convert.ToInt32.
                                        foreach (var mcs in mcsList)
                                        {
                                            if (mcs.DocName.Equals(mcsListFiltered[j].DocName))
                                            {
                                                mcs.Status = "C";
                                                mcs.DocumentRefNo =
                                                    Convert.ToInt32(
                                                        docList[
                                                            mcsListFiltered[j].DocName]);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // When the session has no document dictionary at all, the
                                    // error is added whether or not the session is internal.
                                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4261", mcsListFiltered[j].DocDesc));
                                }
                            }
                        }
                    }
                }

                // The grid is refilled so the status and reference number changes show. This
                // happens only when at least one document was required.
                UCDocumentCollection1.fill(mcsList);
            }
        }

        /// <summary>
        /// Runs the page checks in a fixed order, all adding to the same appErrors. The overridable
        /// and warning lists are used only by validateEdits at the end. validatePermitDate runs
        /// before the weekend and axle checks because it may replace odPermitDto.PermitEffDT with
        /// the entered start date.
        /// </summary>
        private void validateAll(
            ODPermitDto odPermitDto,
            AppErrors appErrors,
            AppErrors appErrorsOverridable,
            AppErrors appWarnings,
            SessionContext context, bool isDateOverride)
        {
            if (StringUtil.isNotBlank(txtManualAdjAmt.Text))
            {
                // The manual adjustment amount is checked only when something was entered.
                appErrors.addAppErrors(AppUtil.ValidateDecimal(txtManualAdjAmt.Text.Trim(), lblManualAdjAmt.Text, 7, 2));
            }

            // Courier details are required only when the delivery method is "C".
            if (ddlDeliveryMethod.SelectedValue == "C")
            {
                validateCour(appErrors);
            }

            validateDocs(appErrors);


            //production PTO issue check for the file to be PDF
            // fuPmtAtt;lblPmtAttUpload
            if (fuPmtAtt.HasFile)
            {
                try
                {
                    // The extension is the text after the last '.' of the file name and is
                    // compared ignoring case. "report.PDF" passes, while a name with no dot such
                    // as "report" is compared whole and fails.
                    string[] fileExtension = Path.GetFileName(fuPmtAtt.FileName).Split('.');

                    if (!fileExtension[fileExtension.Length - 1].Equals("pdf", StringComparison.OrdinalIgnoreCase))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4265", Text.lblPmtAttUpload));
                    }
                }
                catch (Exception ex)
                {
                    // Any exception while reading the file name is caught here and adds no error.
                    ex.ToString();
                }
            }


            //validate Comments Generic
            if (StringUtil.equalsIgnoreCase(context.getIrpFunction(), "HPT") && CommentView1.getCommentList().Count == 0)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Text.lblComment));
            }

            validatePermitDate(odPermitDto, context, appErrors, true, isDateOverride);

            // The weekend rule applies only to single permits, only when no errors exist so far,
            // and only when no comment has been entered.
            if (context.PermitCategory == ODOWConstants.PermitCategory.SINGLE
                && appErrors.size() <= 0
                && CommentView1.getCommentList().Count == 0)
            {
                var startDate1 = StringUtil.ConvertToDateTime(txtStartDate1.Text);
                var endDate1 = StringUtil.ConvertToDateTime(txtEndDate1.Text);
                var weekendsCount = IsweekendInDateRange(startDate1, endDate1);
                // The second and third date ranges are checked only when one of their boxes has
                // text and no weekend was found in an earlier range.
                if (txtStartDate2.Text.Trim().Length > 0 || txtEndDate2.Text.Trim().Length > 0)
                {
                    if (!weekendsCount)
                    {
                        var startDate2 = StringUtil.ConvertToDateTime(txtStartDate2.Text);
                        var endDate2 = StringUtil.ConvertToDateTime(txtEndDate2.Text);
                        weekendsCount = IsweekendInDateRange(startDate2, endDate2);
                    }
                }

                if (txtStartDate3.Text.Trim().Length > 0 || txtEndDate3.Text.Trim().Length > 0)
                {
                    if (!weekendsCount)
                    {
                        var startdate3 = StringUtil.ConvertToDateTime(txtStartDate3.Text);
                        var endDate3 = StringUtil.ConvertToDateTime(txtEndDate3.Text);
                        weekendsCount = IsweekendInDateRange(startdate3, endDate3);
                    }
                }

                // An error follows only when the permit has weekend travel flagged, a weekend day
                // falls in some range, and the trip is not eligible. The permit code must also be
                // neither of the two listed single-trip subtypes.
                if (StringUtil.equalsIgnoreCase(odPermitDto.WeekendTravelF, Constants.YES) & weekendsCount)
                {
                    var curSuppdto = odowServiceLocator.getODSupplementService().getSupplement(context.Can, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);
                    var curLoadDimensionDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(curSuppdto.LdUid);
                    var permitRouteDto = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(curSuppdto.RouteUid);
                    var eligibleWeekEndTrip = false;
                    // For the "CPT" function the eligibility service is not called, so
                    // eligibleWeekEndTrip stays false.
                    if (!StringUtil.equalsIgnoreCase(context.IrpFunction, "CPT"))
                    {
                        eligibleWeekEndTrip = odowServiceLocator.getPermitService().SingleTripWeekendEligibleCheck(StringUtil.ConvertToDateTime(txtStartDate1.Text), curLoadDimensionDto, permitRouteDto.LaneType, context);
                    }

                    if (!eligibleWeekEndTrip)
                    {
                        if (!StringUtil.equalsIgnoreCaseOr(context.PermitCd, ODOWConstants.SingleTripSubtypes.SINGLE_TRIP_GENERAL_LOADS_ANNUAL_DIMENSIONS, ODOWConstants.SingleTripSubtypes.SINGLE_TRIP_GENERAL_LOADS_ENHANCED))
                        {
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4310", Text.lblComment, Text.lblWaivingFee));
                        }
                    }
                }
            }

            // The axle check uses the effective date left on odPermitDto, which validatePermitDate
            // may already have set from the start date box.
            appErrors.addAppErrors(odowServiceLocator.getPermitService().SVC9AxlePermitValidation(context, Convert.ToInt32(odPermitDto.IdenticalPermits), StringUtil.ConvertToDateTime(odPermitDto.PermitEffDT)));
            validateEdits(appErrors, appErrorsOverridable, appWarnings, context, odPermitDto);
        }

        /// <summary>
        /// Returns true if any day from startDate to endDate, both included, is a Saturday or
        /// Sunday. Example: a Friday to the next day gives Days = 1, so i = 0 and 1 are tested and
        /// Saturday returns true. If endDate is before startDate, Days is negative, the loop does
        /// not run and the result is false. Days counts only whole days, so the time of day can
        /// drop the final date.
        /// </summary>
        public bool IsweekendInDateRange(DateTime startDate, DateTime endDate)
        {
            var weekEndDate = false;
            var totalPermitDays = endDate - startDate;
            for (var i = 0; i <= totalPermitDays.Days; i++)
            {
                var date = startDate.AddDays(i);
                var dow = date.DayOfWeek;
                if (dow == DayOfWeek.Saturday || dow == DayOfWeek.Sunday)
                {
                    weekEndDate = true;
                }
            }

            return weekEndDate;
        }

        /// <summary>
        /// For single permits it validates the first start date and rejects a past date on a new,
        /// not yet invoiced supplement. Otherwise it copies the start date into PermitEffDT and
        /// recalculates the dates, then always runs the invoiced-case check. For other categories
        /// it rejects a past effective date on new or replacement supplements.
        /// </summary>
        private void validatePermitDate(ODPermitDto odPermitDto, SessionContext context, AppErrors appErrors, bool skipDateCalculation, bool isDateOverride)
        {
            var ODSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(context.Can, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);

            if (context.PermitCategory == ODOWConstants.PermitCategory.SINGLE)
            {
                // The text is converted to a date only after ValidateDate reports no problems, so
                // conversion never sees an invalid date here.
                var startdate1RuleResults = AppUtil.ValidateDate(Text.lblStartDate1, txtStartDate1.Text.Trim());
                if (startdate1RuleResults.size() > 0)
                {
                    appErrors.addAppErrors(startdate1RuleResults);
                }
                else
                {
                    if (StringUtil.equalsIgnoreCaseOr(context.getIrpFunction(), ODOWConstants.PermitSupplementType.HOLD_PERMIT))
                    {
                        txtStartDate1.ReadOnly = true;
                    }

                    if (StringUtil.ConvertToDateTime(txtStartDate1.Text.Trim()).Date < DateTime.Now.Date
                        && ODSupplementDto.SuppStateInd != ODOWConstants.SupplementStatusCode.INVOICED
                        && StringUtil.equalsIgnoreCaseOr(ODSupplementDto.SuppTypeInd, ODOWConstants.PermitSupplementType.NEW_PERMIT))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("PERMIT08", Text.lblStartDate1));
                    }
                    else
                    {
                        // The previous effective date is kept and passed to fillSinglePermitDates
                        // together with the new one taken from the start date box.
                        var tempBakDate = odPermitDto.PermitEffDT;
                        odPermitDto.PermitEffDT = StringUtil.ConvertToDateTime(txtStartDate1.Text);
                        fillSinglePermitDates(isDateOverride, odPermitDto, ODSupplementDto, skipDateCalculation, tempBakDate);
                    }
                }

                validateSingleStartDateWhenInvoice(odPermitDto, ODSupplementDto, context, appErrors);
            }
            else
            {
                if (!StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.SINGLE)
                    && StringUtil.equalsIgnoreCaseOr(ODSupplementDto.SuppTypeInd, ODOWConstants.PermitSupplementType.NEW_PERMIT, ODOWConstants.PermitSupplementType.REPLACEMENT))
                {
                    if (odPermitDto.PermitEffDT.Date < DateTime.Now.Date)
                    {
                        // Replacement supplements get "GEN4328" and new ones "GEN4312" for the
                        // same past-date condition.
                        if (StringUtil.equalsIgnoreCaseOr(ODSupplementDto.SuppTypeInd, ODOWConstants.PermitSupplementType.REPLACEMENT))
                        {
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4328", Text.lblStartDate));
                        }
                        else
                        {
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4312", Text.lblStartDate));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles supplements already invoiced. For a new permit a start date before today is
        /// rejected; for an amendment a past start date is allowed only if it equals the stored
        /// permit's effective date.
        /// </summary>
        private void validateSingleStartDateWhenInvoice(ODPermitDto odPermitDto, ODSupplementDto ODSupplementDto, SessionContext context, AppErrors appErrors)
        {
            if (context.PermitCategory == ODOWConstants.PermitCategory.SINGLE)
            {
                var startdate1RuleResults = AppUtil.ValidateDate(Text.lblStartDate, txtStartDate1.Text.Trim());
                // If the start date text fails validation, startDate stays DateTime.MinValue,
                // which is before today. An invoiced new permit with an invalid date therefore
                // also gets "PERMIT08".
                DateTime startDate = DateTime.MinValue;
                if (startdate1RuleResults.size() == 0)
                {
                    startDate = StringUtil.ConvertToDateTime(txtStartDate1.Text.Trim());
                }

                if (startDate.Date < DateTime.Now.Date
                    && ODSupplementDto.SuppStateInd == ODOWConstants.SupplementStatusCode.INVOICED
                    && StringUtil.equalsIgnoreCase(ODSupplementDto.SuppTypeInd, ODOWConstants.PermitSupplementType.NEW_PERMIT))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("PERMIT08", Text.lblStartDate1));
                }

                if (startDate.Date < DateTime.Now.Date
                    && ODSupplementDto.SuppStateInd == ODOWConstants.SupplementStatusCode.INVOICED
                    && StringUtil.equalsIgnoreCase(ODSupplementDto.SuppTypeInd, ODOWConstants.PermitSupplementType.AMEND_PERMIT))
                {
                    var dbodPermitDto = odowServiceLocator.getPermitService().getPermitDto(context.Can, context.getPermitCd(), context.getPermitCcYy(), context.PermitSupSeqNo, context.PermitMm);
                    // Example: the stored effective date was three days ago and the box still
                    // shows it, so there is no error. Changing it to two days ago adds "PERMIT08".
                    if (startDate.Date != dbodPermitDto.PermitEffDT.Date)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("PERMIT08", Text.lblStartDate1));
                    }
                }
            }
        }

        /// <summary>
        /// Builds converted supplement and invoice DTOs from the session. The invoice amount due is
        /// the admin fee, or 0 when the fee is 0. Both DTOs get the same timestamp and the trimmed,
        /// upper-cased user id.
        /// </summary>
        private void monthlyBillingProcess(ODSupplementDto odSuppDto, SessionContext irpSessionContext)
        {
            DateTime backUpLUT = DateTime.Now;
            var userId = irpSessionContext.getUserId().ToString();
            var accountNo = irpSessionContext.getPermitAccountNo();
            var permitCd = irpSessionContext.getPermitCd();
            var yearPurchased = irpSessionContext.getPermitCcYy();
            var supplementNo = irpSessionContext.getSupplementNbr();
            var convertedODSuppDto = convertToODSupplementDto(irpSessionContext, userId.Trim().ToUpper());
            var convertedEntInvoiceDto = convertToEntInvoiceDto(irpSessionContext, convertedODSuppDto);
            convertedEntInvoiceDto.InvoiceAmtDueCad = convertedODSuppDto.getAdminFeeAmount() == 0 ? Convert.ToDecimal(0) : Convert.ToDecimal(convertedODSuppDto.getAdminFeeAmount());
            convertedEntInvoiceDto.setAccountNo(accountNo);
            convertedODSuppDto.setLastUpdTs(backUpLUT);
            convertedODSuppDto.setLastUpdUserId(userId.Trim().ToUpper());
            convertedEntInvoiceDto.setLastUpdTs(backUpLUT);
            convertedEntInvoiceDto.setLastUpdUserId(userId.Trim().ToUpper());
        }

        #endregion

        #region For Quit & Close

        /// <summary>
        /// Clears the session's CurrentAction before redirecting to the main menu page name
        /// returned by ServiceUtil.getWelvidexEncrypted.
        /// </summary>
        protected void QuitBtn_Click(object sender, EventArgs e)
        {
            ODOWSettings.SessionContext.CurrentAction = "";
            PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted("MainMenu"), false, false, true);
        }
        #endregion

        #region custom validators

        /// <summary>
        /// Delivery checks run only while the delivery panel is visible. The billing date is always
        /// validated. The start/end order check runs only when both date boxes are shown. Any
        /// collected error marks the validator invalid and becomes its message.
        /// </summary>
        protected void CustomValidatorBilling_ServerValidate(object source, ServerValidateEventArgs args)
        {
            var context = ODOWSettings.SessionContext;
            if (pnlDeliveryDet.Visible)
            {
                ////PTO133
                if (ElecDelDdl.SelectedValue == "F")
                {
                    // Fax ("F") numbers must be digits only after removing dashes and underscores,
                    // and exactly 10 long. Example: "905-555-12" becomes "90555512", 8 characters,
                    // and gets "GEN4251".
                    var fax = txtFax.Text.Replace("-", "").Replace("_", "").Trim();
                    if (fax.Trim().Length == 0)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Text.lblFaxNo));
                    }

                    if (fax.Trim().Length > 0)
                    {
                        if (!StringUtil.isNumeric(fax))
                        {
                            appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITBILL10"));
                        }

                        if (fax.Trim().Length != 10)
                        {
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4251", Text.lblFaxNo));
                        }
                    }
                }

                // Delivery values "E" and "M" need at least one address from GetEmailList(false).
                if (StringUtil.equalsIgnoreCaseOr(ElecDelDdl.SelectedValue, "E", "M"))
                {
                    if (GetEmailList(false).Count == 0)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4291", Text.lblEmail));
                    }
                }
            }

            //To verify dates are valid dates

            appErrors.addAppErrors(AppUtil.ValidateDate(Resources.Text.lblBillingDt, billingDtTxt.Text.Trim()));

            if (txtStartDate.Visible && txtEndDate.Visible)
            {
                // The start/end order check applies only when the permit definition for property
                // 102 exists and its value is not "N".
                var permitDefinitionDtoForListShow = odowServiceLocator
                    .getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.getPermitCd(), 102, context.PermitSeqNbr);

                // Only a start date strictly after the end date is rejected; equal dates pass.
                if (permitDefinitionDtoForListShow != null && permitDefinitionDtoForListShow.PropertyValue != "N"
                    && StringUtil.ConvertToDateTime(txtStartDate.Text) > StringUtil.ConvertToDateTime(txtEndDate.Text))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITBILL20", Text.lblEndDate, Text.lblStartDate));
                }
            }

            if (AppUtil.extractErrors(appErrors) != null)
            {
                args.IsValid = false;
                CustomValidatorBilling.ErrorMessage = AppUtil.extractString(appErrors);
            }
        }

        #endregion

        protected void ElecDelDdl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The delivery type is applied before the fees are recalculated, so the fee grid
            // reflects the new choice.
            setDeliveryType(UtilSettings.SessionContext); /////PTO133
            // A delivery type chosen on the page prices its fees (the fax surcharge) as the first load did.
            if (IsPostBack)
            {
                fillFeeDetailsGrid(UtilSettings.SessionContext);
            }
        }
    }
}
