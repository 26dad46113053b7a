/*
 * Builds the records behind the IRP permit details and check-requirements pages and routes their
 * requests. HandlePermitView binds a fresh PermitDetailsVM from the request. On a postback it
 * sends the model to a handler chosen by the posted button name; otherwise PermitView_Load fills
 * the model from an encrypted permit link or from the session. The shared webContext supplies
 * user, office, workstation, account and supplement values to the builders, and the load path
 * writes supplement and account values back into it. Zip codes are put into database form before
 * the proceed and back handlers run.
 */
using System;
using System.Collections.Generic;
using Utility.Core.MVC;
using Utility.Core.Models;
using Utility.Core.Models.Address;
using Utility.Core.Models.Comments;
using Utility.Core.Models.Permit;
using Utility.Core.Util;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Constant;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.ControllerConstants;
using EntServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using System.Linq;
using Microsoft.AspNetCore.Http;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Authorization;

namespace EntMvc.Core.Controllers
{
    public partial class IRPPermitController : BaseController
    {
        #region for Permit Details
        /// <summary>
        /// Returns one owner address DTO for each address whose AddressType is exactly "P" or "M";
        /// other types are skipped, so a list with none of these yields an empty list. Both
        /// branches fill the same fields except AttnTo, which is copied only for "M" and left empty
        /// for "P".
        /// </summary>
        private List<McsPmtOwnerAddrDto> setMcsPmtOwnerAddrDto(WebSessionContext webContext, PermitDetailsVM model)
        {
            logger.debug("Entering IRPPermitController.setMcsPmtOwnerAddrDto()");

            List<McsPmtOwnerAddrDto> mcsPmtOwnerAddrDtoList = new List<McsPmtOwnerAddrDto>();

            try
            {

                List<AddressVM> listAddressVM = new List<AddressVM>();

                listAddressVM = model.Addressess;

                // A null Addressess makes the foreach throw, and the catch below rethrows that
                // failure wrapped.
                foreach (AddressVM temp in listAddressVM)
                {
                    if (temp.AddressType == "P")
                    {
                        McsPmtOwnerAddrDto mcsPmtOwnerAddrDto = new McsPmtOwnerAddrDto();
                        mcsPmtOwnerAddrDto.AddrType = "P";
                        mcsPmtOwnerAddrDto.AddrLine1 = temp.AddrLine1;
                        mcsPmtOwnerAddrDto.City = temp.City;
                        // A null zip is stored as an empty string; only non-null zips pass through
                        // convertZipCodeForDatabase.
                        mcsPmtOwnerAddrDto.Zip = (temp.Zip != null) ? AppUtil.convertZipCodeForDatabase(temp.Zip) : string.Empty;
                        mcsPmtOwnerAddrDto.Jur = temp.Jur;
                        mcsPmtOwnerAddrDto.County = StringUtil.trimToEmpty(temp.County);
                        mcsPmtOwnerAddrDto.CountyCd = string.Empty;
                        mcsPmtOwnerAddrDto.Country = temp.Country;
                        // AddrLine2 is never taken from the view model: it is a single space, and
                        // ZipDpbc is zero, in both branches.
                        mcsPmtOwnerAddrDto.AddrLine2 = " ";
                        mcsPmtOwnerAddrDto.ZipDpbc = 0;
                        mcsPmtOwnerAddrDto.Can = StringUtil.ConvertToInt(model.Can);
                        // A temporary breakdown permit reuses the old fleet expiration year held
                        // in the session. Any other permit takes the year of model.EffDate, or the
                        // current year when EffDate is blank.
                        if (webContext.SupplementDesc == "TEMPORARY BREAKDOWN PERMIT")
                        {
                            mcsPmtOwnerAddrDto.FlExpCcyy = webContext.OldFleetExpCcYy;
                        }
                        else
                        {
                            if (StringUtil.isNotBlank(model.EffDate))
                            {
                                DateTime deffdate = StringUtil.ConvertToDateTime(model.EffDate);
                                mcsPmtOwnerAddrDto.FlExpCcyy = (short)deffdate.Year;
                            }
                            else
                            {
                                mcsPmtOwnerAddrDto.FlExpCcyy = (short)DateTime.Now.Year;
                            }
                        }

                        mcsPmtOwnerAddrDto.LastUpdTs = DateTime.Now;
                        mcsPmtOwnerAddrDto.LastUpdUserid = webContext.UserId;
                        mcsPmtOwnerAddrDto.OfficeId = webContext.OfficeId;
                        mcsPmtOwnerAddrDto.WorkStationId = webContext.WorkstationId;
                        mcsPmtOwnerAddrDto.AttnTo = string.Empty;
                        // The indicator is "V" when the override flag is blank or "N" in any case,
                        // so "n" gives "V" and "Y" gives "O".
                        mcsPmtOwnerAddrDto.ValidAddressInd = (StringUtil.isBlank(temp.addressOverridenFlag) || StringUtil.equalsIgnoreCase(temp.addressOverridenFlag, "N")) ? "V" : "O";
                        mcsPmtOwnerAddrDtoList.Add(mcsPmtOwnerAddrDto);
                    }
                    // The mailing branch mirrors the physical one. The only difference is that the
                    // attention line is carried over from the address.
                    if (temp.AddressType == "M")
                    {
                        McsPmtOwnerAddrDto mcsPmtOwnerAddrDto = new McsPmtOwnerAddrDto();
                        mcsPmtOwnerAddrDto.AddrType = "M";
                        mcsPmtOwnerAddrDto.AddrLine1 = temp.AddrLine1;
                        mcsPmtOwnerAddrDto.City = temp.City;
                        mcsPmtOwnerAddrDto.Zip = (temp.Zip != null) ? AppUtil.convertZipCodeForDatabase(temp.Zip) : string.Empty;
                        mcsPmtOwnerAddrDto.Jur = temp.Jur;
                        mcsPmtOwnerAddrDto.County = StringUtil.trimToEmpty(temp.County);
                        mcsPmtOwnerAddrDto.CountyCd = string.Empty;
                        mcsPmtOwnerAddrDto.Country = temp.Country;
                        mcsPmtOwnerAddrDto.AddrLine2 = " ";
                        mcsPmtOwnerAddrDto.ZipDpbc = 0;
                        mcsPmtOwnerAddrDto.Can = StringUtil.ConvertToInt(model.Can);
                        if (webContext.SupplementDesc == "TEMPORARY BREAKDOWN PERMIT")
                        {
                            mcsPmtOwnerAddrDto.FlExpCcyy = webContext.OldFleetExpCcYy;
                        }
                        else
                        {
                            if (StringUtil.isNotBlank(model.EffDate))
                            {
                                DateTime deffdate = StringUtil.ConvertToDateTime(model.EffDate);
                                mcsPmtOwnerAddrDto.FlExpCcyy = (short)deffdate.Year;
                            }
                            else
                            {
                                mcsPmtOwnerAddrDto.FlExpCcyy = (short)DateTime.Now.Year;
                            }
                        }
                        mcsPmtOwnerAddrDto.LastUpdTs = DateTime.Now;
                        mcsPmtOwnerAddrDto.LastUpdUserid = webContext.UserId;
                        mcsPmtOwnerAddrDto.OfficeId = webContext.OfficeId;
                        mcsPmtOwnerAddrDto.WorkStationId = webContext.WorkstationId;
                        mcsPmtOwnerAddrDto.AttnTo = temp.AttnTo;
                        mcsPmtOwnerAddrDto.ValidAddressInd = (StringUtil.isBlank(temp.addressOverridenFlag) || StringUtil.equalsIgnoreCase(temp.addressOverridenFlag, "N")) ? "V" : "O";
                        mcsPmtOwnerAddrDtoList.Add(mcsPmtOwnerAddrDto);
                    }

                }
            }
            catch (Exception ex)
            {
                // The log entry holds the records built so far, serialized as XML, to show how far
                // the loop got. The rethrow keeps the original exception as the inner exception.
                logger.fatal("Exception in IRPPermitController.setMcsPmtOwnerAddrDto(): " + ex.Message + ">>" + StringUtil.getSerializedXml(typeof(McsPmtOwnerAddrDto), mcsPmtOwnerAddrDtoList), ex);
                throw new Exception("Exception in IRPPermitController.setMcsPmtOwnerAddrDto(): " + ex.Message, ex);
            }
            logger.debug("Exiting IRPPermitController.setMcsPmtOwnerAddrDto()");

            return mcsPmtOwnerAddrDtoList;
        }
        /// <summary>
        /// When cdSrvcFeeTypeDto is null, the passed-in mvSrvcTransFeeDto is returned untouched.
        /// Otherwise a new DTO replaces it, so the caller must use the return value.
        /// </summary>
        private MvSrvcTransFeeDto SetSrvcTransFeeDto(MvSrvcTransFeeDto mvSrvcTransFeeDto,
            McsPmtSupFeeDto mcsPmtSupFeeDto, CdSrvcFeeTypeDto cdSrvcFeeTypeDto,
            decimal invoiceAmtDueUsd, WebSessionContext webContext, int noOfPermits)
        {
            logger.debug("Entering IRPPermitController.SetSrvcTransFeeDto()");
            try
            {

                if (cdSrvcFeeTypeDto != null)
                {
                    mvSrvcTransFeeDto = new MvSrvcTransFeeDto();
                    mvSrvcTransFeeDto.SrvcTransFeeNm = cdSrvcFeeTypeDto.SrvcFeeType;
                    mvSrvcTransFeeDto.SrvcTransGlCd = cdSrvcFeeTypeDto.FeeGlCd;
                    mvSrvcTransFeeDto.OfficeId = webContext.OfficeId;
                    // A waive flag of "Y" (any case) zeroes the fee and sets OverF to "Y".
                    // Otherwise the fee is the per-permit amount times noOfPermits, e.g. 15.00
                    // with 3 permits gives 45.00.
                    mvSrvcTransFeeDto.SrvcFeeAmt = StringUtil.equalsIgnoreCase(mcsPmtSupFeeDto.WaiveF, "Y") ? decimal.Zero :
                        cdSrvcFeeTypeDto.SrvcFeeAmt * noOfPermits;
                    // DateTime.Today carries only the date part, with the time at midnight.
                    mvSrvcTransFeeDto.SrvcTransDt = DateTime.Today;
                    mvSrvcTransFeeDto.OrAmt = decimal.Zero;
                    mvSrvcTransFeeDto.OrAuth = "";
                    mvSrvcTransFeeDto.OverF = StringUtil.equalsIgnoreCase(mcsPmtSupFeeDto.WaiveF, "Y") ? "Y" : "N";
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in IRPPermitController.SetSrvcTransFeeDto(): " + ex.Message + ">>" + StringUtil.getSerializedXml(typeof(MvSrvcTransFeeDto), mvSrvcTransFeeDto), ex);
                throw new Exception("Exception in IRPPermitController.SetSrvcTransFeeDto(): " + ex.Message, ex);
            }
            logger.debug("Exiting IRPPermitController.SetSrvcTransFeeDto()");
            return mvSrvcTransFeeDto;
        }

        #endregion

        #region PermitDetails_withOverridde

        /// <summary>
        /// Acts only when the hidden VIN field arrives as "O": it sets VINOverride, logs a "VIN
        /// OVERRIDE" activity and queues message IRPVEH397. Resetting the field to "V" means a
        /// later post carrying that value skips this block. The permit details view is returned
        /// either way.
        /// </summary>
        private ActionResult PermitDetails_VINOverride(PermitDetailsVM permitDetailsVM, IFormCollection incommingFormCollection)
        {
            // Clearing ModelState makes the view render the values changed here instead of the
            // posted ones.
            ModelState.Clear();

            if (permitDetailsVM.hfVINValidated == "O")
            {
                permitDetailsVM.VINOverride = true;
                permitDetailsVM.hfVINValidated = "V";
                // The activity entry is stamped with the current calendar year, converted to a
                // short.
                Int16 year = StringUtil.ConvertToShort(DateTime.Today.Year.ToString());
                string permitNo = permitDetailsVM.PermitNo;
                // A blank permit type skips the activity-code lookup, and the log receives an
                // empty type.
                string activityCode = StringUtil.isBlank(permitDetailsVM.PermitType) ? string.Empty : _PermitQueryService.getPermitActivityCode(permitDetailsVM.PermitType, webContext.IrpFunction);
                string permitType = StringUtil.isBlank(permitDetailsVM.PermitType) ? string.Empty : permitDetailsVM.PermitType;
                _ActivityLog.addActivityToLog(Convert.ToChar(AppType.ENT_PERMIT), webContext.UserId, webContext.OfficeId, webContext.WorkstationId, webContext.IPAddress, "VIN OVERRIDE", webContext.AccountNumber, (int)webContext.SupplementNbr, permitType, year, 0, 0, 0, permitNo, string.Empty, string.Empty, 0, webContext.ToSessionContext());
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH397));
            }
            return View(DisplayPage.IRPPermit_PermitDetails.ToString(), permitDetailsVM);
        }

