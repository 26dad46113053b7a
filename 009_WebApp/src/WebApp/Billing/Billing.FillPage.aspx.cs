/*
 * Fills the billing page's controls from permit, supplement and account records fetched through
 * the service locators and the session context. The service-location dropdown is built when it is
 * empty and filtered by office type, an exclusion setting and, for external users, one location.
 * Single-trip dates are restored from hidden fields, copied from stored permit values or
 * recomputed from the permit service's date map, and are written into both the text boxes and the
 * permit record passed in. The fee grid keeps the rows for the fee type chosen by supplement type
 * and delivery code, waives them when the farm-plate flag or a WAIVE_FLAG rule set applies, and
 * derives TXF rows from the other fees. For CPT, the fee total is passed to the cancellation
 * check, which sets the net amount due.
 */
using GenServiceLayer;
using GenServiceLayer.FileTransfer;
using GenServiceLayer.FileTransfer.Impl;
using GenServiceLayer.service;
using GenUtil;
using GenUtil.Dto.Cf;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Outbound;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.Routing;
using GenUtil.Dto.Ws;
using GenUtil.InterfaceFactory;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitGenUtil.Util.Factory;
using PermitGenUtil.Util.Helpers;
using PermitGenUtil.Util.Rule;
using static PermitGenUtil.Util.SpecConditionConstants;
using static PermitGenUtil.Util.SpecConditionConstants.XmlValidation;
using PermitOutBound;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using PermitUICOutbound;
using PermitUICOutbound.dao;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Linq;

namespace WebApp.Billing
{
    public partial class Billing : McsPage
    {
        /// <summary>
        /// Builds the list only when it has no items, so later calls keep the existing items and
        /// the user's selection.
        /// </summary>
        private void fillServiceLocationDdl()
        {
            if (this.ddlPickupLocation.Items.Count == 0)
            {
                List<GenUtil.Dto.Enterprise.CdLocationDto> locationDtos = GenServiceLayer.service.GenServiceFactory.getCdLocationService().getCdLocationDtoList();
                // Only locations whose OffType is O are offered; every later filter narrows this
                // list further.
                locationDtos = locationDtos.Where(a => a.OffType == Constants.ODOffType.O).ToList();

                //filter out excluded Service Locations.
                string[] excludeServiceLocations = ODOWSettings.ExcludeServiceLocations.Split(',').ToArray();
                // The setting is split on commas only, and each piece is compared to LocId through
                // StringUtil.equalsIgnoreCaseOr.
                locationDtos = locationDtos.Where(a => !StringUtil.equalsIgnoreCaseOr(a.LocId, excludeServiceLocations)).ToList();


                ddlPickupLocation.Items.Clear();
                // LocId is sorted as text, so "10" comes before "9".
                locationDtos = locationDtos.OrderBy(a => a.LocId).ToList();
                // External users are limited to location 61 after sorting; if that location was
                // dropped by the earlier filters, their dropdown is left empty.
                if (!ODOWSettings.SessionContext.IsInternal)
                {
                    locationDtos = locationDtos.Where(a => a.LocId == "61").ToList();
                }
                foreach (GenUtil.Dto.Enterprise.CdLocationDto locationDto in locationDtos)
                {
                    // Shows "LocId-LocName" but posts back only LocId as the value.
                    this.ddlPickupLocation.Items.Add(new ListItem(locationDto.LocId.ToString() + "-" + locationDto.LocName, locationDto.LocId.ToString()));
                }
            }
        }

        /// <summary>
        /// Sends the browser to the page that OdowTabAction maps the command name to; the
        /// one-argument Response.Redirect ends the current response, so nothing after it runs.
        /// </summary>
        private void TransactTabMenu_TabClick(Object LinkButton, string CommandName)
        {
            String absRedirUrlPath = new OdowTabAction().GotoMenu(CommandName);
            Response.Redirect(absRedirUrlPath);
        }

        /// <summary>
        /// When the supplement is null, the application number keeps whatever text it already had;
        /// the client record itself must not be null.
        /// </summary>
        private void fillAccDetails(EntClientDto entClientDto, ODSupplementDto ODSupplementDto)
        {
            SessionContext context = ODOWSettings.SessionContext;
            if (ODSupplementDto != null)
            {
                txtApplicationNo.Text = ODSupplementDto.ApplicationNbr.ToString();
            }
            txtAccountNo.Text = entClientDto.can.ToString();
            this.txtLegalName.Text = entClientDto.bussClient.BussName;

          // The "000000000" format pads ParentRin with leading zeros, so 12345 becomes
          // "000012345"; non-CVOR clients get an empty field.
          txtCVOR.Text = (entClientDto.RinCoveInd == Constants.RinCvorInd.CVOR) ? entClientDto.ParentRin.ToString("000000000") : ""; // writing value in underlying text box field as in the format of "123456789"
            this.txtNscNumber.Text = entClientDto.NscNo;
        }

