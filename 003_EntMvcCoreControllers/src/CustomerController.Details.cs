/*
 * Prepares the customer details screen. It fills a CustomerDetailsVM from the shared webContext,
 * from a stored account, or from a decrypted handoff string. It collects the names of fields that
 * must render read-only, marks the required fields and returns the CustomerDetails view. Nearly
 * every branch depends on webContext.IrpFunction, the account number and the parent RIN, and each
 * branch adds names to or removes names from one list of disabled fields. Only the final contents
 * of that list reach the model, so a later step can undo an earlier one, and moving blocks changes
 * which fields end up locked. Pending application errors are moved into ModelState before the view
 * is built.
 */
using EntDataLayer;
using EntMvc.Core.Controllers;

using GenOutbound;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.IO.Compression;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Web;
using Utility;
using Utility.Core;
using Utility.Core.Extensions;
using Utility.Core.Models.Customer;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.ControllerConstants;
using Utility.Standard.Vo.Enterprise;

namespace EntMvc.Core.Controllers
{
    public partial class CustomerController : BaseController
	{
        #region actionresult
        /// <summary>
        /// Builds the page model in one pass: it changes the model the caller passed in and returns
        /// it wrapped in the view result. requiredField and disableVal hold HTML field names.
        /// disableVal may hold the same name more than once, and List.Remove drops only the first
        /// match.
        /// </summary>
        private ActionResult CustomerDetail(CustomerDetailsVM model)
        {
            logger.debug("Entering CustomerController.CustomerDetails()");
            List<string> requiredField = new List<string>();
            List<string> disableVal = new List<string>();
            List<string> lstRoles = UtilSettings.CollectionRoles.Split(',').ToList();
            // Split always returns at least one element. An empty FinanceRolesToChangeNSF setting
            // therefore yields a list with one empty entry, and the Count check further down still
            // passes.
            List<string> roleToActions = UtilSettings.FinanceRolesToChangeNSF.Split(',').ToList();
            // appType stays empty unless an existing account is loaded. Either way it is passed to
            // SetRequiredProp and stored on the model.
            string appType = string.Empty;
            AppErrors irpErrors = new AppErrors();
            bindDdlCustomerDetials(model);
            // Every render resets the scan choice to "N", whatever value the posted model carried.
            model.scanDocumentNowOrLater = "N";
            // McsStatusID starts locked. The existing-account branch below removes this entry, so
            // the status becomes editable only when an account is loaded.
            disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.McsStatusID).ToString());
            if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "DC"))
            {
                disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.IRPJur).ToString());
            }
            // Service providers get the contact fields, the parent RIN and the popup and
            // copy-forward buttons locked. Button entries are added as the helper's rendered
            // string rather than a property name.
            if (StringUtil.equalsIgnoreCase(model.ClientType, ClientType.ServiceProvider))
            {
                disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.ContactDetail.Name).ToString());
                disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.ContactDetail.PhoneNo).ToString());
                disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.ContactDetail.Ext).ToString());
                disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.ContactDetail.Email).ToString());
                disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.ContactDetail.CellPhoneNo).ToString());
                disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.ContactDetail.FaxNo).ToString());
                disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.ParentRin).ToString());
                disableVal.Add(WelvidexHtmlHelper.cButton(_HtmlHelperCustomerDetailsVM, Buttons.btnPopup).ToString());
                disableVal.Add(WelvidexHtmlHelper.cButton(_HtmlHelperCustomerDetailsVM, Buttons.btnCopyForward).ToString());
            }
            // Can is locked once an account number exists for these two functions. The first
            // comparison is exact, so case matters there, while the second ignores case.
            if ((webContext.IrpFunction == "UPDATE CLIENT") || StringUtil.equalsIgnoreCase(webContext.IrpFunction, "New Service Provider"))
            {
                if (webContext.AccountNumber > 0)
                {
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.Can).ToString());
                }
            }
            // When customer numbers are switched off in Constants, Can is always locked.
            if (!Constants.isCustomerNoEnable) 
            {
                disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.Can).ToString());
            }
            // A parent RIN already on the posted model pulls in the related values through
            // setLcsValues before any context-driven branch runs.
            if (StringUtil.ConvertToInt(model.ParentRin) > 0)
            {
                setLcsValues(model, StringUtil.ConvertToInt(model.ParentRin));
            }
            // Outside the New Service Provider function, context values overwrite the model. The
            // TIN is formatted to nine digits, so a Tin of 12345 becomes "000012345". A known
            // account name replaces LegalName and locks it. Can is locked in all of these cases.
            if (!StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "New Service Provider"))
            {
                if (!StringUtil.equalsIgnoreCase(webContext.IrpFunction, "NEW_CLIENT_WITHOUT_TIN_USDOT") && webContext.Tin > 0)
                {
                    model.TIN = webContext.Tin.ToString("000000000");
                } 

                if (webContext.AccountName != null)
                {
                    model.LegalName = webContext.AccountName;
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.LegalName).ToString());
                }
                // TIN stays editable only for internal users ("I") who are not in the no-TIN/USDOT
                // function. All other users get it locked.
                if ((!StringUtil.equalsIgnoreCase(webContext.UserType, "I")) || (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "NEW_CLIENT_WITHOUT_TIN_USDOT")))
                {
                   disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.TIN).ToString());
                }
                disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.Can).ToString());
            }
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "Update Customer") && !StringUtil.equalsIgnoreCase(model.BaseJuris, "ID"))
            {
                disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.ApVendorId).ToString());
                disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.ApAddressId).ToString());
            }
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "Update Customer"))
            {
                // Under Update Customer, the NSF field is locked unless the user's role matches
                // one of the configured finance roles.
                if (roleToActions.Count > 0 && !StringUtil.equalsIgnoreCaseOr(webContext.Role, roleToActions))
                {
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.currentNSF).ToString());
                }
            }
            // New Service Provider forces ClientType to "S" only here. The service-provider locks
            // at the top have already been decided from the incoming ClientType.
            if(StringUtil.equalsIgnoreCase(webContext.IrpFunction, "New Service Provider"))
            { 
                model.ClientType = "S";
            }
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "NEW_CLIENT_WITHOUT_TIN_USDOT"))
            {
                disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.USDOTNo).ToString());
            }

            // A child customer (parent RIN in the context) takes values from the parent. Its
            // names, parent RIN and both address slots are locked. The strings follow the indexed
            // model-binding names for slots 0 and 1 of Addressess.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "Update Customer", "New Client"))
            {
                if (webContext.ParentRin > 0)
                {
                    setLcsValues(model, webContext.ParentRin);
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.LegalName).ToString());
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.DBA).ToString());
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.ParentRin).ToString());
                    disableVal.Add("Addressess[0].Jur");
                    disableVal.Add("Addressess[0].AddrLine1");
                    disableVal.Add("Addressess[0].AddrLine2");
                    disableVal.Add("Addressess[0].Zip");
                    disableVal.Add("Addressess[0].City");
                    disableVal.Add("Addressess[1].AddrLine1");
                    disableVal.Add("Addressess[1].AddrLine2");
                    disableVal.Add("Addressess[1].City");
                    disableVal.Add("Addressess[1].Jur");
                    disableVal.Add("Addressess[1].Zip");
                    disableVal.Add("Addressess[1].Country");
                }
            }
            // For a new client with no parent, the parent RIN field is locked.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "New Client"))
            {
                if (webContext.ParentRin == 0)
                {
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.ParentRin).ToString());
                }
            }
            
            // These three fields are locked unconditionally, so the NSC branch below adds the same
            // names a second time.
            disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.NscNumber).ToString()); 
            disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.ChkExempCode).ToString()); 
            disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.CvorRinTypeID).ToString());
             
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "New Client"))
            {
                // When NSC data arrived in the context, it prefills the NSC number and, if
                // present, the registrant name as LegalName.
                if (!string.IsNullOrEmpty(webContext.NscNumber) || !string.IsNullOrEmpty(webContext.RegistrantName))
                {
                    model.NscNumber = webContext.NscNumber;
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.NscNumber).ToString());
                    if (!string.IsNullOrEmpty(webContext.RegistrantName))
                        model.LegalName = webContext.RegistrantName; 
                    // Only an exact "Y" ticks the exemption box. Null, empty or any other value
                    // clears it.
                    if (!string.IsNullOrEmpty(webContext.NscExempCode) && webContext.NscExempCode == "Y")
                    {
                        model.ChkExempCode = true;
                    }
                    else
                    {
                        model.ChkExempCode = false;
                    }
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.ChkExempCode).ToString()); 
                }
            }
            
            // For an existing account, the stored record drives the page. Its clientAppType is
            // kept for the required-field setup at the end. McsStatusID and TIN are unlocked by
            // removing one entry each.
            if (webContext.AccountNumber > 0)
            {
                EntClientDto entClientDto = CollectEntFromDatabase(webContext.AccountNumber);
                appType = entClientDto.clientAppType;
                List<CommentDtoVO> comList = new List<CommentDtoVO>();
                disableVal.Remove(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.McsStatusID).ToString());
                disableVal.Remove(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.TIN).ToString());

                // A service-provider record has one LegalName entry removed. A record of another
                // type that has a parent gets LegalName locked.
                if (StringUtil.equalsIgnoreCase(entClientDto.clientType, "S"))
                {
                    disableVal.Remove(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.LegalName).ToString());
                }
                else if (entClientDto.ParentRin > 0)
                {
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.LegalName).ToString());
                }
                // A record with neither a TIN nor a USDOT number has both fields locked, except
                // under Update Customer, where they keep their earlier state.
                if (StringUtil.ConvertToInt(entClientDto.tin) == 0 && StringUtil.ConvertToInt(entClientDto.usdotNo) == 0
                    && !StringUtil.equalsIgnoreCase(webContext.IrpFunction, "Update Customer"))
                {
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.TIN).ToString());
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.USDOTNo).ToString());
                }
                // The parent RIN field is editable only for a record without a parent; otherwise
                // it is locked.
                if (entClientDto.ParentRin == 0)
                {
                    disableVal.Remove(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.ParentRin).ToString());
                }
                else
                {
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.ParentRin).ToString());
                }
                // The fill runs before setLcsValues, which reads model.ParentRin as it stands
                // after the fill. When the record has no parent but has an owner RIN, the owner
                // RIN is used instead.
                FillCustomerDetailForUpdate(model, entClientDto);
                if (entClientDto.ParentRin > 0)
                    setLcsValues(model, StringUtil.ConvertToInt(model.ParentRin));
                else if (entClientDto.OwnerRin > 0)
                    setLcsValues(model, StringUtil.ConvertToInt(entClientDto.OwnerRin)); 
                // A parent RIN of "0" is blanked. The field then shows empty, and the padding step
                // further down skips it instead of producing "000000000".
                if(model.ParentRin == "0")
                {
                    model.ParentRin = string.Empty; 
                } 
                if (StringUtil.equalsIgnoreCase(model.ClientType, ClientType.ServiceProvider) || StringUtil.equalsIgnoreCase(webContext.IrpFunction, "New Service Provider"))
                {
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.ParentRin).ToString());
                }
                // Under Update Customer in base jurisdiction ID, a physical address ("P") whose
                // first line holds the placeholder text is flagged NoPhyAddr.
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "Update Customer") && StringUtil.equalsIgnoreCase(model.BaseJuris, "ID")  && model.Addressess != null && model.Addressess.Count > 0)
                {
                    for (int i = 0; i < model.Addressess.Count; i++)
                    {
                        if (StringUtil.equalsIgnoreCase(model.Addressess[i].AddressType, "P"))
                        {
                            if (StringUtil.equalsIgnoreCase(model.Addressess[i].AddrLine1, "**NO PHYSICAL ADDRESS**"))
                            {
                                model.Addressess[i].NoPhyAddr = true;
                            }
                        }
                    }
                }
                if(StringUtil.equalsIgnoreCase(model.ClientType, "S"))
                {
                    // Service providers get slot 0's jurisdiction list reloaded from getJur(true).
                    // This indexes Addressess[0], so the model must hold at least one address
                    // here.
                    model.Addressess[0].JurList = _cdJurQueryService.getJur(true).ToSelectListItems();
                }  
            } 
            else if (StringUtil.isNotEmpty(webContext.CurrentData))
            {
                if (webContext.CurrentData.Length > 0)
                {
                    // The decrypted text is split on CmndStrSep and read by position. Item 0 is a
                    // marker, items 1 to 19 are always read, and item 20 is read only for internal
                    // users. Fewer than 20 items throws IndexOutOfRangeException, and the model
                    // must already hold address slots 0 and 1.
                    String[] itm = _ServiceUtil.getWelvidexDecrypted(webContext.CurrentData).Split(Constants.CmndStrSep);
                    model.GRATISCustomerID = itm[1];
                    model.LegalName = itm[2];
                    model.RegistrantTypeID = itm[3];
                    model.FirstName = itm[4];
                    model.MiddleName = itm[5];
                    model.LastName = itm[6];
                    model.SufixName = itm[7];
                    model.DBA = itm[19];
                    model.Addressess[0].AddrLine1 = itm[8];
                    model.Addressess[0].City = itm[9];
                    model.Addressess[0].Jur = itm[10];
                    // Hyphens are stripped from the ZIP, so "12345-6789" becomes "123456789".
                    model.Addressess[0].Zip = itm[11].Replace("-", "");
                    model.Addressess[0].CountyCode = itm[12];
                    
                    // A county code is looked up as a county name only when it is non-empty; the
                    // code is converted to an int first.
                    if (model.Addressess[0].CountyCode != null && model.Addressess[0].CountyCode.Length > 0)
                    {
                        string PhyCounty = _cdCountyQueryService.getCntyNameByCntyCd(StringUtil.ConvertToInt(model.Addressess[0].CountyCode));
                        model.Addressess[0].County = PhyCounty;
                    }
                    model.Addressess[1].AddrLine1 = itm[13];
                    model.Addressess[1].City = itm[14];
                    model.Addressess[1].Jur = itm[15];
                    model.Addressess[1].Zip = itm[16].Replace("-", "");
                    model.Addressess[1].CountyCode = itm[17];
                    if (model.Addressess[1].CountyCode != null && model.Addressess[1].CountyCode.Length > 0)
                    {
                        string malCounty = _cdCountyQueryService.getCntyNameByCntyCd(StringUtil.ConvertToInt(model.Addressess[1].CountyCode));
                        model.Addressess[1].County = malCounty;
                    }
                   
                    // An empty item keeps the USDOT number the model already had. The TIN follows
                    // the same rule, but only for internal users.
                    model.USDOTNo = StringUtil.equalsIgnoreCase(itm[18], string.Empty)? model.USDOTNo : itm[18];
                    if (webContext.IsInternal)
                    {
                        model.TIN = StringUtil.equalsIgnoreCase(itm[20], string.Empty)? model.TIN : itm[20];
                    }
                    // A handoff marked "GratisObject" locks LegalName and narrows the registrant
                    // type options by the type read from item 3.
                    if (itm[0] == "GratisObject")
                    {
                        disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.LegalName).ToString());

                        switch (model.RegistrantTypeID)
                        {
                            // An individual keeps only the "I" option, and the type field is
                            // locked. Message ENTCLT190 is queued, formatted with the individual's
                            // name. It is queued before the error merge below, so it reaches
                            // ModelState on this render.
                            case "I":
                                {
                                    //copy individual radio options
                                    model.RegistrantTypeList = model.RegistrantTypeList.Where(a => a.Value == "I").ToList();
                                    webContext.AppErrors.AddAppError(new AppError(string.Format(UtilSettings.ErrorMessages("ENTCLT190"),
                                        AppUtil.getIndividualCustomerName(model.FirstName, model.LastName, model.MiddleName, model.SufixName)), false));
                                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.RegistrantTypeID).ToString());
                                }
                                break;
                            // A business drops the "I" option. Any other type value leaves the
                            // list untouched.
                            case "B":
                                {
                                    //allow only business
                                    model.RegistrantTypeList = model.RegistrantTypeList.Where(a => a.Value != "I").ToList();
                                }
                                break;
                        }
                    }
                }
            }
            // Documents named in the context are shown first. For an existing account, the stored
            // "CST" document links are then loaded, and the section is filled only when at least
            // one link is found.
            if (webContext.DocumentNameArray.Count > 0)
            {

                showDocument(model);
            }

            if (webContext.AccountNumber > 0)
            {
                List<McsDocumentRelIrpDto> mcsDocumentRelIrpDto = _DocumentQueryService.getMcsDocumentRelIrpDtoList(webContext.AccountNumber, 0, 0,
                    0, 0, "CST");
                if (mcsDocumentRelIrpDto.Count > 0)
                {
                    FillDocumentSection(mcsDocumentRelIrpDto, model);
                }

            }
            // The merge runs only when either error source holds an error or a message. Context
            // errors are copied into irpErrors, written to ModelState, and then cleared from
            // webContext.
            if (!(AppUtil.extractErrors(webContext.AppErrors.Get()) == null && AppUtil.extractMessages(webContext.AppErrors.Get()) == null
                && AppUtil.extractErrors(irpErrors) == null && AppUtil.extractMessages(irpErrors) == null))
            {
                irpErrors.addAppErrors(webContext.AppErrors.Get());
                _CoreUtil.setModelErrors(irpErrors, ModelState);
                webContext.AppErrors.Clear();
            }
            // LegalName is required by default. SetRequiredProp also receives the app type taken
            // from the stored record, or an empty string when no record was loaded.
            requiredField.Add(nameof(model.LegalName));
            model.ClientAppType = appType;
            SetRequiredProp(model, requiredField, appType);
            // External users updating an existing customer, matched by function or by current
            // action, get most identity, contact and billing fields locked.
            if (!(webContext.IsInternal))
            {
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "UPDATE CLIENT" }) || StringUtil.equalsIgnoreCase(webContext.CurrentAction, "Update Customer"))
                {
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.LegalName).ToString());
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.DBA).ToString());
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.CvorRinTypeID).ToString());
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.RegistrantTypeID).ToString());
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.McsStatusID).ToString());
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.ApVendorId).ToString());
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.ApAddressId).ToString());
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.CredLangPref).ToString());
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.EscrowAllowed).ToString());
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.TIN).ToString());
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.USDOTNo).ToString()); 
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.PrimaryContactName).ToString());
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.EmailID).ToString());
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.BusinessPhone).ToString());
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.BusinessPhoneExt).ToString());
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.CellPhoneCarrier).ToString());
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.CellNo).ToString());
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.FaxNo).ToString());
                    disableVal.Add(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.IRPJur).ToString());
                }
            }
            // Under Update Customer, the model's posted DisableProp is checked before
            // setDisableProp replaces it at the end. If that text exists but does not mention
            // ParentRin, the address slots are locked and one EscrowAllowed entry is removed.
            // Contains is a substring test on that text.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "Update Customer"))
            {
                if (!string.IsNullOrEmpty(model.DisableProp))
                {
                    if (!model.DisableProp.Contains(nameof(model.ParentRin)))
                    {
                        disableVal.Add("Addressess[0].Jur");
                        disableVal.Add("Addressess[0].AddrLine1");
                        disableVal.Add("Addressess[0].AddrLine2");
                        disableVal.Add("Addressess[0].Zip");
                        disableVal.Add("Addressess[0].City");
                        disableVal.Add("Addressess[1].AddrLine1");
                        disableVal.Add("Addressess[1].AddrLine2");
                        disableVal.Add("Addressess[1].City");
                        disableVal.Add("Addressess[1].Jur");
                        disableVal.Add("Addressess[1].Zip");
                        disableVal.Add("Addressess[1].Country");
                        disableVal.Remove(WelvidexGenericHtmlHelper.cNameFor(_HtmlHelperCustomerDetailsVM, x => x.EscrowAllowed).ToString());
                    }
                }
            }
            // Any non-empty parent RIN is left-padded to nine digits, so "4521" becomes
            // "000004521".
            if(!string.IsNullOrEmpty(model.ParentRin))
            {
                model.ParentRin = model.ParentRin.PadLeft(9, '0');
            }

            // Under Update Customer, a child customer's address slots are added again, even if
            // some are already present. LegalName is then dropped from the required list, and
            // SetRequiredProp runs a second time with the shorter list.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "Update Customer"))
            {              
                if (!string.IsNullOrEmpty(model.ParentRin))
                {
                    disableVal.Add("Addressess[0].Jur");
                    disableVal.Add("Addressess[0].AddrLine1");
                    disableVal.Add("Addressess[0].AddrLine2");
                    disableVal.Add("Addressess[0].Zip");
                    disableVal.Add("Addressess[0].City");
                    disableVal.Add("Addressess[1].AddrLine1");
                    disableVal.Add("Addressess[1].AddrLine2");
                    disableVal.Add("Addressess[1].City");
                    disableVal.Add("Addressess[1].Jur");
                    disableVal.Add("Addressess[1].Zip");
                    disableVal.Add("Addressess[1].Country");
                }
                requiredField.Remove(nameof(model.LegalName));
                SetRequiredProp(model, requiredField, appType);
            }
            // The accumulated list is handed to the model here, so every add and remove must come
            // before this call.
            model.setDisableProp(disableVal);
            logger.debug("Exiting CustomerController.CustomerDetails()");
            // The view name is the name of the DisplayPage.CustomerDetails enum value.
            return View(DisplayPage.CustomerDetails.ToString(), model);
        }
        #endregion
    }
}