        #region BodyStyleDdl_SelectedIndexChanged 1 converted 10/5/2023
        private void BodyStyleDdl_SelectedIndexChanged(PermitDetailsVM permitDetailsVM)
        {
            setBodyStyle(permitDetailsVM);
        }
        #endregion

        /// <summary>
        /// Only the "BodyType" dropdown triggers work, by reapplying the body style to the model.
        /// The method always returns null, so the caller must build the response itself.
        /// </summary>
        private ActionResult PermitDetails_Custom(PermitDetailsVM model)
        {
            ActionResult result = null;
            ModelState.Clear();
            switch (((BaseViewModel)model).Form_Dropdown_Name)
            {
                case "BodyType":
                    BodyStyleDdl_SelectedIndexChanged(model);
                    break;
                default:
                    break;

            }
            // The refresh is done: the page's next post is a button's, not the dropdown's.
            model.Form_Dropdown_Name = null;
            return result;
        }

        #endregion

        #region partial results


        #region syn converted 10/6/2023
        /// <summary>
        /// Model binding runs once on a new PermitDetailsVM before either branch, so every handler
        /// receives the posted or query values. An unrecognised button name leaves the result null.
        /// </summary>
        private ActionResult HandlePermitView(IFormCollection incommingFormCollection)
        {
            ActionResult result = null;

            PermitDetailsVM model = new PermitDetailsVM();
            // Wait() blocks the request thread until the async binding finishes.
            TryUpdateModelAsync<PermitDetailsVM>(model).Wait();

            // Both override-display flags start false. Only the load path following a permit link
            // turns them on.
            model.isOverridenFlagDisplay = false;
            model.isVehOverridenFlagDisplay = false;


            if (IsPostBack)
            {
                // Zip normalization happens only when binding produced no errors; with errors, the
                // handlers receive the zips as posted.
                if (ModelState.IsValid)
                {
                    ModelState.Clear();
                    // Only the first two addresses are normalized. Addresses after the second keep
                    // their posted zip.
                    if (model.Addressess.Count > 0)
                    {
                        if (model.Addressess[0].Zip != null)
                        {
                            model.Addressess[0].Zip = Utility.Standard.Util.Constants.AppUtil.convertZipCodeForDatabase(model.Addressess[0].Zip);
                        }

                        if (model.Addressess.Count > 1 && model.Addressess[1].Zip != null)
                        {
                            model.Addressess[1].Zip = Utility.Standard.Util.Constants.AppUtil.convertZipCodeForDatabase(model.Addressess[1].Zip);
                        }
                    }
                }

                switch (((BaseViewModel)model).form_button_Name)
                {
                    case Buttons.btn_Proceed:
                        result = PermitView_Proceed(model, incommingFormCollection);
                        break;

                    case Buttons.btn_AddtoEnt:
                        result = PermitView_AddtoEnt(model);
                        break;

                    case Buttons.btn_Back:
                        result = PermitView_Back(model);
                        break;

                    case Buttons.btn_Cancel:
                        result = PermitView_Cancel(model);
                        break;

                    // Cancel payment deliberately receives a new empty model, so no posted values
                    // reach CancelPayment.
                    case Buttons.btn_CancelPayment:
                        PermitDetailsVM model1 = new PermitDetailsVM();
                        result = CancelPayment(model1);
                        break;

                    case Buttons.btn_Close:
                        result = Quit();
                        break;

                    default:
                        break;
                }
            }
            else
            {
                result = PermitView_Load(model);
            }

            return result;

        }
        #endregion

