/*
 * Validates the customer details form submitted on Proceed and decides whether the user stays on
 * the details page or moves to the summary page. It gathers errors from local field checks, the
 * client query service, fleet and surety checks against the stored record, optional postal lookup,
 * and an AP vendor lookup through the UIC connector. All results go into one AppErrors collection,
 * which can be replaced along the way. Before the final exit checks, an override step may move
 * overridable errors out of the blocking set. Phone numbers are stripped of dashes before
 * validation and get their ###-###-#### format back only on the path past the first error exit.
 */
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Core.Models.Comments;
using Utility.Core.Models.Customer;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Microsoft.AspNetCore.Http.Extensions;
using Utility.Standard.Resources;
using Microsoft.Extensions.Configuration;
using GenOutbound.Standard.UICService.Service.IQuery;
using Utility.Standard.Dto.APPayment;
using Utility.Standard.Dto.UIC;
using static Utility.Standard.Util.ControllerConstants;
using Utility.Core.Models;
using Utility.Core.MVC;

namespace EntMvc.Core.Controllers
{
    [SecurityURlCopyValidate("CustomerInquiry")]
    public partial class CustomerController : BaseController
    {

        #region Private Properties

        /// <summary>
        /// Builds its result from the shared webContext, the injected query services and RouteData,
        /// and changes the model in place. Each return renders either the details page, with errors
        /// placed on ModelState, or the summary page.
        /// </summary>
        private ActionResult CustomerDetails_Proceed(CustomerDetailsVM model, IFormCollection incomingFormCollection)
        {
            logger.debug("Entering CustomerController.CustomerDetails_Proceed()");
            // Clears model-binding errors from the post, so ModelState holds only what this method
            // adds through setModelErrors.
            ModelState.Clear();

            // Drop-down lists are bound first because any of the return paths below may render the
            // details page again.
            bindDdlCustomerDetials(model);

            AppErrors appErrors = new AppErrors();
            bool isException = false;

            // Dashes are removed before FillFromMainPnl copies the model, so "123-456-7890"
            // becomes "1234567890"; the early error returns show the page with these digit-only
            // values.
            model.BusinessPhone = model.BusinessPhone != null ? model.BusinessPhone.Trim().Replace("-", "") : model.BusinessPhone;
            model.CellNo = model.CellNo != null ? model.CellNo.Trim().Replace("-", "") : model.CellNo;
            model.FaxNo = model.FaxNo != null ? model.FaxNo.Trim().Replace("-", "") : model.FaxNo;

            string tin = model.TIN;
            // The DTO built here is the one sent to the service validation, the address filter and
            // the client-type contact check below.
            EntClientDto entclientDto = FillFromMainPnl(model, appErrors);
            List<McsDocumentDto> docList = new List<McsDocumentDto>();
            // Document DTOs are built only for the New Service Provider function; otherwise
            // docList stays empty.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "New Service Provider"))
            {
                docList = FillDocumentDtosFromMainPnl(webContext.ToSessionContext(), model);
            }
            if (!Constants.ShowCustomerDocumentsOnAccount)
            {
                appErrors.addAppErrors(ValidateCustomerDetailDocument(model, entclientDto));
            }
            // When both TIN and USDOT number convert to 0, isException relaxes the service
            // validation and skips the TIN checks below.
            if (StringUtil.ConvertToInt(tin) == 0 && StringUtil.ConvertToInt(model.USDOTNo) == 0)
            {
                isException = true;
            }


            // The date format is checked first; a parseable date strictly before today also gets
            // ENTCLT196, so today's date passes.
            if (StringUtil.isNotBlank(model.SuretyBondExpiryDate))
            {
                appErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblSuretyBondExpiryDate, model.SuretyBondExpiryDate));
                if (Constants.AppUtil.ValidateDate(model.SuretyBondExpiryDate) && StringUtil.ConvertToDateTime(model.SuretyBondExpiryDate) < DateTime.Today)
                    appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT196"), AppResources.lblSuretyBondExpiryDate)));
            }

