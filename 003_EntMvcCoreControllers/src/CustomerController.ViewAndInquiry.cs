/*
 * Handles several actions of the customer screens: returning to the consent form, checking address
 * override flags, saving a new or changed customer account, and running the customer inquiry
 * search. Each action reads a posted view model and collects messages in an AppErrors collection,
 * which goes either into ModelState for the same view or into webContext.AppErrors before a
 * redirect. The save path converts the model into a client DTO with FillFromMainPnl and picks a
 * create or update call on _entClientCommandService from webContext.SupplementDescHeader,
 * webContext.IrpFunction and webContext.CurrentAction. webContext is the state these methods share
 * between requests: account number, TIN, current function and pending messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Extensions;
using Utility.Core.MVC;
using Utility.Core.Util;

namespace EntMvc.Core.Controllers
{
    public partial class CustomerController : BaseController
    {
        #region HelperMethods

        /// <summary>
        /// Shows the consent form again with the posted model exactly as it came in. Nothing is
        /// validated or saved, and the form collection is not read.
        /// </summary>
        private ActionResult CustomerView_Back(Utility.Core.Models.Customer.CustomerDetailsVM model, IFormCollection formCollection)
        {
            return View(Utility.Standard.Util.ControllerConstants.DisplayPage.ConsentForm.ToString(), model);
        }

        /// <summary>
        /// Checks the hidden validation flag of each address against the posted address. A flag of
        /// "V" on a physical or mailing address becomes "O" when that address differs from the
        /// earlier copy stored in HdnAddressString, and an "O" flag adds a message and writes an
        /// "OVERRIDE ADDRESS" activity log entry. Every path renders the consent form with the
        /// updated model.
        /// </summary>
        private ActionResult CustomerDetails_AddrOverride(Utility.Core.Models.Customer.CustomerDetailsVM model)
        {
            // Removing the earlier entries means the IsValid test below sees only what is recorded
            // after this point, such as by bindDdlCustomerDetials. It also lets the view show the
            // values the code changes, not the posted ones.
            ModelState.Clear();

            bindDdlCustomerDetials(model);

            if (ModelState.IsValid)
            {
                var appErrors = new Utility.Standard.Util.AppErrors();
                // FillFromMainPnl may add errors to appErrors. Its address list holds one entry
                // per address type that the loop below handles.
                var entClientDto = FillFromMainPnl(model, appErrors);
                var entClientAddrDto = entClientDto.address;
                // Declared outside the loop, so an entry that sets no flag (an unknown type, or a
                // mailing address with a blank first line) passes on the value from the previous
                // entry to SetValueToHiddenFields.
                var strHasChanged = "";

                // The address checks run only when building the DTO raised no errors. Otherwise
                // the method goes straight to reporting those errors.
                if (Utility.Standard.Util.Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    string prevAddress = string.Empty;
                    var prevAddrDtos = new List<Utility.Standard.Dto.Enterprise.EntClientAddressDto>();
                    var str = "";
                    for (var i = 0; i < entClientAddrDto.Count; i++)
                    {
                        // Parsed inside the loop but always from the value posted in this request,
                        // because the hidden string is replaced only after the loop ends. When the
                        // hidden string is null or empty, prevAddrDtos stays empty, so no address
                        // is compared or copied into the new string.
                        if (model.HdnAddressString != null && model.HdnAddressString != "")
                        {
                            prevAddress = model.HdnAddressString;
                            prevAddrDtos = extractPreviousAddressDtos(prevAddress);
                        }

                        // Physical address: "V" adds nothing, an empty flag and "N" each add their
                        // own message, and any other value, such as "O", is handled by the
                        // override block further down.
                        if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(entClientAddrDto[i].getAddrType(), "P"))
                        {
                            if (model.HdnPhyAddValidate == "V")
                            {
                            }
                            else if (model.HdnPhyAddValidate == "")
                            {
                                appErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPERRCORR72));
                            }
                            else if (model.HdnPhyAddValidate == "N")
                            {
                                appErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPERRCORR73));
                            }
                            strHasChanged = model.HdnPhyAddValidate;

                        }
                        else if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(entClientAddrDto[i].getAddrType(), "M"))
                        {
                            // The mailing flag is checked only when the mailing address has a
                            // non-blank first line. A blank mailing address gets no message, and
                            // strHasChanged keeps its earlier value.
                            if (!Utility.Standard.Util.StringUtil.isEmptyTrim(entClientAddrDto[i].getAddrlineOne()))
                            {
                                if (model.HdnMailAddValidate == "V")
                                {
                                }
                                else if (model.HdnMailAddValidate == "")
                                {
                                    appErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPERRCORR76));
                                }
                                else if (model.HdnMailAddValidate == "N")
                                {
                                    appErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPERRCORR77));
                                }
                                strHasChanged = model.HdnMailAddValidate;
                            }
                        }
                        else if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(entClientAddrDto[i].getAddrType(), "S"))
                        {
                            // Shipping differs from the other two types: "V" also adds a message
                            // here. There is no change comparison for shipping further down, so it
                            // reaches the override block only when "O" was posted.
                            if (model.HdnShpAddValidate == "V")
                            {
                                appErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPERRCORR79));
                            }
                            else if (model.HdnShpAddValidate == "")
                            {
                                appErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPERRCORR80));
                            }
                            else if (model.HdnShpAddValidate == "N")
                            {
                                appErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPERRCORR81));
                            }

                            strHasChanged = model.HdnShpAddValidate;
                        }


                        // Runs for every entry, whatever its address type, and passes the flag
                        // collected above with "O".
                        SetValueToHiddenFields(entClientAddrDto[i].getAddrType(), "O", new[] { strHasChanged }, model);

                        Utility.Standard.Dto.Enterprise.EntClientAddressDto prevAddrDto = null;

                        // Takes the first earlier address whose type matches exactly. This uses
                        // case-sensitive ==, while the type tests around it ignore case.
                        for (var g = 0; g < prevAddrDtos.Count; g++)
                        {
                            if (entClientAddrDto[i].getAddrType() == prevAddrDtos[g].getAddrType())
                            {
                                prevAddrDto = prevAddrDtos[g];
                                break;
                            }
                        }

                        // A physical address counts as changed when any of six trimmed fields
                        // differs: line one, line two, jurisdiction, zip, city or country. For
                        // example, an earlier zip of "12345", a new zip of "12346" and flag "V"
                        // turn the flag into "O", and the block at the next type test then reports
                        // and logs the override. A null field on either side throws at its Trim
                        // call.
                        if (prevAddrDto != null && Utility.Standard.Util.StringUtil.equalsIgnoreCase(entClientAddrDto[i].getAddrType(), "P"))
                        {
                            if ((!entClientAddrDto[i].getAddrlineOne().Trim().Equals(prevAddrDto.getAddrlineOne().Trim()) ||
                                 !entClientAddrDto[i].getAddrlineTwo().Trim().Equals(prevAddrDto.getAddrlineTwo().Trim()) ||
                                 !entClientAddrDto[i].getJuris().Trim().Equals(prevAddrDto.getJuris().Trim()) ||
                                 !entClientAddrDto[i].getZip().Trim().Equals(prevAddrDto.getZip().Trim()) ||
                                 !entClientAddrDto[i].getCity().Trim().Equals(prevAddrDto.getCity().Trim()) ||
                                 !entClientAddrDto[i].getCountry().Trim().Equals(prevAddrDto.getCountry().Trim())) &&
                                Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(model.HdnPhyAddValidate, new string[] { "V" }))
                            {
                                model.HdnPhyAddValidate = "O";
                            }
                        }

                        // Same six-field comparison for the mailing address, switching its flag
                        // from "V" to "O".
                        if (prevAddrDto != null && Utility.Standard.Util.StringUtil.equalsIgnoreCase(entClientAddrDto[i].getAddrType(), "M"))
                        {
                            if ((!entClientAddrDto[i].getAddrlineOne().Trim().Equals(prevAddrDto.getAddrlineOne().Trim()) ||
                                 !entClientAddrDto[i].getAddrlineTwo().Trim().Equals(prevAddrDto.getAddrlineTwo().Trim()) ||
                                 !entClientAddrDto[i].getJuris().Trim().Equals(prevAddrDto.getJuris().Trim()) ||
                                 !entClientAddrDto[i].getZip().Trim().Equals(prevAddrDto.getZip().Trim()) ||
                                 !entClientAddrDto[i].getCity().Trim().Equals(prevAddrDto.getCity().Trim()) ||
                                 !entClientAddrDto[i].getCountry().Trim().Equals(prevAddrDto.getCountry().Trim())) &&
                                Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(model.HdnMailAddValidate, new string[] { "V" }))
                            {
                                model.HdnMailAddValidate = "O";
                            }
                        }



                        // An "O" flag adds a message whose AppError is built with false, and logs
                        // "OVERRIDE ADDRESS" against the account number parsed from model.Can. The
                        // physical entry logs with AppType.ENTERPRISE; the mailing and shipping
                        // entries log with AppType.IRP.
                        if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(entClientAddrDto[i].getAddrType(), "P"))
                        {
                            if (model.HdnPhyAddValidate == "O")
                            {
                                appErrors.addAppError(new Utility.Standard.Util.AppError(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPERRCORR74), false));
                                _ActivityLog.addActivityToLog(Convert.ToChar(Utility.Standard.Util.AppType.ENTERPRISE), webContext.UserId, webContext.OfficeId, webContext.WorkstationId, webContext.IPAddress, "OVERRIDE ADDRESS", Utility.Standard.Util.StringUtil.ConvertToInt(model.Can), 0, 0, 0, webContext.ToSessionContext());
                            }
                        }
                        else if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(entClientAddrDto[i].getAddrType(), "M"))
                        {
                            if (model.HdnMailAddValidate == "O")
                            {
                                appErrors.addAppError(new Utility.Standard.Util.AppError(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPERRCORR78), false));
                                _ActivityLog.addActivityToLog(Convert.ToChar(Utility.Standard.Util.AppType.IRP), webContext.UserId, webContext.OfficeId, webContext.WorkstationId, webContext.IPAddress, "OVERRIDE ADDRESS", Utility.Standard.Util.StringUtil.ConvertToInt(model.Can), 0, 0, 0, webContext.ToSessionContext());
                            }
                        }
                        else if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(entClientAddrDto[i].getAddrType(), "S"))
                        {
                            if (model.HdnShpAddValidate == "O")
                            {
                                appErrors.addAppError(new Utility.Standard.Util.AppError(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPERRCORR82), false));
                                _ActivityLog.addActivityToLog(Convert.ToChar(Utility.Standard.Util.AppType.IRP), webContext.UserId, webContext.OfficeId, webContext.WorkstationId, webContext.IPAddress, "OVERRIDE ADDRESS", Utility.Standard.Util.StringUtil.ConvertToInt(model.Can), 0, 0, 0, webContext.ToSessionContext());
                            }
                        }
                        // Only entries that matched an earlier address add their text to the new
                        // hidden string. Unmatched entries add nothing, so with no earlier string
                        // the stored result is empty.
                        if (prevAddrDto != null)
                        {
                            str = str + getAddressStringFromDto(entClientAddrDto[i]);
                        }
                        else
                        {
                            str = str + "";
                        }

                    }
                    model.HdnAddressString = str;
                }


                // When errors exist, they are copied into ModelState only if getIrpError() is
                // non-empty. When there are no errors, any plain messages are copied instead. The
                // same view is returned in both cases.
                if (Utility.Standard.Util.Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    if (appErrors.getIrpError().Length != 0)
                    {
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                    }
                }
                else if (Utility.Standard.Util.Constants.AppUtil.extractMessages(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
                return View(Utility.Standard.Util.ControllerConstants.DisplayPage.ConsentForm.ToString(), model);

            }
            else
            {
                // When the model state is invalid, the view is rendered with no address
                // processing.
                return View(Utility.Standard.Util.ControllerConstants.DisplayPage.ConsentForm.ToString(), model);
            }
        }

        #endregion

        #region Customer
        /// <summary>
        /// Saves the customer. A new-account header creates the account and redirects to the next
        /// page. Otherwise IrpFunction selects one of four paths: new client, service provider
        /// create, service provider update, or customer update. Each of these records its result
        /// messages in webContext.AppErrors, and then the method redirects to the general message
        /// page. When neither the header nor the function matches, nothing is saved and the method
        /// only redirects.
        /// </summary>
        private ActionResult CustomerView_Proceed(Utility.Core.Models.Customer.CustomerDetailsVM model, IFormCollection incomingFormCollection)
        {
            var sessionContext = webContext.ToSessionContext();
            ModelState.Clear();
            var appErrors = new Utility.Standard.Util.AppErrors();

            //remove dashes
            model.BusinessPhone = model.BusinessPhone != null ? model.BusinessPhone.Trim().Replace("-", "") : model.BusinessPhone;
            // Phone numbers are trimmed and stripped of dashes before FillFromMainPnl reads them.
            // For example, " 555-123-4567 " becomes "5551234567". Null values are left as null.
            model.CellNo = model.CellNo != null ? model.CellNo.Trim().Replace("-", "") : model.CellNo;
            model.FaxNo = model.FaxNo != null ? model.FaxNo.Trim().Replace("-", "") : model.FaxNo;

            var entClientDto = FillFromMainPnl(model, appErrors);
            // Contacts are built for every request but are passed only to the service provider
            // create call.
            var entMcsPermitContactsDtos = fillContactList(model);
            model.ClientType = entClientDto.clientType;
            var documentVos = getDocumentVos(model);
            var commentVos = new List<Utility.Standard.Vo.Enterprise.CommentDtoVO>();
            if (model.commentsVM1 != null)
            {
                commentVos = model.commentsVM1.getCommentList();
            }
            var retVal = 0;
            var tmpErrors = new Utility.Standard.Util.AppErrors();


            if (Utility.Standard.Util.Constants.AppUtil.extractErrors(tmpErrors) != null)
            {
                _CoreUtil.setModelErrors(tmpErrors, ModelState);
                return View(Utility.Standard.Util.ControllerConstants.DisplayPage.CustomerAccount.ToString(), model);

            }
            // The three headers that lead into this branch are all handled by the redirect choice
            // below, so each success returns from here and the IrpFunction branches run only for
            // other headers. setAccount returns the new account number, and 0 is treated as
            // failure.
            if (webContext.SupplementDescHeader.ToUpper() == "NEW ACCOUNT" || Utility.Standard.Util.StringUtil.equalsIgnoreCase(webContext.SupplementDescHeader, "New Permit Account") || Utility.Standard.Util.StringUtil.equalsIgnoreCase(webContext.SupplementDescHeader, "NEW INTRASTATE ACCOUNT"))
            {
                retVal = _entClientCommandService.setAccount(entClientDto, commentVos, documentVos, appErrors, model.scanDocumentNowOrLater, webContext.ToSessionContext(), null, false);
                // Stored before the success test, so a failed save leaves 0 in
                // webContext.AccountNumber.
                webContext.AccountNumber = retVal;
                if (retVal != 0)
                {
                    webContext.Tin = entClientDto.tin;
                    if (!Utility.Standard.Util.StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.IsUpdateDocumentByWebService, "Y"))
                    {
                        // The document store is updated here unless the
                        // IsUpdateDocumentByWebService setting is "Y".
                        UpdateDMS(webContext, entClientDto, documentVos, appErrors);
                    }

                    if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(webContext.SupplementDescHeader, "NEW INTRASTATE ACCOUNT"))
                    {
                        // The message includes the new account number and the TIN padded to nine
                        // digits. For example, TIN 12345678 is shown as "012345678". Only the
                        // label argument differs between the intrastate case and the other cases.
                        webContext.AppErrors.AddAppError(new Utility.Standard.Util.AppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages("ENTCLT134", new string[] { webContext.AccountNumber.ToString(), webContext.Tin.ToString().PadLeft(9, '0'), Utility.Standard.Resources.AppResources.lblintrastateAccount }).Message, false));
                    }
                    else
                    {
                        webContext.AppErrors.AddAppError(new Utility.Standard.Util.AppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages("ENTCLT134", new string[] { webContext.AccountNumber.ToString(), webContext.Tin.ToString().PadLeft(9, '0'), Utility.Standard.Resources.AppResources.lblNewIrpAccount }).Message, false));
                    }
                    // This test converts to upper case, so "New Permit Account" never matches it
                    // and falls to the next test, which sets the "APR" function.
                    if (webContext.SupplementDescHeader.ToUpper() == "NEW ACCOUNT" || webContext.SupplementDescHeader.ToUpper() == "NEW INTRASTATE ACCOUNT")
                    {
                        webContext.IrpFunction = "AAC";
                        return _PageControllerForEnterprise.redirectToPage(_ServiceUtil.getWelvidexEncrypted("NEW ACCOUNT"), "ENT", false, false);
                    }
                    else if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(webContext.SupplementDescHeader, "New Permit Account"))
                    {
                        webContext.IrpFunction = "APR";
                        return _PageControllerForEnterprise.redirectToPage(_ServiceUtil.getWelvidexEncrypted("APR"), "ENT", false, false);
                    }
                }
                else
                {
                    // On failure, the response is only a script alert.
                    return Content("<script>javascript:alert('Record Failed.')</script>", "text/html");
                }
            }
            // Both client-creation functions share this path. sessionContext is passed to
            // setAccount and then copied back into webContext, so anything the call records there
            // reaches webContext. The result is not checked for 0 here.
            if (Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "New Client", "NEW_CLIENT_WITHOUT_TIN_USDOT" }))
            {

                retVal = _entClientCommandService.setAccount(entClientDto, commentVos, documentVos, appErrors, model.scanDocumentNowOrLater, sessionContext, null, false);
                webContext.FromSessionContextVO(sessionContext);
                webContext.AccountNumber = retVal;
                if (!Utility.Standard.Util.StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.IsUpdateDocumentByWebService, "Y"))
                {
                    UpdateDMS(webContext, entClientDto, documentVos, appErrors);
                }
                var appErrorTmp = new Utility.Standard.Util.AppErrors();
                appErrorTmp.addAppErrors(appErrors);
                appErrorTmp.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages("ENTCLT66", new string[] { retVal.ToString() }));
                // Set puts the collected errors, with the ENTCLT66 message naming the new number
                // appended, into webContext.AppErrors in one step.
                webContext.AppErrors.Set(appErrorTmp);
            }
            else if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(webContext.IrpFunction, "New Service Provider"))
            {
                var setAccountService = _entClientCommandService;
                // For a service provider, CurrentAction decides between updating the existing
                // account and creating a new one.
                if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(webContext.CurrentAction, "Update Customer"))
                {
                    var ph_ins = false;
                    var mlg_ins = false;
                    var origComVos = new List<Utility.Standard.Vo.Enterprise.CommentDtoVO>();

                    // ph_ins and mlg_ins are set only by this check, so for internal users they
                    // stay false and no address-change comment is added.
                    if (!webContext.IsInternal)
                    {
                        chechPhysicalOrMailingAddrChangedOrNot(model, webContext, ref ph_ins, ref mlg_ins);
                    }

                    if (!webContext.IsInternal)
                    {

                        // For external users the posted comments are thrown away. The stored
                        // CLIENT comments for the account are loaded again and become what the
                        // update saves. model.Can.Value throws when Can is null.
                        model.commentsVM1 = new Utility.Core.Models.Comments.CommentsVM();
                        origComVos = _CommentQueryService.getCommentDtosForCommon("ENT", Utility.Standard.Util.StringUtil.numberToString(model.Can.Value), "ACCOUNTNO", "CLIENT");

                        if (origComVos.Count > 0)
                        {
                            model.commentsVM1.CommentList = model.commentsVM1.SetCommentList(origComVos);
                        }
                        else
                        {
                            model.commentsVM1.CommentList = new List<Utility.Core.Models.Comments.CommentsModel>();
                        }
                    }
                    // The flags can be true only for external users, whose comment list was
                    // rebuilt just above. That means tmpComments holds exactly one comment when
                    // the list entry is added below.
                    if (ph_ins | mlg_ins)
                    {
                        var tmpComments = new List<Utility.Core.Models.Comments.CommentsModel>();
                        if (!webContext.IsInternal)
                        {
                            var CmtsModel = new Utility.Core.Models.Comments.CommentsModel();
                            CmtsModel.commentType = "CLIENT";
                            CmtsModel.CommentTxt = Utility.Standard.Resources.AppResources.lblAddrChangeDetails;
                            CmtsModel.DelAllowed = true;
                            CmtsModel.EditableComment = true;
                            CmtsModel.LastUpdUserid = webContext.UserId;
                            CmtsModel.LastUpdTs = Utility.Standard.Util.StringUtil.DateTimeToString(DateTime.Now);
                            CmtsModel.AccessLevel = "P";
                            // The new comment is given number -1 and level "P". Its text is the
                            // lblAddrChangeDetails resource, and it is stamped with the current
                            // user and time.
                            CmtsModel.CommentNbr = -1;
                            CmtsModel.ApplicationType = Utility.Standard.Util.AppType.ENTERPRISE;
                            tmpComments.Add(CmtsModel);
                        }
                        model.commentsVM1.CommentList.Add(tmpComments.FirstOrDefault());
                    }
                    if (!webContext.IsInternal)
                    {
                        commentVos = model.commentsVM1.getCommentList();
                    }
                    // The update result is not read. The ENTCLT80 message is added whatever
                    // happens.
                    setAccountService.UpdateAccount(entClientDto, webContext.ToSessionContext(), commentVos, documentVos, appErrors, model.scanDocumentNowOrLater, null, false);
                    webContext.AppErrors.AddAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages("ENTCLT80", new[] { entClientDto.can.ToString() }));

                    // An inactive ("I") service provider also gets a message that lists the user
                    // IDs found for the account, joined by ", ". For example, users u1 and u2 give
                    // "u1, u2". No message is added when the list is empty.
                    if (entClientDto.clientStatus == "I")
                    {
                        var mvUserRoleDtos = _MvUserQueryService.getMvUserRoleDtoListByCAN(entClientDto.can);
                        if (mvUserRoleDtos.Count > 0)
                        {
                            var str = string.Join(", ", mvUserRoleDtos.Select(x => x.UserId).ToArray());
                            webContext.AppErrors.AddAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages("ENTCLT226", new[] { str }));
                        }
                    }
                }
                else
                {
                    // Create path for a service provider. This is the only setAccount call that
                    // receives the contact list. Set replaces webContext.AppErrors with this
                    // request's errors, and ENTCLT69 with the new number is then appended.
                    retVal = _entClientCommandService.setAccount(entClientDto, commentVos, documentVos, appErrors, model.scanDocumentNowOrLater, webContext.ToSessionContext(), entMcsPermitContactsDtos, null, false);
                    webContext.AppErrors.Set(appErrors);
                    webContext.AccountNumber = retVal;
                    webContext.AppErrors.AddAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages("ENTCLT69", new[] { retVal.ToString() }));
                }
            }
            else if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(webContext.IrpFunction, "Update Customer"))
            {
                // Captured before sessionContext is copied back into webContext, so the messages
                // below use the account number held when the request started.
                var overridenCustNumber = webContext.AccountNumber;
                var updateClient = _entClientCommandService;
                var ph_ins = false;
                var mlg_ins = false;
                var origComVos = new List<Utility.Standard.Vo.Enterprise.CommentDtoVO>();


                if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(webContext.IrpFunction, "Update Customer") && !webContext.IsInternal)
                {
                    chechPhysicalOrMailingAddrChangedOrNot(model, webContext, ref ph_ins, ref mlg_ins);
                }
                if (!webContext.IsInternal)
                {

                    model.commentsVM1 = new Utility.Core.Models.Comments.CommentsVM();
                    // The stored comments replace the posted ones, in the same way as in the
                    // service provider update path.
                    origComVos = _CommentQueryService.getCommentDtosForCommon("ENT", Utility.Standard.Util.StringUtil.numberToString(model.Can.Value), "ACCOUNTNO", "CLIENT");
                    if (origComVos.Count > 0)
                    {
                        model.commentsVM1.CommentList = model.commentsVM1.SetCommentList(origComVos);
                    }
                    else
                    {
                        model.commentsVM1.CommentList = new List<Utility.Core.Models.Comments.CommentsModel>();
                    }

                }
                if (ph_ins | mlg_ins)
                {
                    var tmpComments = new List<Utility.Core.Models.Comments.CommentsModel>();
                    if (!webContext.IsInternal && Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "Update Customer" }))
                    {
                        var CmtsModel = new Utility.Core.Models.Comments.CommentsModel();
                        CmtsModel.commentType = "CLIENT";
                        CmtsModel.CommentTxt = Utility.Standard.Resources.AppResources.lblAddrChangeDetails;
                        CmtsModel.DelAllowed = true;
                        CmtsModel.EditableComment = true;
                        CmtsModel.LastUpdUserid = webContext.UserId;
                        CmtsModel.LastUpdTs = Utility.Standard.Util.StringUtil.DateTimeToString(DateTime.Now);
                        CmtsModel.AccessLevel = "P";
                        CmtsModel.CommentNbr = -1;
                        CmtsModel.ApplicationType = Utility.Standard.Util.AppType.ENTERPRISE;
                        tmpComments.Add(CmtsModel);
                    }
                    model.commentsVM1.CommentList.Add(tmpComments.FirstOrDefault());
                }
                if (!webContext.IsInternal)
                {
                    commentVos = model.commentsVM1.getCommentList();
                }

                // UpdateAccount returns a code that picks the message below. 0 and any value
                // outside 1 to 5 add no message.
                retVal = updateClient.UpdateAccount(entClientDto, sessionContext, commentVos, documentVos, appErrors, model.scanDocumentNowOrLater, null, false);
                webContext.FromSessionContextVO(sessionContext);
                // The document store is not updated for service provider clients. For other
                // clients it is updated unless the web-service setting is "Y".
                if (!Utility.Standard.Util.StringUtil.equalsIgnoreCase(entClientDto.clientType, Utility.Standard.Util.Constants.ClientType.ServiceProvider))
                {
                    if (!Utility.Standard.Util.StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.IsUpdateDocumentByWebService, "Y"))
                    {
                        UpdateDMS(webContext, entClientDto, documentVos, appErrors);
                    }
                }

                // Errors and messages from the update are added to webContext only when at least
                // one error or message exists.
                if (Utility.Standard.Util.Constants.AppUtil.extractErrors(appErrors) != null || Utility.Standard.Util.Constants.AppUtil.extractMessages(appErrors) != null)
                {
                    webContext.AppErrors.AddAppErrors(appErrors);
                }

                if (retVal != 0)
                {
                    if (retVal == 1)
                    {
                        webContext.AppErrors.AddAppError("Change Business Name Supplement Created for IRP Customer No.: " + overridenCustNumber.ToString());
                    }
                    else if (retVal == 3)
                    {
                        webContext.AppErrors.AddAppError("Change Carrier Name Supplement Created for IFTA Customer No.: " + overridenCustNumber.ToString());
                    }
                    else if (retVal == 2)
                    {
                        webContext.AppErrors.AddAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages("ENTCLT145", new[] { overridenCustNumber.ToString() }).getMessage());
                    }
                    else if (retVal == 4)
                    {
                        // Code 4 adds ENTCLT80 for client type "S" (plus ENTCLT184 when the status
                        // is "I") and ENTCLT67 for other types.
                        if (entClientDto.clientType == "S")
                        {
                            webContext.AppErrors.AddAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages("ENTCLT80", new[] { overridenCustNumber.ToString() }));
                            if (entClientDto.clientStatus == "I")
                            {
                                webContext.AppErrors.AddAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages("ENTCLT184"));
                            }
                        }
                        else
                        {
                            webContext.AppErrors.AddAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages("ENTCLT67", new[] { overridenCustNumber.ToString() }));
                        }
                    }
                    else if (retVal == 5)
                    {
                        webContext.AppErrors.AddAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages("ENTCLT68", new[] { overridenCustNumber.ToString() }));
                    }
                }
            }

            // The cached screen data is cleared before leaving, so the next page does not pick up
            // this customer's values.
            if (webContext.CurrentData2 != null)
                webContext.CurrentData2 = null;
            if (webContext.CurrentData != null) 
                webContext.CurrentData = null;

            return RedirectToAction("ProcessRequest", GeneralController.ControllerName, new { displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.Message });
        }


        /// <summary>
        /// Binds a fresh inquiry model from the request, blocking on the async bind, and dispatches
        /// on the posted button name. Quit returns at once. Clear builds a new inquiry page.
        /// Proceed runs the search validation. A first visit shows the inquiry page. BACK_BTN and
        /// unknown names leave actResult null, and that null goes through the same call at the end
        /// and is returned.
        /// </summary>
        private ActionResult HandleCustomerInquiry(IFormCollection incommingFormCollection)
        {
            var mdlCustomerInquirySearch = new Utility.Core.Models.Customer.CustomerInquirySearchVM();
            ActionResult actResult = null;
            TryUpdateModelAsync(mdlCustomerInquirySearch).Wait();
            if (IsPostBack)
            {
                switch (mdlCustomerInquirySearch.form_button_Name)
                {
                    case Buttons.PROCEED_BTN:
                        actResult = CustomerInquiry_Proceed(mdlCustomerInquirySearch, incommingFormCollection);
                        break;
                    case Buttons.QUIT_BTN:
                        return Quit();
                    case Buttons.CLEAR_BTN:
                        mdlCustomerInquirySearch = new Utility.Core.Models.Customer.CustomerInquirySearchVM();
                        actResult = CustomerInquiry();
                        // Clear returns from inside the switch, so it makes this call itself
                        // rather than reaching the shared call after the switch.
                        _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(actResult), webContext);
                        return actResult;
                    case Buttons.BACK_BTN:
                        break;
                    default:
                        break;
                }
            }
            else
            {
                actResult = CustomerInquiry();
            }
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(actResult), webContext);
            return actResult;
        }

        /// <summary>
        /// Proceed CustomerInquirySearch
        /// </summary>
        /// <param name="mdlCustomerInquirySearch"></param>
        /// <param name="incommingFormCollection"></param>
        /// <returns></returns>
        private ActionResult CustomerInquiry_Proceed(Utility.Core.Models.Customer.CustomerInquirySearchVM mdlCustomerInquirySearch, IFormCollection incommingFormCollection)
        {
            // The event is logged before anything is validated, so rejected searches are logged
            // too.
            SetMcsEventLog(mdlCustomerInquirySearch);
            var appErrors = new Utility.Standard.Util.AppErrors();
            // -1 stands for an empty account number, which keeps it apart from an entered 0, and 0
            // gets its own range message below.
            var iNumber = mdlCustomerInquirySearch.AccountNo.GetValueOrDefault(-1);

            Dictionary<string, string> dictCustomerType = new Dictionary<string, string>
            {
                { "C", Utility.Standard.Resources.AppResources.hdrCarrier },
                { "S", Utility.Standard.Resources.AppResources.lblServiceProvider }
            };

            // The client-type list is not posted back, so it is rebuilt here with the two codes
            // "C" and "S" before the view is rendered.
            mdlCustomerInquirySearch.clientTypeList = Utility.Standard.Util.Constants.AppUtil.getSelectListItemsWithCode(dictCustomerType, true, "").ToSelectListItems();

            var apNbr = mdlCustomerInquirySearch.AccountNo.GetValueOrDefault(-1);
            var parentRin = mdlCustomerInquirySearch.ParentRin;
            var strNscNumber = mdlCustomerInquirySearch.NscNumber;
            var tin = mdlCustomerInquirySearch.TIN;
            var bn = mdlCustomerInquirySearch.BN;
            var usDOTNo = mdlCustomerInquirySearch.USDOTNo;
            // Null text criteria are turned into empty strings so the blank tests below do not
            // depend on null handling.
            var strLegalName = mdlCustomerInquirySearch.LegalName ?? string.Empty;

            var strDBA = mdlCustomerInquirySearch.DBA ?? string.Empty;
            var strLastName = mdlCustomerInquirySearch.LastName ?? string.Empty;

            #region getWebProLogic
            var blkSize = Utility.Standard.Util.Constants.UtilSettings.BlockSize;

            // The history checkbox is copied into histChk as "Y" or "N".
            if (mdlCustomerInquirySearch.isHistoryCheck)
            {
                mdlCustomerInquirySearch.histChk = "Y";
            }
            else
            {
                mdlCustomerInquirySearch.histChk = "N";
            }
            // Account, USDOT and TIN are passed as numbers. A missing account number is passed as
            // 0 here, not -1, and any errors returned join appErrors.
            appErrors.addAppErrors(_utilityQueryService.getWebProLogicForEnt(mdlCustomerInquirySearch.AccountNo.GetValueOrDefault(), Utility.Standard.Util.StringUtil.ConvertToInt(usDOTNo), Utility.Standard.Util.StringUtil.ConvertToInt(tin), webContext.ToSessionContext(), false));
            #endregion

            if (Utility.Standard.Util.Constants.AppUtil.extractErrors(appErrors) == null)
            {
                // At least one of account number, NSC number, BN, parent RIN, legal name or client
                // type must be given. TIN, USDOT, DBA and last name do not count. For example, a
                // search with only a TIN gets ENTCLT105.
                if (iNumber == -1 && (strNscNumber == string.Empty || strNscNumber == null) && (bn == null && parentRin == null && Utility.Standard.Util.StringUtil.isEmptyTrim(strLegalName)
                    && Utility.Standard.Util.StringUtil.isEmptyTrim(mdlCustomerInquirySearch.clientType)))
                {
                    appErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages("ENTCLT105"));

                }
                else
                {
                    // An entered account number of 0 is rejected with the allowed range 1 to
                    // 999999999.
                    if (iNumber == 0)
                    {
                        appErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN1225, new[] { Utility.Standard.Resources.AppResources.lblAccountNo, "1", "999999999" }));
                    }
                    appErrors.addAppErrors(validateTin(tin));

                    // This is an exact string comparison, so only "0" is rejected here. A value
                    // such as "00" is not caught by this test.
                    if (usDOTNo == "0")
                    {
                        appErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN1225, new[] { Utility.Standard.Resources.AppResources.lblUSDotNo, "1", "999999999" }));
                    }
                }
            }
            // The search grid is shown only when validation found no errors. In both cases the
            // same view is rendered with the model.
            if (Utility.Standard.Util.Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
                mdlCustomerInquirySearch.isDisplayGrid = false;
            }
            else
            {
                mdlCustomerInquirySearch.isDisplayGrid = true;
            }
            return View(Utility.Standard.Util.ControllerConstants.DisplayPage.CustomerInquirySearch.ToString(), mdlCustomerInquirySearch);
        }

        #endregion
    }
}