        #region syn converted 10/5/2023
        /// <summary>
        /// Shares AddToEntAndCProceed with the proceed button, passing false where proceed passes
        /// true.
        /// </summary>
        [NonAction]
        private ActionResult PermitView_AddtoEnt(PermitDetailsVM model)
        {
            ActionResult result = null;
            result = AddToEntAndCProceed(false, model);
            return result;

        }
        #endregion



        #region syn converted 10/6/2023
        /// <summary>
        /// Backs out the session's previous service transaction. With no errors, it stores the
        /// non-overridable messages in IrpMessage, selects the services side menu and quits. With
        /// errors, it copies them into ModelState and redisplays the check-requirements page.
        /// </summary>
        [NonAction]
        private ActionResult PermitView_Cancel(PermitDetailsVM model)
        {
            AppErrors appErrorsTransBacOut = new AppErrors();
            // The stored transaction id is converted with Convert.ToInt32, which throws if the
            // value is not numeric.
            int previousServiceTransId = Convert.ToInt32(_TransLogQueryService.getOldServiceTransId(webContext.SessionNbr));
            appErrorsTransBacOut = _TransLogCommandService.permitBackOut(previousServiceTransId, "", webContext.ToSessionContext(), "", UtilSettings.BaseJuris, null);
            if (AppUtil.extractErrors(appErrorsTransBacOut) == null)
            {
                webContext.IrpMessage = AppUtil.extractString(AppUtil.extractMessagesNonOverridable(appErrorsTransBacOut));
                // The formatted value is "SERVICES####2": a menu name and an index joined by the
                // four-character separator.
                webContext.ActiveSideMenu = string.Format("{0}{1}{2}", "SERVICES", "####", 2);
                return Quit();
            }
            else
            {
                _CoreUtil.setModelErrors(appErrorsTransBacOut, this.ModelState);
                return View(DisplayPage.IRPPermit_CheckRequirementsPermit.ToString(), model);
            }
        }
        #endregion
        #region syn converted 10/5/2023
        /// <summary>
        /// Rebuilds the permit details page after Back: dropdowns are rebound, the first two zips
        /// are normalized, and waived fees are restored.
        /// </summary>
        [NonAction]
        private ActionResult PermitView_Back(PermitDetailsVM model)
        {
            ActionResult result = null;
            bindAllDropDown(model);
            if (model.Addressess.Count > 0)
            {
                if (model.Addressess[0].Zip != null)
                {
                    model.Addressess[0].Zip = Utility.Standard.Util.Constants.AppUtil.convertZipCodeForDatabase(model.Addressess[0].Zip);
                }

                if (model.Addressess.Count > 1 && model.Addressess[1].Zip != null)
                {
                    model.Addressess[1].Zip = Utility.Standard.Util.Constants.AppUtil.convertZipCodeForDatabase(model.Addressess[1].Zip);
                }
            }

            if (model.FeeDetailRows != null && model.FeeDetailRows.Count > 0)
            {
                foreach (PermitDetailsVM.FeeDetailRow feeDetails in model.FeeDetailRows)
                {
                    // Each waived row gets its original amount back and adds it to the total. For
                    // example, a total of 40 with a waived row originally at 10 becomes 50. Rows
                    // that are not waived are left as they are.
                    if (feeDetails.WaiveF)
                    {
                        feeDetails.FeeAmount = feeDetails.OriginalFeeAmount;
                        model.TotalAmtDue += feeDetails.OriginalFeeAmount;
                    }
                }
            }
            result = View(DisplayPage.IRPPermit_PermitDetails.ToString(), model);

            return result;
        }