        /// <summary>
        /// Sets a default permit number first, from the supplement when it has a non-blank one and
        /// otherwise from the session, and then lets the RPT and RWC branches overwrite it with the
        /// number from an earlier record.
        /// </summary>
        private void fillPermitDetails(ODSupplementDto ODSupplementDto)
        {
            SessionContext context = ODOWSettings.SessionContext;
            if ((ODSupplementDto != null) && (StringUtil.isNotBlank(ODSupplementDto.PermitNbr)))
            {
                PermitNoTxt.Text = ODSupplementDto.PermitNbr;
            }
            else
            {
                PermitNoTxt.Text = context.PermitNo;
            }
            if (context.getIrpFunction().Equals("RPT"))
            {
                // The previous supplement is this supplement number minus one, so supplement 3
                // reads its number from supplement 2.
                var prevSupple = (short)(context.SupplementNbr - 1);
                ODSupplementDto supplementDto = odowServiceLocator.getODSupplementService()
                    .getSupplement(context.getCan(), context.PermitCd, context.PermitCcYy,
                    context.PermitSupSeqNo, prevSupple, context.PermitMm);
                PermitNoTxt.Text = supplementDto.PermitNbr;
            }
            else if (context.getIrpFunction().Equals(Constants.PayTransFunctions.RWC))
            {
                // For RWC, the permit with the latest effective date before this supplement is
                // found first; its account, code, year and month are then combined with the
                // session's sequence and supplement numbers to load the supplement whose permit
                // number is shown.
                ODPermitDto prevPermitDto2 = odowServiceLocator.getPermitService().getPrevPermitDtoMaxEffDT(context.getCan(), context.getPermitCd(), context.getPermitSupSeqNo(), context.SupplementNbr);
                ODSupplementDto supplementDto = odowServiceLocator.getODSupplementService().getSupplement(prevPermitDto2.AccountNbr, prevPermitDto2.PermitCD, prevPermitDto2.PermitCCYY, context.PermitSupSeqNo,context.SupplementNbr, prevPermitDto2.PermitMm);
                PermitNoTxt.Text = supplementDto.PermitNbr;
            }    
        }