            bool validate = true;
            appErrors.addAppErrors(_entClientQueryService.ValidateCustomerDetails(webContext.ToSessionContext(), entclientDto, ref validate, isException, false));
            // A non-blank TIN goes to validateTin; the else branch reports the 000000001–999999999
            // range only for a non-null TIN that converts to 0 while isException is false.
            if (StringUtil.isNotBlank(tin) && !isException)
            {
                appErrors.addAppErrors(validateTin(tin));
            }
            else
            {
                if (tin != null)
                {
                    if (StringUtil.ConvertToInt(tin) == 0 && !isException)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1225,
                            new string[]{AppResources.lblTin,"000000001","999999999" }));
                    }
                }
            }

            // Both flags stay false unless the function is Update Customer, where the helper sets
            // them by reference.
            bool chkforNameChange = false;
            bool chkforAddrChange = false;
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "Update Customer"))
            {
                chechPhysicalOrMailingAddrChangedOrNot(model, webContext, ref chkforNameChange, ref chkforAddrChange);
            }
            // Only addresses with line one, jurisdiction, city and ZIP all filled are kept for the
            // postal lookup further down.
            List<EntClientAddressDto> newAddrList = entclientDto.address.Where(a => (!StringUtil.isBlank(a.addrlineOne) && !StringUtil.isBlank(a.juris) && !StringUtil.isBlank(a.city) && !StringUtil.isBlank(a.zip))).ToList();


            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "Update Customer"))
            {
                // The stored client is loaded by CAN so the submitted identity fields can be
                // compared with it.
                EntClientDto oldClientDto = _entClientQueryService.getEntClientDto(StringUtil.ConvertToInt(model.Can));
                if (oldClientDto != null)
                {
                    oldClientDto.bussClient = _entClientQueryService.getBusinessClientDtoByCan(StringUtil.ConvertToInt(model.Can));
                    if (oldClientDto.bussClient != null)
                    {
                        // Counts as a change when TIN, USDOT, legal name or DBA differ (names
                        // compared case-insensitively) or either address/name flag was set.
                        if ((oldClientDto.tin != StringUtil.ConvertToInt(model.TIN)
                            || oldClientDto.usdotNo != StringUtil.ConvertToInt(model.USDOTNo)
                            || !StringUtil.equalsIgnoreCase(
                                oldClientDto.bussClient.BussName, model.LegalName) ||
                                    !StringUtil.equalsIgnoreCase(oldClientDto.bussClient.dbaName, model.DBA))
                            || chkforAddrChange || chkforNameChange)
                        {
                            // The fleet check runs only when the comments list holds at least one
                            // entry that is not marked deleted.
                            if (model.commentsVM1 != null && model.commentsVM1.CommentList != null &&
                                model.commentsVM1.CommentList.Where(a => !a.CmntDeleted).ToList().Count != 0)
                            {
                                string fleetNbrs = string.Empty;
                                List<FleetDto> activeFleetsLis = _irpQueryService.getFleetDtosByAccount(StringUtil.ConvertToInt(model.Can));
                                if (activeFleetsLis.Count > 0)
                                {
                                    // Keeps ACTIVE fleets that have not yet expired: an expiry
                                    // year after the current one, or the current year with a month
                                    // not before the current month, so a fleet expiring this month
                                    // stays in.
                                    activeFleetsLis = activeFleetsLis.Where(a => ((a.FltExpYear > DateTime.Now.Year) ||
                                                                       (a.FltExpYear == DateTime.Today.Year && a.FltExpMonth >= DateTime.Today.Month)) &&
                                                                       StringUtil.equalsIgnoreCase(a.FltStatus, Constants.FleetStatusCodes.ACTIVE)).ToList();
                                    foreach (FleetDto fltDto in activeFleetsLis)
                                    {
                                        // Fleet numbers are padded to three digits and joined, so
                                        // fleets 7 and 12 give "007, 012".
                                        fleetNbrs = StringUtil.isBlank(fleetNbrs) ? fltDto.FleetNbr.ToString("000") : string.Format("{0}, {1}", fleetNbrs,
                                            fltDto.FleetNbr.ToString("000"));
                                    }
                                    // ENTCLT279 needs active fleets plus both a TIN or USDOT
                                    // change and a name, DBA or address change; a change in only
                                    // one of these groups adds no error.
                                    if (activeFleetsLis != null && activeFleetsLis.Count > 0 && (oldClientDto.tin != StringUtil.ConvertToInt(model.TIN)
                                            || oldClientDto.usdotNo != StringUtil.ConvertToInt(model.USDOTNo)))
                                    {
                                        if (activeFleetsLis != null && activeFleetsLis.Count > 0 && (!StringUtil.equalsIgnoreCase(
                                    oldClientDto.bussClient.BussName, model.LegalName) || !StringUtil.equalsIgnoreCase(oldClientDto.bussClient.dbaName, model.DBA) || chkforAddrChange || chkforNameChange))
                                        {
                                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT279",
                                             new string[] { fleetNbrs, model.Can.ToString() }));
                                        }
                                    }
                                }
                            }
                        }
                    }


                    // When the bond service reports a surety and the business record exists, a
                    // change to TIN, USDOT, legal name or DBA adds GEN2025; the address and name
                    // flags are not considered here.
                    bool chkSurety = false;
                    chkSurety = _mcsBondQueryService.chkForCustomerUpdate(StringUtil.ConvertToInt(model.Can));
                    //1. changes are in name or related fields 2. there is an active surety
                    if (chkSurety && oldClientDto.bussClient != null)
                    {
                        if ((oldClientDto.tin != StringUtil.ConvertToInt(model.TIN) || oldClientDto.usdotNo != StringUtil.ConvertToInt(model.USDOTNo) || !StringUtil.equalsIgnoreCase(oldClientDto.bussClient.BussName, model.LegalName)) || !StringUtil.equalsIgnoreCase(oldClientDto.bussClient.dbaName, model.DBA))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN2025"));
                        }
                    }
                }
            }


            // Postal lookup runs only when no hard errors exist so far and PCLookUp is "Y"; the
            // override flag display is set in that case even if the lookup adds errors.
            if (Constants.AppUtil.extractErrors(appErrors) == null)
            {
                if (StringUtil.equalsIgnoreCase(Constants.IrpSettings.PCLookUp, "Y"))
                {
                    AppErrors dto = validateAddresses(newAddrList, model, entclientDto.clientAppType);
                    appErrors.addAppErrors(dto);
                }

                model.isOverridenFlagDisplay = true;
            }

            // Contacts are required for New Service Provider, and for Update Customer when the
            // built client type is service provider; an empty list adds ENTPERMIT30.
            List<McsPermitContactsDto> contactList = fillContactList(model);

            if ((StringUtil.equalsIgnoreCase(webContext.IrpFunction, "New Service Provider") || (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "Update Customer")
                && StringUtil.equalsIgnoreCase(entclientDto.clientType, Constants.ClientType.ServiceProvider))) && contactList.Count == 0)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPERMIT30", new string[] { AppResources.lblContactInformation }));
            }

            // overridableErrors starts empty and later collects AP service errors;
            // overrideEligibility stays true unless an override branch sets it false.
            AppErrors overridableErrors = new AppErrors();
            bool overrideEligibility = true;

            // When overridable errors exist, the authenticator is offered to internal users only.
            // A role outside the comma-separated super, RO-user and LBP lists loses eligibility
            // unless the authenticator has already succeeded.
            if (Constants.AppUtil.extractOverridableErrors(appErrors) != null)
            {
                model.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                model.ShowOverrideAuthenticator = true;
                var overrideAuthenticatorVM = (OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"];
                if (!webContext.IsInternal)
                {
                    model.ShowOverrideAuthenticator = false;
                }
                bool isRoleAllowed = false;
                isRoleAllowed = StringUtil.equalsIgnoreCaseOr(webContext.Role, Constants.IrpSettings.SuperRoles.Split(','));
                if (!isRoleAllowed)
                {
                    isRoleAllowed = StringUtil.equalsIgnoreCaseOr(webContext.Role, Constants.UtilSettings.ROUser.Split(','));
                    if (!isRoleAllowed)
                    {
                        isRoleAllowed = StringUtil.equalsIgnoreCaseOr(webContext.Role, Constants.UtilSettings.RoleLBP.Split(','));
                    }
                    if (!isRoleAllowed)
                        overrideEligibility = false;
                }
                // After successful authentication the overridable errors move into the
                // authenticator model, and appErrors is rebuilt from hard errors and messages
                // only, so the overridden errors no longer block.
                if (overrideAuthenticatorVM.IsAuthenticated)
                {
                    overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(appErrors);
                    model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                    overrideEligibility = true;
                    model.ShowOverrideAuthenticator = false;
                    AppErrors nonOverrableErrors = new AppErrors();
                    nonOverrableErrors.addAppErrors(Constants.AppUtil.extractErrors(appErrors));
                    nonOverrableErrors.addAppErrors(Constants.AppUtil.extractMessages(appErrors));
                    appErrors = nonOverrableErrors;
                }
                else
                {
                    // Without authentication eligibility becomes false, which sends the user back
                    // to the details page at the error check below even when no hard error exists.
                    appErrors.addAppErrors(appErrors);
                    overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(appErrors);
                    model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                    overrideEligibility = false;
                }
            }

            // Nothing has been added to overridableErrors at this point, so this branch is entered
            // when an override reason was selected, and it applies the same role and
            // authentication rules.
            if (Constants.AppUtil.extractOverridableErrors(overridableErrors) != null || model.selectedOverrideReason != null)
            {
                model.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                model.ShowOverrideAuthenticator = true;
                var overrideAuthenticatorVM = (OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"];
                if (!webContext.IsInternal)
                {
                    model.ShowOverrideAuthenticator = false;
                }
                bool isRoleAllowed = false;
                isRoleAllowed = StringUtil.equalsIgnoreCaseOr(webContext.Role, Constants.IrpSettings.SuperRoles.Split(','));
                if (!isRoleAllowed)
                {
                    isRoleAllowed = StringUtil.equalsIgnoreCaseOr(webContext.Role, Constants.UtilSettings.ROUser.Split(','));
                    if (!isRoleAllowed)
                    {
                        isRoleAllowed = StringUtil.equalsIgnoreCaseOr(webContext.Role, Constants.UtilSettings.RoleLBP.Split(','));
                    }
                    if (!isRoleAllowed)
                        overrideEligibility = false;
                }
                if (overrideAuthenticatorVM.IsAuthenticated)
                {
                    overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(overridableErrors);
                    model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                    overrideEligibility = true;
                    model.ShowOverrideAuthenticator = false;
                }
                else
                {
                    appErrors.addAppErrors(overridableErrors);
                    overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(overridableErrors);
                    model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                    overrideEligibility = false;
                }
            }

            if (!webContext.IsInternal)
            {
                appErrors.addAppErrors(overridableErrors);
            }
            // The helper receives the collection and returns the one used from here on.
            appErrors = validateWithInvalidPhysicalAddr(model, appErrors);

            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "Update Customer"))
            {
                // Update Customer only: NSF details are validated, then the AP vendor and address
                // ids must be given together or not at all, each missing one adding ENTCLT101.
                appErrors = validateNSFDetail(model, appErrors);
                if ((model.ApAddressId != null || model.ApVendorId != null) && (model.ApAddressId == null || model.ApVendorId == null))
                {
                    if (model.ApVendorId == null)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new[] { AppResources.lblApVendorId }));
                    }
                    if (model.ApAddressId == null)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new[] { AppResources.lblApAddressId }));
                    }
                }
                // An AP address id of 0 is outside the allowed range of 1 to 999.
                if (model.ApAddressId == 0)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", new string[] { AppResources.lblApAddressId, "1", "999" }));
                }
                // A null vendor id converts to 0 but is excluded by the null test, so only a given
                // id of 0 or below gets the 1 to 9999999999 range error.
                var vendorId = Convert.ToInt64(model.ApVendorId);
                if (model.ApVendorId is not null && vendorId <= 0)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", new string[] { AppResources.lblApVendorId, "1", "9999999999" }));
                }

                // The AP lookup is called through the UIC connector only when the service setting
                // is "Y" or PROXY and the MCS status is not "C".
                if (model.ApAddressId is not null && model.ApVendorId is not null)
                {
                    APRequestDto aPRequestDto = new APRequestDto();
                    aPRequestDto.addressIDField = StringUtil.ConvertToInt(model.ApAddressId!.ToString());
                    aPRequestDto.taxIDField = model.TIN;
                    aPRequestDto.vendorIDField = StringUtil.ConvertToInt(model.ApVendorId);
                    UICInput uicInput = new UICInput { ParameterDto = aPRequestDto, InterfaceName = "APSERVICE", OperationName = "GetApProxyService", UNAME = webContext.UserId, Enitity = Constants.Entity.CLIENT_CREATE };
                    UICOutput uicOutput = null;
                    if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.IsAPServiceAvailable, "Y", Constants.PROXY) && !StringUtil.equalsIgnoreCase(model.McsStatusID, "C"))
                    {
                        uicOutput = _iUICConnectorQueryService.execute(uicInput, webContext.ToSessionContext());
                        if (uicOutput != null)
                        {
                            if (Constants.AppUtil.extractErrors(uicOutput.AppErrors) != null)
                            {
                                // For internal users every returned error is marked overridable.
                                // The errors are shown at once and the method returns early,
                                // skipping the remaining checks and phone reformatting.
                                if (webContext.IsInternal)
                                {
                                    foreach (var err in uicOutput.AppErrors.IrpError)
                                    {
                                        err.IsOverridable = true;
                                    }
                                }
                                overridableErrors.addAppErrors(uicOutput.AppErrors);
                                _CoreUtil.setModelErrors(overridableErrors, this.ModelState);
                                return View(DisplayPage.CustomerDetailsPage.ToString(), model);
                            }
                            else if (uicOutput.ResponseDto != null)
                            {
                                // Builds one display string: line one if not blank after trimming,
                                // other parts if not null, each followed by ", " and postal by ".
                                // ", so parts A, C and P give "A, C, P. ".
                                var aPResponseDto = (ApServiceResponseDto)uicOutput.ResponseDto;
                                string address = string.Empty;
                                if (aPResponseDto.AddressLine1.Trim() != "")
                                {
                                    address = address + aPResponseDto.AddressLine1 + ", ";
                                }
                                if (aPResponseDto.AddressLine2 is not null)
                                {
                                    address = address + aPResponseDto.AddressLine2 + ", ";
                                }
                                if (aPResponseDto.AddressLine3 is not null)
                                {
                                    address = address + aPResponseDto.AddressLine3 + ", ";
                                }
                                if (aPResponseDto.City is not null)
                                {
                                    address = address + aPResponseDto.City + ", ";
                                }
                                if (aPResponseDto.State is not null)
                                {
                                    address = address + aPResponseDto.State + ", ";
                                }
                                if (aPResponseDto.Postal is not null)
                                {
                                    address = address + aPResponseDto.Postal + ". ";
                                }
                                // The looked-up vendor address is reported through GEN2024;
                                // whether it blocks depends on how that message is classified.
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN2024", new[] { address }));
                            }
                        }

                    }
                }
            }

            // Returns to the details page when hard errors remain or override eligibility was
            // lost, putting both hard and overridable errors on ModelState.
            if (Constants.AppUtil.extractErrors(appErrors) != null || !overrideEligibility)
            {
                var errors = Constants.AppUtil.extractErrors(appErrors);
                if (errors is not null) _CoreUtil.setModelErrors(errors, this.ModelState);
                var erroroverridable = Constants.AppUtil.extractOverridableErrors(appErrors);
                if (erroroverridable is not null) _CoreUtil.setModelErrors(erroroverridable, this.ModelState);
                logger.debug("Exiting CustomerController.CustomerDetails_Proceed()");
                return View(DisplayPage.CustomerDetailsPage.ToString(), model);
            }
            //reformat the business phone, cell no, and fax no to format of ###-###-####
            model.BusinessPhone = (model.BusinessPhone != null && model.BusinessPhone.Trim().Length == 10) ? model.BusinessPhone.Substring(0, 3) + "-" + model.BusinessPhone.Substring(3, 3) + "-" + model.BusinessPhone.Substring(6) : model.BusinessPhone;
            // Only values that are exactly ten characters are reformatted, so "1234567890" becomes
            // "123-456-7890" and a seven-digit value is left as it is.
            model.CellNo = (model.CellNo != null && model.CellNo.Trim().Length == 10) ? model.CellNo.Substring(0, 3) + "-" + model.CellNo.Substring(3, 3) + "-" + model.CellNo.Substring(6) : model.CellNo;
            model.FaxNo = (model.FaxNo != null && model.FaxNo.Trim().Length == 10) ? model.FaxNo.Substring(0, 3) + "-" + model.FaxNo.Substring(3, 3) + "-" + model.FaxNo.Substring(6) : model.FaxNo;

            // ZIP codes are converted by jurisdiction for the first two addresses only; the first
            // address's jurisdiction must be in the allowed physical list unless the client is a
            // service provider or the base jurisdiction setting is ON.
            if (model.Addressess.Count > 0)
            {
                if (model.Addressess[0].Zip != null)
                {
                    model.Addressess[0].Zip = Constants.AppUtil.convertZipCode(model.Addressess[0].Zip, model.Addressess[0].Jur);
                }

                if (model.Addressess.Count > 1)
                {
                    if (model.Addressess[1].Zip != null)
                    {
                        model.Addressess[1].Zip = Constants.AppUtil.convertZipCode(model.Addressess[1].Zip, model.Addressess[1].Jur);
                    }
                }

                if (!StringUtil.equalsIgnoreCaseOr(model.Addressess[0].Jur, Constants.AllowedPhyscialJur))
                {
                    if (model.ClientType != Constants.ClientType.ServiceProvider && !StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT252"));
                    }
                }
            }

            // An email address is required unless the model's base jurisdiction is DC or ON.
            if (!StringUtil.equalsIgnoreCaseOr(model.BaseJuris, "DC", "ON"))
            {
                if ((model.EmailID == null) || (model.EmailID.Trim() == ""))
                {
                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTCLT210"), false));
                }
            }

            //correct the parent rin = 0
            if(model.ParentRin == "0")
            {
                // A parent RIN of "0" is cleared so that it counts as no parent in the check
                // below.
                model.ParentRin  = string.Empty;
            }
            // ENTCLT114 is added when the parent RIN is editable, filled and not verified, outside
            // New Service Provider and for a client type other than service provider.
            if (model.DisableProp.Contains(nameof(model.ParentRin))==false
                && !string.IsNullOrEmpty(model.ParentRin) && !model.isRinVerified
                 && !StringUtil.equalsIgnoreCase(webContext.IrpFunction, "New Service Provider")
                && !StringUtil.equalsIgnoreCase(model.ClientType, Constants.ClientType.ServiceProvider))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT114"));
            }
            // Every remaining error and message is placed on ModelState, but only hard errors keep
            // the user on the details page; otherwise the summary page is shown.
            _CoreUtil.setModelErrors(appErrors, this.ModelState);
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                logger.debug("Exiting CustomerController.CustomerDetails_Proceed()");
                return View(DisplayPage.CustomerDetailsPage.ToString(), model);
            }
            else
            {
                logger.debug("Exiting CustomerController.CustomerDetails_Proceed()");
                return View(DisplayPage.CustomerDetailsSummary.ToString(), model);
            }
        }
        #endregion
    }
}