        #endregion


        #region syn convertd 10/5/2023
        /// <summary>
        /// Dropdowns are bound before the shared add-to-account step, so any view it returns has
        /// its lists filled.
        /// </summary>
        [NonAction]
        private ActionResult PermitView_Proceed(PermitDetailsVM model, IFormCollection incommingFormCollection)
        {
            ActionResult result = null;

            bindAllDropDown(model);
            result = AddToEntAndCProceed(true, model);
            return result;

        }

        #endregion



        #region syn converted 10/13/2023
        /// <summary>
        /// With no "id" in the query string, the model keeps the session account number and moves
        /// straight to the common tail. With an id, the permit, client, supplement, documents and
        /// comments are loaded first.
        /// </summary>
        private ActionResult PermitView_Load(PermitDetailsVM model)
        {

            ModelState.Clear();
            String id = AppUtil.getQueryStringValue("id");
            String search = AppUtil.getQueryStringValue("search");
            model.Can = webContext.AccountNumber;
            if (StringUtil.isNotBlank(id))
            {
                // The id is decrypted and split on CmndStrSep. Only a result with at least two
                // elements is used.
                string urlString = _ServiceUtil.getWelvidexDecryptionForUrl(id);
                string[] PD_HISTORY_Values = urlString.Split(Utility.Standard.Util.Constants.CmndStrSep);
                string histEffDt = string.Empty;
                int can = 0;
                EntClientDto entClientDto = new EntClientDto();
                if (PD_HISTORY_Values != null && PD_HISTORY_Values.Length > 1)
                {
                    // The second element is '#'-separated as can#year#supplement#permitNo#type.
                    // Fewer than five parts throws an index exception.
                    string[] PD_HISTORY_ID = PD_HISTORY_Values[1].Split('#');
                    can = StringUtil.ConvertToInt(PD_HISTORY_ID[0]);
                    model.Can = StringUtil.ConvertToInt(PD_HISTORY_ID[0]);
                    model.Permityear = PD_HISTORY_ID[1];
                    model.SuppNo = PD_HISTORY_ID[2];
                    model.PermitNo = PD_HISTORY_ID[3];
                    model.PermitType = PD_HISTORY_ID[4];
                    ((BaseViewModel)model).IrpFunction = "PermitInquiry";
                    // The permit is read with the values just parsed. Both override-display flags
                    // are switched on for this inquiry path.
                    PermitDto permitDto = _PermitQueryService.getPermitDto(model.PermitNo, model.PermitType, StringUtil.ConvertToInt(model.Permityear), can, StringUtil.ConvertToInt(model.SuppNo));
                    model.isOverridenFlagDisplay = true;
                    model.isVehOverridenFlagDisplay = true;

                    // With more than three elements, the link holds an effective date at index 2
                    // and a marker at index 3; only the "PermitHistoryInquiry" marker
                    // loads the client as of that date, and the web context and model are then
                    // left without the permit supplement details set in the else branch.
                    if (PD_HISTORY_Values.Length > 3)
                    {
                        if (StringUtil.equalsIgnoreCase("PermitHistoryInquiry", PD_HISTORY_Values[3].Trim()))
                        {
                            histEffDt = PD_HISTORY_Values[2];
                            entClientDto = _entClientQueryService.searchEntClientUsingHistory(can, histEffDt);
                            ((BaseViewModel)model).IrpFunction = "PermitInquiry";
                        }
                    }
                    else
                    {

                        // Without the history marker, the current client is loaded. The permit's
                        // supplement, fleet year and account are written into webContext, which
                        // later requests read.
                        entClientDto = _entClientQueryService.getEntDetalsByCAN(can);
                        model.InvoiceNo = Convert.ToString(permitDto.InvoiceNbr);
                        int tempExpireCcyy = permitDto.FleetExpCcyy;
                        int tempFleetNbr = permitDto.FleetNbr;
                        int tempSupNo = permitDto.SupNo;
                        webContext.SupplementNbr = Convert.ToInt16(tempSupNo);
                        webContext.FleetExpCcYy = Convert.ToInt16(tempExpireCcyy);
                        webContext.AccountNumber = permitDto.Can;
                        webContext.SupplementDesc = "PermitInquiry";
                        PermitSuppDto permitSuppDto = _PermitSuppQueryService.getPermitSuppDto(can, tempExpireCcyy, tempFleetNbr, tempSupNo);
                        // The supplement number is formatted to three digits, so 7 becomes "007".
                        model.SuppNo = permitSuppDto.SupNo.ToString("000");
                        model.Permityear = Convert.ToString(permitSuppDto.PermitYr);
                        // Only a "TBT" permit (any case) shows the disabled vehicle's owner, unit,
                        // VIN, year, make and plate, plus its physical and mailing addresses as
                        // text.
                        if (StringUtil.equalsIgnoreCase(model.PermitType, "TBT"))
                        {
                            VehicleInfo dt = null;
                            dt = _searchVehForPermitQuery.vehicleRegisteredInIrp(can, permitDto.DisabledVehID, permitDto.FleetExpCcyy);
                            model.OOwnerTxt = dt.RegistrantDto.OwnerName;
                            model.OUnitNbr = dt.RegistrantDto.UnitNo;
                            model.OVIN = dt.VehicleDto.VIN;
                            model.OYear = dt.VehicleDto.ModelCCYY;
                            model.OMake = dt.VehicleDto.ModelMakeInd;
                            model.OPlate = dt.RegistrantDto.PlateNbr;
                            // The physical and mailing addresses are fetched separately by type
                            // code for this account, fleet year and supplement.
                            McsPmtOwnerAddrDto mcsPmtOwnerAddrDtoP = _PermitSuppQueryService.getMcsPmtOwnerAddrDto(
                              Convert.ToInt32(model.Can), Convert.ToInt16(permitDto.FleetExpCcyy), StringUtil.ConvertToShort(permitSuppDto.SupNo.ToString()), Convert.ToChar("P"));

                            McsPmtOwnerAddrDto mcsPmtOwnerAddrDtoM = _PermitSuppQueryService.getMcsPmtOwnerAddrDto(
                               Convert.ToInt32(model.Can), Convert.ToInt16(permitDto.FleetExpCcyy), StringUtil.ConvertToShort(permitSuppDto.SupNo.ToString()), Convert.ToChar("M"));

                            string ot = string.Empty;
                            string om = string.Empty;


                            if (mcsPmtOwnerAddrDtoP != null)
                            {
                                if (!StringUtil.isEmpty(mcsPmtOwnerAddrDtoP.AddrLine1))
                                    ot += mcsPmtOwnerAddrDtoP.AddrLine1;
                                if (!StringUtil.isEmpty(mcsPmtOwnerAddrDtoP.AddrLine2))
                                    ot += mcsPmtOwnerAddrDtoP.AddrLine2;
                                if (!StringUtil.isEmpty(mcsPmtOwnerAddrDtoP.City))
                                    ot += ", " + mcsPmtOwnerAddrDtoP.City;
                                if (!StringUtil.isEmpty(mcsPmtOwnerAddrDtoP.Zip))
                                    ot += " , " + AppUtil.convertZipCode(mcsPmtOwnerAddrDtoP.Zip, mcsPmtOwnerAddrDtoP.Jur);
                                if (!StringUtil.isEmpty(mcsPmtOwnerAddrDtoP.Jur))
                                    ot += ", " + mcsPmtOwnerAddrDtoP.Jur;
                                if (!StringUtil.isEmpty(mcsPmtOwnerAddrDtoP.County))
                                    ot += ", " + mcsPmtOwnerAddrDtoP.County;
                            }

                            // The mailing text is built the same way and ends with the attention
                            // line when one is present.
                            if (mcsPmtOwnerAddrDtoM != null)
                            {
                                if (!StringUtil.isEmpty(mcsPmtOwnerAddrDtoM.AddrLine1))
                                    om += mcsPmtOwnerAddrDtoM.AddrLine1;
                                if (!StringUtil.isEmpty(mcsPmtOwnerAddrDtoM.AddrLine2))
                                    om += mcsPmtOwnerAddrDtoM.AddrLine2;
                                if (!StringUtil.isEmpty(mcsPmtOwnerAddrDtoM.City))
                                    om += ", " + mcsPmtOwnerAddrDtoM.City;
                                if (!StringUtil.isEmpty(mcsPmtOwnerAddrDtoM.Zip))
                                    om += " , " + AppUtil.convertZipCode(mcsPmtOwnerAddrDtoM.Zip, mcsPmtOwnerAddrDtoM.Jur);
                                if (!StringUtil.isEmpty(mcsPmtOwnerAddrDtoM.Jur))
                                    om += ", " + mcsPmtOwnerAddrDtoM.Jur;
                                if (!StringUtil.isEmpty(mcsPmtOwnerAddrDtoM.County))
                                    om += ", " + mcsPmtOwnerAddrDtoM.County;
                                if (!StringUtil.isEmpty(mcsPmtOwnerAddrDtoM.AttnTo))
                                    om += ", " + mcsPmtOwnerAddrDtoM.AttnTo;
                            }

                            model.OOwnerPAdd = ot;
                            model.OOwnerMAdd = om;
                        }

                        // IrpFunction is set again after the call, so the page stays in inquiry
                        // mode whatever the call assigned.
                        model = setModelFromPermitSuppDto(permitDto, permitSuppDto, entClientDto, model);
                        ((BaseViewModel)model).IrpFunction = "PermitInquiry"; 
                    }

                    //bind the DocPane rows
                    List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList = new List<McsDocumentRelIrpDto>();
                    List<CommentDtoVO> commentDtoVOList = new List<CommentDtoVO>();
                    // Documents are fetched by account, fleet number, fleet year, supplement and
                    // permit type, with zero for the other ids. Comments are fetched by permit
                    // type.
                    mcsDocumentRelIrpDtoList = _DocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(StringUtil.ConvertToInt(model.Can), permitDto.FleetNbr, StringUtil.ConvertToInt(permitDto.FleetExpCcyy), 0, StringUtil.ConvertToInt(permitDto.SupNo), 0, permitDto.PermitType);
                    commentDtoVOList = _CommentQueryService.getCommentDtosForIRP(webContext.ToSessionContext(), 0, permitDto.PermitType, 0);
                    // CommentsVM1 is created only when comments exist, so a permit without
                    // comments leaves it as it was.
                    if (commentDtoVOList != null && commentDtoVOList.Count > 0)
                    {
                        if (model.CommentsVM1 == null)
                        {
                            model.CommentsVM1 = new CommentsVM();
                        }
                            model.CommentsVM1.CommentList = model.CommentsVM1.SetCommentList(commentDtoVOList);
                    }
                    // Only internal users also receive the "INVFO" comments, which go into
                    // CommentsVM2.
                    if (webContext.IsInternal)
                    {
                        commentDtoVOList = _CommentQueryService.getCommentDtosForIRP(webContext.ToSessionContext(), 0, "INVFO", 0);
                        if (commentDtoVOList != null && commentDtoVOList.Count > 0)
                        {
                            if (model.CommentsVM2 == null)
                            {
                                model.CommentsVM2 = new CommentsVM();
                            }
                                model.CommentsVM2.CommentList = model.CommentsVM2.SetCommentList(commentDtoVOList);
                        }
                    }
                    // An empty document list leaves the document section unfilled. A null list
                    // would throw on Count.
                    if (mcsDocumentRelIrpDtoList.Count > 0)
                    {
                        FillDocumentSection(mcsDocumentRelIrpDtoList, model);
                    }
                }
            }
            // When the session is in cancel-payment mode, the model takes that function and its
            // permit detail is filled from the session context.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "Cancel_permit_payment"))
            {
                ((BaseViewModel)model).IrpFunction = "Cancel_permit_payment";
                fillPermitDetail(model, webContext.ToSessionContext());
            }
            // Binding again lets any request value with a matching property name replace what the
            // steps above set.
            TryUpdateModelAsync<PermitDetailsVM>(model).Wait();
            // The client is read by the model's account number, which at this point is either the
            // session account or the one from the link.
            EntClientDto currentEntClientDto = _entClientQueryService.getEntDetalsByCAN(Convert.ToInt32(model.Can));
            // The general permit view is filled only outside inquiry and cancel-payment modes,
            // which were populated above.
            if (!StringUtil.equalsIgnoreCaseOr(((BaseViewModel)model).IrpFunction, new string[] { "PermitInquiry", "Cancel_permit_payment" }))
            {
                fillPermitView(model, currentEntClientDto);
            }
            bindAllDropDown(model);
            // Every load path ends on the check-requirements page with dropdowns bound.
            ViewResult result = View(DisplayPage.IRPPermit_CheckRequirementsPermit.ToString(), model);

            return result;
        }
        #endregion
        #endregion
    }
}