        /// <summary>
        /// Computes the permit's travel windows from its effective date, route and load dimensions,
        /// then fills up to three start and end date pairs. The is2570Permit flag, set by reference
        /// in getSinglePermitDurationDates, picks between clearing the extra windows and the full
        /// window handling. The dates shown and the dates on odPermitDto are kept in step; the
        /// BefOverride hidden fields keep the last loaded or computed end dates with their time
        /// parts.
        /// </summary>
        private void fillSinglePermitDates(bool isDateOverride, ODPermitDto odPermitDto, ODSupplementDto ODSupplementDto, bool skipDateCalculation, DateTime permitEffDateofDB)
        {
            SessionContext context = UtilSettings.SessionContext;
            ODPermitService odPermitService = odowServiceLocator.getPermitService();

            // Starts from this supplement's route and load-dimension ids.
            int modifiedRouteUid = ODSupplementDto.RouteUid;
            int modifiedLdUid = ODSupplementDto.LdUid;
            // HPT and CPT take the route and load dimensions of the previous supplement instead.
            if (StringUtil.equalsIgnoreCaseOr(context.getIrpFunction(), new string[] { "HPT", "CPT" }))
            {
                ODSupplementDto supplementDtoToCalc = odowServiceLocator.getODSupplementService().getPrevsupplement(ODSupplementDto.AccountNbr,
                    ODSupplementDto.PermitCode, ODSupplementDto.PermitYear, ODSupplementDto.SupplimentSeqNbr,
                    ODSupplementDto.PermitMm, ODSupplementDto.SuppNbr);
                modifiedRouteUid = supplementDtoToCalc.RouteUid;
                modifiedLdUid = supplementDtoToCalc.LdUid;
            }
            McsPermitRouteDto routeDto = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(modifiedRouteUid);
            McsPermitOdowLoadDimDto loadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(modifiedLdUid);
            int duration = odPermitService.getSinglePermitDuration(StringUtil.ConvertToDateTime(odPermitDto.PermitEffDT), routeDto);
            bool is2570Permit = false;
            // Reloads the stored permit by the session keys; its weekend-travel flag feeds the
            // date calculation, and its stored dates decide the first-load branch further down,
            // while odPermitDto may hold values not yet saved.
            ODPermitDto odPermitDto1 = odPermitService.getPermitDto(context.PermitAccountNo, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo,context.PermitMm);
            // Only an exact "Y" turns weekend travel on.
            bool weekendTravelIndicator = odPermitDto1.WeekendTravelF == "Y" ? true : false;
            // Fills is2570Permit by reference and may add entries to the page's appErrors
            // collection, which the next branch checks.
            Dictionary<DateTime, bool> dates = odPermitService.getSinglePermitDurationDates(StringUtil.ConvertToDateTime(odPermitDto.PermitEffDT), loadDimDto, duration, ref is2570Permit, true, appErrors, routeDto.LaneType,context,weekendTravelIndicator);
            List<DateTime> dateStart = new List<DateTime>();
            List<DateTime> dateEnd = new List<DateTime>();
            // Outside the is2570Permit case, end date 1 and both extra windows are blanked on
            // screen only; odPermitDto's dates are left as they are, and start date 1 stays
            // editable except for HPT and RPT.
            if (is2570Permit == false)
            {
                txtEndDate1.Text = string.Empty;
                txtStartDate2.Text = string.Empty;
                txtEndDate2.Text = string.Empty;
                txtStartDate3.Text = string.Empty;
                txtEndDate3.Text = string.Empty;
                txtStartDate1.ReadOnly = false;
                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, new string[] { "HPT", "RPT" }))
                {
                    txtStartDate1.ReadOnly = true;
                }
            }
            else if (appErrors.size() > 0)
            {
                // Any error already collected, including those from the date calculation above,
                // leaves every date field and the permit record as they were.
                return;
            }
            else
            {
                // Override path: taken when isDateOverride is set, or when dates are not to be
                // recalculated and the authenticated override user holds the end-date override
                // activity code.
                if ((skipDateCalculation && OverrideAuthenticator1.IsAuthenticated && (OverrideAuthenticator1.UserActivityCode != null && OverrideAuthenticator1.UserActivityCode.Contains(Constants.OVERRIDE_USER_ACTICITY.OVERRIDE_END_DATE))) ||
                    isDateOverride)
                {
                    // A blank field becomes DateTime.MinValue, so cleared windows reach the permit
                    // as MinValue.
                    DateTime permitExpDateOne = (StringUtil.isNotBlank(txtEndDate1.Text) ? StringUtil.ConvertToDateTime(txtEndDate1.Text.Trim()) : DateTime.MinValue);
                    DateTime permitEffDateTwo = (StringUtil.isNotBlank(txtStartDate2.Text) ? StringUtil.ConvertToDateTime(txtStartDate2.Text.Trim()) : DateTime.MinValue);
                    DateTime permitExpDateTwo = (StringUtil.isNotBlank(txtEndDate2.Text) ? StringUtil.ConvertToDateTime(txtEndDate2.Text.Trim()) : DateTime.MinValue);
                    DateTime permitEffDateThree = (StringUtil.isNotBlank(txtStartDate3.Text) ? StringUtil.ConvertToDateTime(txtStartDate3.Text.Trim()) : DateTime.MinValue);
                    DateTime permitExpDateThree = (StringUtil.isNotBlank(txtEndDate3.Text) ? StringUtil.ConvertToDateTime(txtEndDate3.Text.Trim()) : DateTime.MinValue);

                    DateTime prevPermitExpDateOne = (StringUtil.isNotBlank(hdfEndDate1BefOverride.Value) ? StringUtil.ConvertToDateTime(hdfEndDate1BefOverride.Value) : DateTime.MinValue);
                    DateTime prevPermitExpDateTwo = (StringUtil.isNotBlank(hdfEndDate2BefOverride.Value) ? StringUtil.ConvertToDateTime(hdfEndDate2BefOverride.Value) : DateTime.MinValue);
                    DateTime prevPermitExpDateThree = (StringUtil.isNotBlank(hdfEndDate3BefOverride.Value) ? StringUtil.ConvertToDateTime(hdfEndDate3BefOverride.Value) : DateTime.MinValue);

                    // A typed end date is used only when its day differs from the stored one; if
                    // the day is the same, the stored value is kept together with its time of day.
                    if (permitExpDateOne.Date != prevPermitExpDateOne.Date)
                        odPermitDto.PermitExpDT = permitExpDateOne;
                    else
                        odPermitDto.PermitExpDT = prevPermitExpDateOne;

                    if (permitExpDateTwo.Date != prevPermitExpDateTwo.Date)
                        odPermitDto.PermitExpDt2 = permitExpDateTwo;
                    else
                        odPermitDto.PermitExpDt2 = prevPermitExpDateTwo;

                    if (permitExpDateThree.Date != prevPermitExpDateThree.Date)
                        odPermitDto.PermitExpDt3 = permitExpDateThree;
                    else
                        odPermitDto.PermitExpDt3 = prevPermitExpDateThree;

                    // Start dates 2 and 3 always come from the text boxes here; start date 1 and
                    // PermitEffDT are not touched.
                    odPermitDto.PermitEffDt2 = permitEffDateTwo;
                    odPermitDto.PermitEffDt3 = permitEffDateThree;
                    return;
                }
                // A postback without an override ignores typed end dates and restores them from
                // the BefOverride hidden fields, while start dates 2 and 3 are still read from the
                // screen.
                if (skipDateCalculation && Page.IsPostBack)
                {
                    DateTime permitEffDateTwo = (StringUtil.isNotBlank(txtStartDate2.Text) ? StringUtil.ConvertToDateTime(txtStartDate2.Text.Trim()) : DateTime.MinValue);
                    DateTime permitEffDateThree = (StringUtil.isNotBlank(txtStartDate3.Text) ? StringUtil.ConvertToDateTime(txtStartDate3.Text.Trim()) : DateTime.MinValue);

                    DateTime prevPermitExpDateOne = (StringUtil.isNotBlank(hdfEndDate1BefOverride.Value) ? StringUtil.ConvertToDateTime(hdfEndDate1BefOverride.Value) : DateTime.MinValue);
                    DateTime prevPermitExpDateTwo = (StringUtil.isNotBlank(hdfEndDate2BefOverride.Value) ? StringUtil.ConvertToDateTime(hdfEndDate2BefOverride.Value) : DateTime.MinValue);
                    DateTime prevPermitExpDateThree = (StringUtil.isNotBlank(hdfEndDate3BefOverride.Value) ? StringUtil.ConvertToDateTime(hdfEndDate3BefOverride.Value) : DateTime.MinValue);

                    odPermitDto.PermitExpDT = prevPermitExpDateOne;
                    odPermitDto.PermitEffDt2 = permitEffDateTwo;
                    odPermitDto.PermitExpDt2 = prevPermitExpDateTwo;
                    odPermitDto.PermitEffDt3 = permitEffDateThree;
                    odPermitDto.PermitExpDt3 = prevPermitExpDateThree;
                    return;
                }
                if ((ODSupplementDto.SuppStateInd == "I" || ODSupplementDto.SuppTypeInd == ODOWConstants.PermitSupplementType.HOLD_PERMIT || ODSupplementDto.SuppTypeInd == ODOWConstants.PermitSupplementType.REPLACEMENT)
                    || (ODSupplementDto.QueueId > 0 && odPermitDto.PermitAppStatus != "NS" && permitEffDateofDB.Date.Equals(StringUtil.ConvertToDateTime(txtStartDate1.Text).Date))
                 ||  odPermitDto.PermitAppStatus == "A")
                {
                    txtEndDate1.Text = StringUtil.DateToString(odPermitDto.PermitExpDT);
                    hdfEndDate1BefOverride.Value = StringUtil.DateTimeToString(odPermitDto.PermitExpDT);

                    txtStartDate2.Text = StringUtil.DateToString(odPermitDto.PermitEffDt2);
                    txtEndDate2.Text = StringUtil.DateToString(odPermitDto.PermitExpDt2);
                    hdfEndDate2BefOverride.Value = StringUtil.DateTimeToString(odPermitDto.PermitExpDt2);

                    txtStartDate3.Text = StringUtil.DateToString(odPermitDto.PermitEffDt3);
                    txtEndDate3.Text = StringUtil.DateToString(odPermitDto.PermitExpDt3);
                    hdfEndDate3BefOverride.Value = StringUtil.DateTimeToString(odPermitDto.PermitExpDt3);
                }
                else
                {
                    // On the first load, a stored permit that already has both dates shows them
                    // unchanged. This branch also fills hdfEndDate1, hdfStartDate2 and the other
                    // plain hidden fields, which the other branches of this method leave alone.
                    if (!skipDateCalculation && !Page.IsPostBack)
                    {
                        if (odPermitDto1.PermitEffDT != DateTime.MinValue && odPermitDto1.PermitExpDT != DateTime.MinValue)//db value
                        {
                            txtEndDate1.Text = StringUtil.DateToString(odPermitDto.PermitExpDT);
                            hdfEndDate1.Value = txtEndDate1.Text;
                            hdfEndDate1BefOverride.Value = StringUtil.DateTimeToString(odPermitDto.PermitExpDT);

                            txtStartDate2.Text = StringUtil.DateToString(odPermitDto.PermitEffDt2);
                            hdfStartDate2.Value = txtStartDate2.Text;
                            txtEndDate2.Text = StringUtil.DateToString(odPermitDto.PermitExpDt2);
                            hdfEndDate2.Value = txtEndDate2.Text;
                            hdfEndDate2BefOverride.Value = StringUtil.DateTimeToString(odPermitDto.PermitExpDt2);

                            txtStartDate3.Text = StringUtil.DateToString(odPermitDto.PermitEffDt3);
                            hdfStartDate3.Value = txtStartDate3.Text;
                            txtEndDate3.Text = StringUtil.DateToString(odPermitDto.PermitExpDt3);
                            hdfEndDate3.Value = txtEndDate3.Text;
                            hdfEndDate3BefOverride.Value = StringUtil.DateTimeToString(odPermitDto.PermitExpDt3);
                            return;
                        }
                    }

                    // Splits the date map into parallel lists of window starts and ends; index 0
                    // of both lists is read next, so at least one window is expected.
                    odPermitService.getSingleTripStartDateEndDateList(dates, ref dateStart, ref dateEnd);

                    txtStartDate1.Text = StringUtil.DateToString(dateStart[0]);
                    odPermitDto.PermitEffDT = StringUtil.ConvertToDateTime(dateStart[0]);
                    txtEndDate1.Text = StringUtil.DateToString(dateEnd[0]);
                    odPermitDto.PermitExpDT = dateEnd[0];
                    hdfEndDate1BefOverride.Value = StringUtil.DateTimeToString(dateEnd[0]);

                    // Each extra window is filled when the service returned one and otherwise
                    // cleared to empty text and MinValue; with two windows, for example, window 3
                    // is cleared.
                    if (dateStart.Count > 1)
                    {
                        txtStartDate2.Text = StringUtil.DateToString(dateStart[1]);
                        odPermitDto.PermitEffDt2 = dateStart[1];
                        txtEndDate2.Text = StringUtil.DateToString(dateEnd[1]);
                        odPermitDto.PermitExpDt2 = dateEnd[1];
                        hdfEndDate2BefOverride.Value = StringUtil.DateTimeToString(dateEnd[1]);
                    }
                    else
                    {
                        txtStartDate2.Text = string.Empty;
                        odPermitDto.PermitEffDt2 = DateTime.MinValue;
                        txtEndDate2.Text = string.Empty;
                        odPermitDto.PermitExpDt2 = DateTime.MinValue;
                        hdfEndDate2BefOverride.Value = string.Empty;
                    }
                    if (dateStart.Count > 2)
                    {
                        txtStartDate3.Text = StringUtil.DateToString(dateStart[2]);
                        odPermitDto.PermitEffDt3 = dateStart[2];
                        txtEndDate3.Text = StringUtil.DateToString(dateEnd[2]);
                        odPermitDto.PermitExpDt3 = dateEnd[2];
                        hdfEndDate3BefOverride.Value = StringUtil.DateTimeToString(dateEnd[2]);
                    }
                    else
                    {
                        txtStartDate3.Text = string.Empty;
                        odPermitDto.PermitEffDt3 = DateTime.MinValue;
                        txtEndDate3.Text = string.Empty;
                        odPermitDto.PermitExpDt3 = DateTime.MinValue;
                        hdfEndDate3BefOverride.Value = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Loads the current supplement's fee rows, waives them if needed, keeps only the relevant
        /// fee types, recomputes TXF rows, totals and binds the grid, then locks the waive boxes
        /// and, for CPT, runs the cancellation check.
        /// </summary>
        private void fillFeeDetailsGrid(SessionContext context)
        {
            int can = context.PermitAccountNo;
            string permitCode = context.PermitCd;
            short year = context.PermitCcYy;
            short month = context.PermitMm;
            int seqNo = context.PermitSupSeqNo;
            short suppNbr = context.getSupplementNbr();
            ODSupplementDto ODSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(can, permitCode, year, seqNo, suppNbr, month);
            string FeeType = "";
            string FeeTypeEmailFax = "";
            List<ODSuppFeeDto> ODSuppFeeDtoList = SetRowsIntoGrid(context, ODSupplementDto);

            //Farm plate indicator validation rule

            bool SpecialConditionWaiveFee = false;

            ODPermitDto ODPermitDto1 = odowServiceLocator.getPermitService().getPermitDto(can, permitCode, year, seqNo, month);
            // A farm-plate permit waives every row with a zero admin fee, and the rule sets are
            // not checked.
            if (ODPermitDto1.FarmPltVehF == Constants.YES)
            {
                foreach (ODSuppFeeDto dto in ODSuppFeeDtoList)
                {
                    dto.Adm_FeeAmount = 0;
                    dto.Waiveflag = true;
                    dto.WaiverF = Constants.YES;
                }
                SpecialConditionWaiveFee = true;
            }
            else
            {

                ODAccountDto ODAccountDto1 = odowServiceLocator.getAccountService().getODAccountDtoByAccountNbr(context.getCan());
                List<PermitRuleParamVo> lstPermitRuleParamVo = new List<PermitRuleParamVo>();
                PermitRuleParamVo paramVO = new PermitRuleParamVo();
                // The rule sets are evaluated against one parameter, the account's exemption type
                // in upper case and trimmed.
                paramVO.DataType = "TEXT"; paramVO.ParamName = "ACCOUNT TYPE"; paramVO.ParamValue = ODAccountDto1.ExemptionType.ToUpper().Trim();
                lstPermitRuleParamVo.Add(paramVO);

                List<XElement> collection = new List<XElement>();
                SpecialConditionService ssc = odowServiceLocator.GetSpecialConditionService();

                // Rule sets for Billing and WAIVE_FEE are loaded and then narrowed to those with
                // reference code WAIVE_FLAG.
                collection.AddRange(ssc.GetRulsetCollection(XmlCollectionElement.Billing, ExecutionType.WAIVE_FEE,
                            0, false));

                collection = ssc.GetRulsetCollectionByRefCode(collection, "WAIVE_FLAG", null).ToList();


                AppErrors errors = new AppErrors();
                foreach (XElement xRuleSetToExecute in collection)
                {
                    bool isRuleSetPassed = false;
                    XMLCondBussinessRuleVO xmlCondBussinessRuleVO = ssc.XEelementToXMLCondBussinessRuleVO(xRuleSetToExecute, context);

                    errors.addAppErrors(ssc.ValidateXMLCondBussinessRuleVO(xmlCondBussinessRuleVO, lstPermitRuleParamVo, ref isRuleSetPassed));

                    // Any passing rule set waives all rows; if several pass, the rows are just
                    // waived again with the same values.
                    if (isRuleSetPassed)
                    {
                        foreach (ODSuppFeeDto dto in ODSuppFeeDtoList)
                        {
                            dto.Adm_FeeAmount = 0;
                            dto.Waiveflag = true;
                            dto.WaiverF = Constants.YES;
                        }

                        SpecialConditionWaiveFee = true;
                    }
                }
            }


            // The supplement type chooses the fee type, and new, renew and replacement supplements
            // use their fleet variant when FleetPermitF is "Y"; any other type leaves FeeType
            // empty, and then no rows are filtered out.
            if (ODSupplementDto.SuppTypeInd == ODOWConstants.PermitSupplementType.NEW_PERMIT)
            {
                if (ODSupplementDto.FleetPermitF!=null && ODSupplementDto.FleetPermitF != "" && ODSupplementDto.FleetPermitF == "Y")
                {
                    FeeType = Constants.OdowFeeType.NFP;
                }
                else
                {
                FeeType = Constants.OdowFeeType.NPF; }
            }
            else if (ODSupplementDto.SuppTypeInd == ODOWConstants.PermitSupplementType.AMEND_PERMIT)
            {
                FeeType = Constants.OdowFeeType.AMF;
            }
            else if (ODSupplementDto.SuppTypeInd == ODOWConstants.PermitSupplementType.RENEW_PERMIT)
            {
                if (ODSupplementDto.FleetPermitF != null && ODSupplementDto.FleetPermitF != "" && ODSupplementDto.FleetPermitF == "Y")
                {
                    FeeType = Constants.OdowFeeType.RLF;
                }
                else
                {
                FeeType = Constants.OdowFeeType.RNF; }
            }
            else if (ODSupplementDto.SuppTypeInd == ODOWConstants.PermitSupplementType.REPLACEMENT)
            {
                if (ODSupplementDto.FleetPermitF != null && ODSupplementDto.FleetPermitF != "" && ODSupplementDto.FleetPermitF == "Y")
                {
                    FeeType = Constants.OdowFeeType.RFP;
                }
                else
                {
                FeeType = Constants.OdowFeeType.RPF; }
            }
             else if (ODSupplementDto.SuppTypeInd == ODOWConstants.PermitSupplementType.HOLD_PERMIT)
            {
                FeeType = Constants.OdowFeeType.HPT;
            }
            else if (ODSupplementDto.SuppTypeInd == ODOWConstants.PermitSupplementType.NEW_REQUEST)
            {
                FeeType = Constants.OdowFeeType.VCF;
            }
            else if (ODSupplementDto.SuppTypeInd == ODOWConstants.PermitSupplementType.CANCEL_PERMIT)
            {
                FeeType = Constants.OdowFeeType.RFF;
            }           

            //Added for Email and Plate Fee
            if (ElecDelDdl.SelectedValue.Trim() == "F")
            {
                // Delivery code F keeps the AFF row and E or M keep AFE; any other code leaves the
                // delivery fee type empty.
                FeeTypeEmailFax = Constants.OdowFeeType.AFF;
            }
            else if ((ElecDelDdl.SelectedValue.Trim() == "E") || (ElecDelDdl.SelectedValue.Trim() == "M"))
            {
                FeeTypeEmailFax = Constants.OdowFeeType.AFE;
            }

            if (FeeType != "")
            {
                // Only rows for the chosen fee type, the delivery fee type and TXF stay in the
                // grid.
                ODSuppFeeDtoList = ODSuppFeeDtoList.Where(a => a.Adm_FeeType == FeeType || a.Adm_FeeType == FeeTypeEmailFax || a.Adm_FeeType == Constants.OdowFeeType.TXF).ToList();
                }
            // Sum of the kept non-TXF amounts after waivers, so waived rows add nothing to the
            // base.
            decimal TaxFee = ODSuppFeeDtoList.Where(a => a.Adm_FeeType != Constants.OdowFeeType.TXF).Select(a => a.Adm_FeeAmount).Sum();
            // A blank adjustment counts as zero. Any text that is not a number also counts as
            // zero.
            decimal manAdjAmt;
            // A negative adjustment parses as well and lowers the TXF amount.
            if (!decimal.TryParse(txtManualAdjAmt.Text.Trim(), out manAdjAmt)) manAdjAmt = 0;
            // Each TXF row's Ori_FeeAmount divided by IdenticalPermits acts as a percentage of
            // base plus adjustment: with a base of 200, no adjustment, Ori_FeeAmount 13 and one
            // identical permit, the row is 26, and with two identical permits it is 13. A zero
            // IdenticalPermits throws DivideByZeroException.
            ODSuppFeeDtoList.Where(a => a.Adm_FeeType == Constants.OdowFeeType.TXF).ToList()
                .ForEach(a => a.Adm_FeeAmount = ((TaxFee * (a.Ori_FeeAmount / a.IdenticalPermits))
                / new decimal(100))
                + ((manAdjAmt * (a.Ori_FeeAmount / a.IdenticalPermits))
                / new decimal(100)));

            // Totals are counted after the TXF rows are recomputed, so they include them.
            countTotalFees(ODSuppFeeDtoList);

            FeeDetailsGrid.DataSource = ODSuppFeeDtoList;
            FeeDetailsGrid.DataBind();

            // External users, and fees already waived by a flag or rule, cannot toggle the waive
            // boxes.
            if (context.IsInternal==false || SpecialConditionWaiveFee)
            {
                foreach (GridViewRow row in FeeDetailsGrid.Rows)
                {
                    (row.FindControl("GridWaiveChk") as CheckBox).Enabled = false;
                }
            }

            if (context.IrpFunction.ToUpper().Trim() == Constants.OdowFeeType.CPT.ToUpper())
            {
                // The total includes the TXF rows and any zeroed waived rows.
                var feeAdminFee = ODSuppFeeDtoList.Sum(a => a.Adm_FeeAmount); // For vce
                AppErrors appErrors = validateCancellation(context, feeAdminFee);
                SetValidateMessage(appErrors);
            }
        }

        /// <summary>
        /// Shows the original supplement's individual fee as the credit applied and sets the net
        /// amount due from the cancellation timing.
        /// </summary>
        public AppErrors validateCancellation(SessionContext context, decimal feeAdminFee)
        {
            AppErrors appErrors = new AppErrors();
            int can = context.PermitAccountNo;
            string permitCode = context.PermitCd;
            short year = context.PermitCcYy;
            short month = context.PermitMm;
            int seqNo = context.PermitSupSeqNo;
            short suppNbr = context.getSupplementNbr();
            decimal resultFee = 0;
            ODSupplementDto supplementDtoForIndFee = odowServiceLocator.getODSupplementService().getSupplement(can, permitCode, year, seqNo, 0, month);//In case of cancellation there will be only one fee become the fee has been applied at original supplement
            //Fee Used for cancellation
            txtCreditApllied.Text = StringUtil.amtToString(supplementDtoForIndFee.IndividualFee);
            // For SVC and VCE categories the net amount due is left at zero; every other category
            // goes through the timing rules.
            if (!StringUtil.equalsIgnoreCaseOr(context.PermitCategory, new string[] { ODOWConstants.PermitCategory.SVC, ODOWConstants.PermitCategory.VCE }))//For Service and VCE skip
            {

                ODSupplementDto odSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(can, permitCode, year, seqNo, suppNbr, month);
                // Issue and effective dates come from the history of the previous supplement, and
                // the cancel date is this supplement's effective date.
                ODPermitHistDto odPermitHistDto = odowServiceLocator.getPermitService().getPermitHistDtoForEnq(can, permitCode, year, seqNo, (int)month, suppNbr - 1);
                DateTime permitHistIssueDate = odPermitHistDto.PermitIssueTS.Date;
                DateTime permitEffDate = StringUtil.ConvertToDateTime(odPermitHistDto.PermitEffDT).Date;
                DateTime permitCancelDate = odSupplementDto.SuppEffDate.Date;
                int vceCancellationDays = Convert.ToInt32(ODOWSettings.permitVCECancellationDays);
                if (odSupplementDto != null)
                {
                    // Project Permit Special Case:START
                    if (context.PermitCategory == ODOWConstants.PermitCategory.PROJECT && !StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-1"))
                    {
                        // if permit not started fee shown is admin fee - ind fee, If permit started then Ind Fee = Admin Fee
                        if (permitEffDate.Date > DateTime.Now.Date)
                        {
                            // Project permit not yet started: with an admin fee of 300 and an
                            // individual fee of 100, the net due is 200; once it has started it is
                            // the full 300.
                            resultFee = (feeAdminFee - supplementDtoForIndFee.IndividualFee);
                        }
                        else
                        {
                            resultFee = feeAdminFee;
                        }

                    }
                    // Project Permit Special Case:END
                    else if (permitHistIssueDate == DateTime.Now.Date) //VCE cancelled the permit on same day
                    {
                        // A permit issued today is credited the whole individual fee, so a fee of
                        // 100 gives -100 whatever the admin fee is.
                        resultFee = (-1 * supplementDtoForIndFee.IndividualFee);
                    }
                    else if (permitCancelDate > permitHistIssueDate.AddDays(vceCancellationDays)) //VCE cancelled after the cancellation period
                    {
                        // A cancel date past the window gives the full fee: issued on the 1st with
                        // a 3-day window, a cancel on the 5th is after the 4th.
                        resultFee = feeAdminFee;
                    }
                    else
                    {
                        // Inside the window and issued before today, a permit not yet started
                        // gives the fee minus the individual fee.
                        if (permitHistIssueDate < DateTime.Now.Date && permitEffDate > DateTime.Now.Date && DateTime.Now.Date < permitHistIssueDate.AddDays(vceCancellationDays))//VCE issued previous day, permit not started yet
                        {
                            resultFee = (feeAdminFee - supplementDtoForIndFee.IndividualFee);
                        }
                        else if (permitHistIssueDate < DateTime.Now.Date && permitEffDate <= DateTime.Now.Date && DateTime.Now.Date < permitHistIssueDate.AddDays(vceCancellationDays))
                        {
                            // A started permit loses only half the individual fee, so 300 and 100
                            // give 250.
                            resultFee = (feeAdminFee - (supplementDtoForIndFee.IndividualFee * new decimal(0.5)));//VCE issued previous day, permit started, 50%
                        }
                        else
                        {
                            // Any other case, such as today falling on or after the window end,
                            // gives the full fee.
                            resultFee = feeAdminFee;
                        }
                    }
                    txtNetAmountDue.Text = StringUtil.amtToString(resultFee);
                }
            }
            else //For Service Plate.
            {
                // SVC and VCE permits show the starting result of zero.
                txtNetAmountDue.Text = StringUtil.amtToString(resultFee);
            }
            return appErrors;
        }
    }
}
