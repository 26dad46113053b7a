/*
 * Handles the customer search page of the customer controller: CustomerSearch_Proceed validates a
 * submitted CustomerSearchVM, checks the TIN against existing clients and self-registration
 * records, and can query CVIEW for USDOT data and an external registrant service for a parent RIN
 * before it either re-renders the search view or redirects to the CarrierNumber page. Shared state
 * travels through webContext, the per-user context that holds ParentRin, Tin, DbaName, queued
 * AppErrors and an encrypted CurrentData string. CustomerSearchGratis reads the CurrentData string
 * that CustomerSearch_Proceed writes from a CVIEW reply and uses it to prefill a search form that
 * has no TIN or USDOT. Errors gather in AppErrors objects and reach the view through
 * _CoreUtil.setModelErrors.
 */
using EntMvc.Core.Helpers;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using Utility.Core.Models;
using Utility.Core.Models.Customer;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using GenOutbound.Standard.UICService.Service.IQuery;
namespace EntMvc.Core.Controllers
{
    public partial class CustomerController : BaseController
    {
        //----------------------------------------Actions-------------------------------------------------
        private ActionResult CustomerSearch_Proceed(CustomerSearchVM mdlCustomerSearch)
        {
            // Every return path in this method logs the matching "Exiting" line before it leaves,
            // so entry and exit lines stay paired in the debug log.
            logger.debug("Entering CustomerController.CustomerSearch_Proceed()");
            // An invalid bound model skips all service calls and falls through to the final
            // re-render, so the view shows the binding errors.
            if (ModelState.IsValid)
            {

                AppErrors errors = new AppErrors();
                AppErrors cviewErrors = new AppErrors();
                // The page-level validation result becomes the single accumulator that every later
                // check in this method appends to; the AppErrors created on the line above is
                // replaced. cviewErrors is kept apart so CVIEW problems can be routed to the
                // override authenticator rather than blocking outright.
                errors = _entClientQueryService.ValidateCustomerSearchPage(ModelToDto(mdlCustomerSearch), webContext.ToSessionContext());
                // The duplicate-TIN and self-registration checks run only when the base
                // jurisdiction is not BaseJuris_ON, compared without regard to case.
                if (!StringUtil.equalsIgnoreCase(mdlCustomerSearch.BaseJuris, Constants.BaseJuris_ON))
                {
                    // Convert.ToInt32 turns a null TIN into 0 and throws FormatException on text
                    // that is not a whole number.
                    var entClientList = _entClientQueryService.searchTinEntClientDto(Convert.ToInt32(mdlCustomerSearch.TIN));
                    // Looks up self-registration records for this TIN with status code "P"; a null
                    // list is treated the same as an empty one below.
                    var mcsSelfRegistrationList = _mcsSelfRegistrationQueryService.getMcsSelfRegistrationDtoByTinAndStatus(Convert.ToInt32(mdlCustomerSearch.TIN), "P");
                    //IFTA-3334 DISABLE NEW REGISTRATION ON CLIENT SEARCH IF MCS SELF-REGISTRATION RECORD EXIST
                    if(mcsSelfRegistrationList != null && mcsSelfRegistrationList.Where(a => a.RequestType == "1").Count() > 0)
                    {
                        // Any matching record whose RequestType is "1" adds ENTCLT270, with the
                        // new-customer label and the TIN as arguments, to the blocking errors.
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ApplicationMessages.ENTCLT270, new string[] { AppResources.lblNewCustomer, mdlCustomerSearch.TIN }));
                    }
                // When duplicate USDOT/TIN values are not allowed, any existing client with this
                // TIN is reported through ENTCLT174, added as a bare string.
                if (entClientList.Count > 0 && !Constants.IsAllowDuplicate_USDOT_TIN)
                {
                    // str starts empty so the first entry gets no leading separator.
                    string str = string.Empty;
                    foreach (EntClientDto entclient in entClientList)
                    {
                        // Two clients with account numbers 100 and 200 give "{Account No.: 100,
                        // Status: …}, {Account No.: 200, Status: …}", where each status text comes
                        // from AccStatusDescription for that client's status code.
                        str = str + (StringUtil.equalsIgnoreCase(str, string.Empty) ? string.Empty : ", ") + "{" + string.Format("Account No.: {0}, Status: {1}", entclient.can.ToString(), Constants.AccStatusDescription[entclient.clientStatus]) + "}";
                    }
                    errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.ENTCLT174), AppResources.lblTin, str));
                }
                else if (entClientList.Count > 0 && Constants.IsAllowDuplicate_USDOT_TIN && mdlCustomerSearch.TIN != null && mdlCustomerSearch.TIN!="0")
                {
                    // Builds the same comma-separated list as the branch above.
                    string str = string.Empty;
                    foreach (EntClientDto entclient in entClientList)
                    {
                        str = str + (StringUtil.equalsIgnoreCase(str, string.Empty) ? string.Empty : ", ") + "{" + string.Format("Account No.: {0}, Status: {1}", entclient.can.ToString(), Constants.AccStatusDescription[entclient.clientStatus]) + "}";
                    }
                    // The message is added as an AppError with false as its second argument rather
                    // than as a bare string, the same form CustomerSearchGratis uses for its
                    // notices.
                    if (!StringUtil.isBlank(str))
                        errors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.ENTCLT174), AppResources.lblTin, str), false));
                    }
                }
                // Any blocking error from validation or the duplicate checks stops here and puts
                // the user back on the search page with the messages bound to ModelState.
                if (Constants.AppUtil.extractErrors(errors) != null)
                {
                    // setModelErrors copies the gathered errors into ModelState so the view can
                    // show them next to the form.
                    _CoreUtil.setModelErrors(errors, ModelState);
                    logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                    return View(ControllerConstants.DisplayPage.CustomerSearch.ToString(), mdlCustomerSearch);
                }
                else
                {
                    // ModelState is checked again here after the errors were gathered; if it is
                    // invalid, the search view is shown again with no redirect.
                    if (ModelState.IsValid)
                    {
                        // okForNext is cleared only in the override-authenticator branch further
                        // down, when CVIEW errors exist and the override is not authenticated, or
                        // when blocking errors exist without CVIEW errors.
                        bool okForNext = true;

                        // The CVIEW USDOT lookup runs only for a jurisdiction other than
                        // BaseJuris_ON and only when the user ticked cviewCheck.
                        if (!StringUtil.equalsIgnoreCase(mdlCustomerSearch.BaseJuris, Constants.BaseJuris_ON) && mdlCustomerSearch.cviewCheck)
                        {

                            CviewRequestObj cviewReqObj = new CviewRequestObj();
                            // A null TIN, or one that converts to 0 or less, is sent as an empty
                            // string. For example, "000000000" becomes "", while "123456789" is
                            // sent unchanged.
                            cviewReqObj.TIN = mdlCustomerSearch.TIN != null ? StringUtil.ConvertToInt(mdlCustomerSearch.TIN.ToString()) > 0 ? mdlCustomerSearch.TIN.ToString() : string.Empty : string.Empty;
                            // USDOTNo follows the same rule as TIN: it is sent only when it
                            // converts to a positive number.
                            cviewReqObj.USDOT = mdlCustomerSearch.USDOTNo != null ? StringUtil.ConvertToInt(mdlCustomerSearch.USDOTNo.ToString()) > 0 ? mdlCustomerSearch.USDOTNo.ToString() : string.Empty : string.Empty;
                            cviewReqObj.APPTYPE = "ENT";
                            cviewReqObj.OFFICEID = webContext.OfficeId;
                            // The request goes through the generic UIC connector; InterfaceName
                            // and OperationName select the CVIEW single-USDOT search, and Enitity
                            // tags it as a client-create call.
                            UICInput uicInputObj = new UICInput
                            {
                                ParameterDto = cviewReqObj,
                                InterfaceName = "CVIEW",
                                OperationName = OperationName.GetSingleUSDOTSearchData,
                                UNAME = webContext.UserId,
                                Enitity = Constants.Entity.CLIENT_CREATE
                            };
                            // uicOutput stays null when CVIEW is unavailable, and the whole result
                            // handling below is then skipped.
                            UICOutput uicOutput = null;
                            // The call is made only when IsCVIEWPrismAvailable matches YesInd or
                            // PROXY without regard to case.
                            if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.IsCVIEWPrismAvailable, new string[] { Constants.YesInd, Constants.PROXY }))
                            {
                                uicOutput = _iUICConnectorQueryService.execute(uicInputObj, webContext.ToSessionContext());

                                if (uicOutput != null)
                                {
                                    if (uicOutput.ResponseDto != null)
                                    {
                                        // A direct cast, so a ResponseDto of any other type throws
                                        // InvalidCastException rather than giving null.
                                        var cviewObj = (CVIEWSingleUSDOTSearch)uicOutput.ResponseDto;

                                        // A ValidationFlag other than "M" or "N" is treated as a
                                        // usable record. "M" moves the service messages into the
                                        // blocking errors. "N" adds nothing here, so its messages
                                        // reach cviewErrors at the end of this block.
                                        if (cviewObj != null && cviewObj.CVIEWSingleUSDOTSearchData.ValidationFlag != "M" && cviewObj.CVIEWSingleUSDOTSearchData.ValidationFlag != "N")
                                        {
                                            // The record is flattened into one
                                            // CmndStrSep-separated string for
                                            // CustomerSearchGratis. After splitting, index 0 is
                                            // the "CViewObject" tag, 2 is Customer_Name, 3 is
                                            // Customer_Type, 4 to 7 are empty, 8 to 12 are the
                                            // physical address, city, jurisdiction, zip and PO
                                            // box, 13 to 17 are the mailing fields, and 18, 19 and
                                            // 20 are USDOT, DBA_Name and CviewTIN. A field value
                                            // that itself contains the separator shifts every
                                            // later index.
                                            string PhyPoBox = string.Empty;
                                            string MailPoBoxStr = string.Empty;

                                            // Both PO box values stay empty when Physical_Jur is
                                            // blank; the mailing lookup is nested inside this
                                            // check.
                                            if (StringUtil.isNotBlank(cviewObj.CVIEWSingleUSDOTSearchData.Physical_Jur))
                                            {
                                                var phyCityList = _CodeTableQueryService.getCityRelated(cviewObj.CVIEWSingleUSDOTSearchData.Physical_City, cviewObj.CVIEWSingleUSDOTSearchData.Physical_Jur);
                                                // Only element 5 of the city lookup is used, and
                                                // only when the list has at least six items; a
                                                // shorter or null list gives an empty string.
                                                PhyPoBox = phyCityList != null && phyCityList.Count() > 5 ? phyCityList[5] : string.Empty;

                                                // When the mailing city matches the physical city
                                                // without regard to case and a physical value was
                                                // found, that value is reused and the second lookup
                                                // is avoided.
                                                if (StringUtil.equalsIgnoreCase(cviewObj.CVIEWSingleUSDOTSearchData.Physical_City, cviewObj.CVIEWSingleUSDOTSearchData.Mailing_City)
                                                    && StringUtil.isNotBlank(PhyPoBox))
                                                {
                                                    MailPoBoxStr = phyCityList[5];
                                                }
                                                else if (StringUtil.isNotBlank(cviewObj.CVIEWSingleUSDOTSearchData.Mailing_City))
                                                {
                                                    // Otherwise the mailing city is looked up on its
                                                    // own, but only when Mailing_City is not blank.
                                                    var mailCityList = _CodeTableQueryService.getCityRelated(cviewObj.CVIEWSingleUSDOTSearchData.Mailing_City, cviewObj.CVIEWSingleUSDOTSearchData.Mailing_Jur);
                                                    MailPoBoxStr = mailCityList != null && mailCityList.Count() > 5 ? mailCityList[5] : string.Empty;
                                                }
                                            }
                                            // DEFECT#6818
                                            webContext.CurrentData = _ServiceUtil.getWelvidexEncrypted("CViewObject" + Constants.CmndStrSep + Constants.CmndStrSep +
                                                cviewObj.CVIEWSingleUSDOTSearchData.Customer_Name + Constants.CmndStrSep +
                                                cviewObj.CVIEWSingleUSDOTSearchData.Customer_Type + Constants.CmndStrSep + Constants.CmndStrSep + Constants.CmndStrSep + Constants.CmndStrSep + Constants.CmndStrSep +
                                                cviewObj.CVIEWSingleUSDOTSearchData.Physical_Address_1 + Constants.CmndStrSep + cviewObj.CVIEWSingleUSDOTSearchData.Physical_City + Constants.CmndStrSep +
                                                cviewObj.CVIEWSingleUSDOTSearchData.Physical_Jur + Constants.CmndStrSep + cviewObj.CVIEWSingleUSDOTSearchData.Physical_ZipCode + Constants.CmndStrSep +
                                                PhyPoBox + Constants.CmndStrSep + cviewObj.CVIEWSingleUSDOTSearchData.Mailing_Address_1 + Constants.CmndStrSep +
                                                cviewObj.CVIEWSingleUSDOTSearchData.Mailing_City + Constants.CmndStrSep + cviewObj.CVIEWSingleUSDOTSearchData.Mailing_Jur + Constants.CmndStrSep +
                                                cviewObj.CVIEWSingleUSDOTSearchData.Mailing_ZipCode + Constants.CmndStrSep + MailPoBoxStr + Constants.CmndStrSep +
                                                cviewObj.CVIEWSingleUSDOTSearchData.USDOT + Constants.CmndStrSep + cviewObj.CVIEWSingleUSDOTSearchData.DBA_Name + Constants.CmndStrSep +
                                                cviewObj.CVIEWSingleUSDOTSearchData.CviewTIN + Constants.CmndStrSep);
                                        }
                                        else if (cviewObj != null && cviewObj.CVIEWSingleUSDOTSearchData.ValidationFlag == "M")
                                        {
                                            // The messages are added to the blocking errors and
                                            // then cleared on uicOutput, so the check below does
                                            // not also copy them into cviewErrors.
                                            errors.addAppErrors(uicOutput.AppErrors);
                                            uicOutput.AppErrors = null;
                                        }
                                    }
                                    // This copies the messages whenever uicOutput.AppErrors is not
                                    // null, which includes the "N" case and an absent ResponseDto.
                                    if (Constants.AppUtil.extractErrors(uicOutput.AppErrors) != null || uicOutput.AppErrors != null) { cviewErrors.addAppErrors(uicOutput.AppErrors); }
                                }



                            }
                        }

                        // With no blocking errors the request moves forward. Otherwise control
                        // goes to the else branch near the end, which decides between the override
                        // authenticator and a plain re-render.
                        if (Constants.AppUtil.extractErrors(errors) == null)
                        {
                            // ParentRin is stored in the session, or reset to 0 when it is empty,
                            // so a value left over from an earlier search does not carry into this
                            // one.
                            if (mdlCustomerSearch.ParentRin != null && StringUtil.isNotBlank(mdlCustomerSearch.ParentRin.ToString()))
                            {
                                webContext.ParentRin = Convert.ToInt32(mdlCustomerSearch.ParentRin);
                            }
                            else { webContext.ParentRin = 0; }
                            // CVIEW problems do not block this path; they are queued in
                            // webContext.AppErrors and shown on a later page, for example
                            // CustomerSearchGratis, which drains that queue.
                            if (Constants.AppUtil.extractErrors(cviewErrors) != null || cviewErrors.IrpError != null)
                            {
                                webContext.AppErrors.Set(cviewErrors);
                            }
                            // Messages from the main accumulator are also queued so they survive
                            // the redirect.
                            if (Constants.AppUtil.extractMessages(errors) != null) { webContext.AppErrors.AddAppErrors(Constants.AppUtil.extractMessages(errors)); }

                            // A legal name switches to a name search, and parent-RIN handling is
                            // skipped entirely.
                            if (StringUtil.isNotBlank(mdlCustomerSearch.LegalName))
                            {
                                // The legal name, trimmed, is passed as the last filter, with the
                                // numeric filters set to 0 and the other text filters left empty.
                                List<EntClientDto> getByDBAname = _entClientQueryService.getClientsDetByMultiFields(0, 0, 0, "", "", mdlCustomerSearch.LegalName.Trim());
                                // The first submit of a name that has matches shows the results
                                // grid and records the name in DbaName. Submitting the same name
                                // again skips the grid and continues. For example, a first submit
                                // of "ACME" shows the grid, and a second submit of "ACME" proceeds
                                // to CarrierNumber.
                                if (getByDBAname.Count > 0 && mdlCustomerSearch.LegalName != webContext.DbaName)
                                {
                                    webContext.DbaName = mdlCustomerSearch.LegalName;
                                    mdlCustomerSearch.IsDisplayGrid = true;
                                    logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                                    return View(ControllerConstants.DisplayPage.CustomerSearch.ToString(), mdlCustomerSearch);
                                }
                                // The chosen name is kept as RegistrantName, the exemption
                                // checkbox becomes "Y" or "N", and DbaName is cleared so a later
                                // search for the same name shows the grid again.
                                webContext.RegistrantName = mdlCustomerSearch.LegalName;
                                webContext.NscExempCode = mdlCustomerSearch.ChkExempCode == true ? "Y" : "N";
                                mdlCustomerSearch.IsDisplayGrid = false;
                                webContext.DbaName = string.Empty;
                            }
                            else
                            {
                                // Convert.ToInt32 gives 0 for a null ParentRin, which sends
                                // control to the NscNumber branch below.
                                int parentRin = Convert.ToInt32(mdlCustomerSearch.ParentRin);
                                string strErrMsgArea = null;
                                
                                // Outside testing mode, a parent RIN already linked to a client
                                // adds ENTCLT76. The registrant branches below read this through
                                // extractErrors before they redirect.
                                if (Constants.UtilSettings.TestingFlag != Constants.YesInd)
                                {
                                    EntClientDto clientObj = _entClientQueryService.getEntClientDtoFromParentRIN(parentRin);
                                    if (clientObj != null)
                                    {
                                        errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.ENTCLT76), parentRin.ToString()));
                                    }
                                }

                                // Only a positive parent RIN is checked against the registrant
                                // service.
                                if (parentRin > 0)
                                {
                                    // strErrMsgArea is assigned only here, so the ENTCLT64
                                    // messages below name the parent-RIN field, and the checks at
                                    // the redirects see this same label.
                                    strErrMsgArea = AppResources.lblParentRin;
                                    UICInput uicInputObj;
                                    UICOutput uicOutputObj;
                                    // The request carries the RIN, an empty dl and
                                    // MessageType.Error.
                                    LcsGetRegistrantInfoRequest parameterDto = new LcsGetRegistrantInfoRequest { rin = parentRin, dl = string.Empty, messageType = Constants.MessageType.Error };

                                    uicInputObj = new UICInput
                                    {
                                        ParameterDto = parameterDto,
                                        InterfaceName = "IMSService",
                                        UNAME = webContext.UserId,
                                        OperationName = Constants.OperationName.GetRegistrantInfo
                                    };

                                    // The request uses the same UIC connector as the CVIEW lookup,
                                    // now with the IMSService interface and the GetRegistrantInfo
                                    // operation.
                                    uicOutputObj = _iUICConnectorQueryService.execute(uicInputObj, webContext.ToSessionContext());
                                    if (uicOutputObj != null)
                                    {
                                        // Defect #6342- Pop-up close properly
                                        if (Constants.AppUtil.extractErrors(uicOutputObj.AppErrors) != null)
                                        {
                                            // Blocking errors from the registrant service end the
                                            // request on the search page.
                                            errors.addAppErrors(uicOutputObj.AppErrors);
                                            logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                                            _CoreUtil.setModelErrors(errors, ModelState);
                                            return View(ControllerConstants.DisplayPage.CustomerSearch.ToString(), mdlCustomerSearch);
                                        }
                                        else if (Constants.AppUtil.extractMessages(uicOutputObj.AppErrors) != null)
                                        {
                                            // When the service returns only messages, they are
                                            // copied so the one containing ERR568 can be found.
                                            AppErrors tempErrors = new AppErrors();
                                            tempErrors.addAppErrors(uicOutputObj.AppErrors);
                                            AppError tempError = new AppError();
                                            if (tempErrors.IrpError != null && tempErrors.IrpError.Length > 0)
                                            {
                                                // FirstOrDefault takes the first message containing
                                                // ERR568, or null when none does, in which case
                                                // processing continues.
                                                tempError = tempErrors.getIrpError().Where(a => a.Message.Contains(Constants.DisplayMessages.ERR568)).FirstOrDefault();
                                                if (tempError != null)
                                                {
                                                    // That message is turned into a blocking error so
                                                    // the page stops instead of showing it as
                                                    // information.
                                                    tempError.IsError = true;
                                                    tempError.IsInfo = false;
                                                    errors.addAppError(tempError);
                                                    logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                                                    _CoreUtil.setModelErrors(errors, ModelState);
                                                    return View(ControllerConstants.DisplayPage.CustomerSearch.ToString(), mdlCustomerSearch);
                                                }
                                            }
                                        }
                                        if (uicOutputObj.ResponseDto != null)
                                        {
                                            // A direct cast, so a ResponseDto of another type
                                            // throws instead of giving null.
                                            LcsRegDto registrant = (LcsRegDto)uicOutputObj.ResponseDto;
                                            if (registrant != null)
                                            {
                                                // A positive SurvingRin blocks the search with
                                                // ENTCLT284. The RIN is shown as nine digits, so
                                                // 4567 becomes "000004567".
                                                if (registrant.SurvingRin > 0)
                                                {
                                                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ApplicationMessages.ENTCLT284, new string[] { registrant.SurvingRin.ToString("000000000") }));
                                                    _CoreUtil.setModelErrors(errors, ModelState);
                                                    logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                                                    return View(ControllerConstants.DisplayPage.CustomerSearch.ToString(), mdlCustomerSearch);
                                                }
                                                else if (registrant.RegType == RegType.IRP || registrant.RegType == RegType.UCR || registrant.RegType == RegType.UI)
                                                {
                                                    // For CvorInd registrants, the redirect happens only
                                                    // when nothing blocking, such as ENTCLT76, was
                                                    // gathered, and pending messages are queued first so
                                                    // they survive the redirect.
                                                    if (registrant.CvorInd)
                                                    {
                                                        if (Constants.AppUtil.extractErrors(errors) == null)
                                                        {
                                                            // The session ParentRin is set again from the model
                                                            // just before the redirect.
                                                            if (StringUtil.equalsIgnoreCase(strErrMsgArea, AppResources.lblParentRin)) { webContext.ParentRin = Convert.ToInt32(mdlCustomerSearch.ParentRin); }
                                                            if (Constants.AppUtil.extractMessages(errors) != null) webContext.AppErrors.AddAppErrors(Constants.AppUtil.extractMessages(errors));
                                                            logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                                                            return RedirectToAction(ControllerConstants.ProcessRequest, ControllerName, new { DisplayPage = ControllerConstants.DisplayPage.CarrierNumber.ToString() });
                                                        }
                                                        else
                                                        {
                                                            _CoreUtil.setModelErrors(errors, ModelState);
                                                            logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                                                            return View(ControllerConstants.DisplayPage.CustomerSearch.ToString(), mdlCustomerSearch);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Non-CvorInd registrants go straight to
                                                        // CarrierNumber unless a blocking error, such as
                                                        // ENTCLT76, was gathered above.
                                                        if (Constants.AppUtil.extractErrors(errors) != null)
                                                        {
                                                            _CoreUtil.setModelErrors(errors, ModelState);
                                                            logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                                                            return View(ControllerConstants.DisplayPage.CustomerSearch.ToString(), mdlCustomerSearch);
                                                        }
                                                        // The session ParentRin is refreshed before the
                                                        // redirect; unlike the CvorInd branch, messages in
                                                        // errors are not queued here.
                                                        if (StringUtil.equalsIgnoreCase(strErrMsgArea, AppResources.lblParentRin)) { webContext.ParentRin = Convert.ToInt32(mdlCustomerSearch.ParentRin); }
                                                        logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                                                        return RedirectToAction(ControllerConstants.ProcessRequest, ControllerName, new { DisplayPage = ControllerConstants.DisplayPage.CarrierNumber.ToString() });
                                                    }
                                                }
                                                else
                                                {
                                                    // The message lists the registrant's actual type
                                                    // followed by the three allowed types.
                                                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.ENTCLT74, new string[] { registrant.RegType.ToString(), RegType.IRP.ToString(), RegType.UCR.ToString(), RegType.UI.ToString() }));
                                                    _CoreUtil.setModelErrors(errors, ModelState);
                                                    logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                                                    return View(ControllerConstants.DisplayPage.CustomerSearch.ToString(), mdlCustomerSearch);
                                                }
                                            }
                                            else
                                            {
                                                // ParentRin is reset so a failed lookup leaves no
                                                // RIN in the session, and ENTCLT64 names the field
                                                // through strErrMsgArea.
                                                webContext.ParentRin = 0;
                                                errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.ENTCLT64, new string[] { strErrMsgArea }));
                                                _CoreUtil.setModelErrors(errors, ModelState);
                                                logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                                                return View(ControllerConstants.DisplayPage.CustomerSearch.ToString(), mdlCustomerSearch);
                                            }
                                        }
                                        else if (Constants.AppUtil.extractErrors(uicOutputObj.AppErrors) != null || uicOutputObj.AppErrors != null)
                                        {
                                            errors.addAppErrors(uicOutputObj.AppErrors);
                                            if (Constants.AppUtil.extractErrors(errors) != null)
                                            {
                                                _CoreUtil.setModelErrors(errors, ModelState);
                                                logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                                                return View(ControllerConstants.DisplayPage.CustomerSearch.ToString(), mdlCustomerSearch);
                                            }
                                        }
                                        else
                                        {
                                            // No data and no messages is treated like a RIN that
                                            // was not found: ParentRin is reset and ENTCLT64 is
                                            // reported.
                                            webContext.ParentRin = 0;
                                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.ENTCLT64, new string[] { strErrMsgArea }));
                                            _CoreUtil.setModelErrors(errors, ModelState);
                                            logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                                            return View(ControllerConstants.DisplayPage.CustomerSearch.ToString(), mdlCustomerSearch);
                                        }
                                    }
                                    else
                                    {
                                        // A null reply from the connector gets the same not-found
                                        // handling as an empty reply.
                                        webContext.ParentRin = 0;
                                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.ENTCLT64, new string[] { strErrMsgArea }));
                                        _CoreUtil.setModelErrors(errors, ModelState);
                                        logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                                        return View(ControllerConstants.DisplayPage.CustomerSearch.ToString(), mdlCustomerSearch);
                                    }
                                }
                                else if (!StringUtil.isBlank(mdlCustomerSearch.NscNumber))
                                {
                                    // Without a parent RIN, a non-blank NscNumber is carried to
                                    // the next page through the session.
                                    webContext.NscNumber = mdlCustomerSearch.NscNumber;
                                }
                            }
                            logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                            // This is the common exit for the legal-name path, the NscNumber path
                            // and the registrant reply that carried only non-blocking messages.
                            return RedirectToAction(ControllerConstants.ProcessRequest, ControllerName, new { DisplayPage = ControllerConstants.DisplayPage.CarrierNumber.ToString() });
                        }
                        else
                        {
                            //IFTA-3894 - Two different errors displayed while logging in using TIN with an inactive client
                            bool hasError = Constants.AppUtil.extractErrors(cviewErrors) == null ? false : true;
                            // Blocking errors that came with CVIEW errors bring up the override
                            // authenticator instead of a plain error page.
                            if (hasError)
                            {
                                // The model gets a fresh authenticator model and the flag that
                                // shows the override panel before the current state is read.
                                mdlCustomerSearch.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                                mdlCustomerSearch.ShowOverrideAuthenticator = true;
                                // Expects an OverrideAuthenticatorVM in the route values under
                                // this key; if it is missing, curAuthObj is null and the next line
                                // throws.
                                OverrideAuthenticatorVM curAuthObj = (OverrideAuthenticatorVM)RouteData.Values[ControllerConstants.OverrideAuthenticatorVM];

                                // An authenticated override only attaches the CVIEW errors for
                                // display; okForNext stays true, so the user still goes on to
                                // CarrierNumber.
                                if (curAuthObj.IsAuthenticated)
                                {
                                    curAuthObj.Errors = Constants.AppUtil.extractErrors(cviewErrors);
                                    mdlCustomerSearch.overrideAuthenticatorVM = curAuthObj;
                                }
                                else
                                {
                                    // Without authentication the CVIEW errors are shown on the
                                    // form and the redirect is withheld.
                                    curAuthObj.Errors = Constants.AppUtil.extractErrors(cviewErrors);
                                    mdlCustomerSearch.overrideAuthenticatorVM = curAuthObj;
                                    _CoreUtil.setModelErrors(cviewErrors, ModelState);
                                    okForNext = false;
                                }
                            }
                            else
                            {
                                // With no CVIEW errors, any blocking error keeps the user on the
                                // page.
                                if (Constants.AppUtil.extractErrors(errors) != null) { _CoreUtil.setModelErrors(errors, ModelState); okForNext = false; }
                            }
                            if (okForNext)
                            {
                                // The TIN is saved to the session before the override redirect,
                                // for example "000012345" becomes 12345.
                                if (StringUtil.isNotBlank(mdlCustomerSearch.TIN.ToString()))
                                {
                                    webContext.Tin = Convert.ToInt32(mdlCustomerSearch.TIN);
                                }
                                logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                                return RedirectToAction(ControllerConstants.ProcessRequest, ControllerName, new { DisplayPage = ControllerConstants.DisplayPage.CarrierNumber.ToString() });
                            }
                            else
                            {
                                logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                                return View(ControllerConstants.DisplayPage.CustomerSearch.ToString(), mdlCustomerSearch);
                            }
                        }
                    }
                    else
                    {
                        // This return is reached when ModelState became invalid after the errors
                        // were gathered above.
                        logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
                        return View(ControllerConstants.DisplayPage.CustomerSearch.ToString(), mdlCustomerSearch);
                    }
                }
            }
            // Reached when the bound model was invalid on entry.
            logger.debug("Exiting CustomerController.CustomerSearch_Proceed()");
            return View(ControllerConstants.DisplayPage.CustomerSearch.ToString(), mdlCustomerSearch);
        }
        /// <summary>
        /// Delegates to the shared Quit action of the controller.
        /// </summary>
        private ActionResult CustomerSearch_Quit()
        {
            return Quit();
        }
        /// <summary>
        /// Refresh discards the posted model and rebuilds the normal search page from scratch.
        /// </summary>
        private ActionResult CustomerSearch_Refresh(CustomerSearchVM model) { return CustomerSearch(); }
        /// <summary>
        /// Refresh of the new-search page discards the posted model and rebuilds the search page
        /// without TIN and USDOT.
        /// </summary>
        private ActionResult CustomerNewSearch_Refresh(CustomerSearchVM model) { return CustomerSearchWithoutTIN_USDOT(); }
        /// <summary>
        /// Marks TIN as the only required property by passing its name to the model's
        /// setRequiredProps.
        /// </summary>
        private static void SetRequiredProp(CustomerSearchVM model)
        {
            List<string> reqPropertyNames = new List<string>();
            reqPropertyNames.Add("TIN");
            model.setRequiredProps(reqPropertyNames);
        }
        // Customer Search Without USDOT & TIN 
        private ActionResult CustomerSearchGratis()
        {
            // Errors are gathered locally and bound to ModelState once, just before the view is
            // rendered.
            AppErrors errors = new AppErrors();
            // Clearing ModelState makes the view render the values set below instead of any posted
            // values that are still held for the same fields.
            this.ModelState.Clear();
            CustomerSearchVM mdlCustomerSearch = new CustomerSearchVM();

            SetDisabledProp(mdlCustomerSearch);
            bindDropDown(mdlCustomerSearch);
            mdlCustomerSearch.IsDisplayGrid = false;
            // The session TIN is shown as nine digits, so 12345 becomes "000012345", and 0 becomes
            // "000000000".
            mdlCustomerSearch.TIN = webContext.Tin.ToString("000000000");
            // Prefill comes only from the encrypted CurrentData string that CustomerSearch_Proceed
            // stores after a usable CVIEW reply; without it the form stays blank apart from the
            // TIN.
            if (StringUtil.isNotEmpty(webContext.CurrentData))
            {
                if (webContext.CurrentData.Length > 0)
                {
                    // The positional reads below need the decrypted value to hold at least 19
                    // fields. A shorter value throws IndexOutOfRangeException.
                    string[] currentDataArray = _ServiceUtil.getWelvidexDecrypted(webContext.CurrentData).Split(Constants.CmndStrSep);
                    // Index 2 holds Customer_Name and index 3 holds Customer_Type in the layout
                    // written by CustomerSearch_Proceed.
                    mdlCustomerSearch.LegalName = currentDataArray[2];
                    mdlCustomerSearch.CustomerTypeID = currentDataArray[3];
                    if (StringUtil.isNotBlank(currentDataArray[18]))
                    {
                        // USDOT at index 18 is left-padded to nine digits, so "123456" becomes
                        // "000123456".
                        mdlCustomerSearch.USDOTNo = currentDataArray[18].PadLeft(9, '0');
                    }
                    // The zip at index 11 is copied only when the physical jurisdiction at index
                    // 10 equals the configured BaseJuris, with hyphens removed, so "12345-6789"
                    // becomes "123456789".
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, currentDataArray[10]))
                    {
                        mdlCustomerSearch.ZipCode = currentDataArray[11].Replace("-", "");
                    }
                    else if (StringUtil.isNotBlank(currentDataArray[10]))
                    {
                        // A physical jurisdiction outside BaseJuris adds the ENTCLT187 notice
                        // instead of a zip; a blank jurisdiction adds nothing.
                        errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.ENTCLT187), false));
                    }
                }
            }

            // Messages queued in the session, such as the CVIEW errors stored by
            // CustomerSearch_Proceed, are shown here once.
            if (Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null || Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
            {
                foreach (AppError error in webContext.AppErrors.Get().IrpError)
                {
                    // Each queued entry has IsError set to false before it is merged, so it is
                    // shown but no longer counted as blocking.
                    error.IsError = false;
                }
                errors.addAppErrors(webContext.AppErrors.Get());
                // The queue is cleared so the same messages do not appear again on the next page.
                webContext.AppErrors.Clear();
            }

            // ENTCLT179 is added on every call to this page, with false as its second argument.
            errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.ENTCLT179), false));
            // The customer type here comes from index 3 of the CVIEW data, so "I" can only be set
            // when CurrentData was present.
            if (mdlCustomerSearch.CustomerTypeID == "I")
            {
                errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.ENTCLT207), false));
            }

            if (Constants.AppUtil.extractErrors(errors) != null || Constants.AppUtil.extractMessages(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, ModelState);
            }

            // The page is rendered directly, so the cleared ModelState and the prefilled model
            // reach the view together.
            return View(ControllerConstants.DisplayPage.CustomerSearchGratis.ToString(), mdlCustomerSearch);
        }
        private ActionResult CustomerSearchGratis_Refresh()
        {
            // Refresh goes through ProcessRequest with the CustomerSearchGratis display page, so
            // the page is rebuilt by a fresh GET.
            return RedirectToAction(ControllerConstants.ProcessRequest, ControllerName, new { DisplayPage = ControllerConstants.DisplayPage.CustomerSearchGratis.ToString() });
        }
        /// <summary>
        /// Routes a grid postback to the handler chosen by grid_target.
        /// </summary>
        private ActionResult CustomerSearchGratis_Grid(CustomerSearchVM model)
        {
            ActionResult actionResult = null;
            if (this.ModelState.IsValid)
            {
                // GRID_CUSTINQGRID is the only target handled; any other value leaves actionResult
                // null.
                switch (model.grid_target)
                {
                    case CustomerInquiryGratisGridConstants.GRID_CUSTINQGRID:
                        actionResult = CustomerSearchGratis_GridCustomerSelection(model);
                        break;
                }
            }
            else
            {
                // An invalid postback renders the CustomerSearch view, not CustomerSearchGratis,
                // with the posted model.
                actionResult = View(ControllerConstants.DisplayPage.CustomerSearch.ToString(), model);
            }
            return actionResult;
        }
    }
}
