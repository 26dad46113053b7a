/*
 * Builds the customer detail view model for one client account and renders the two customer search
 * pages. FillCustomerDetailForView takes an already loaded client DTO. For carriers it fills one
 * tab for each application the current user may see, then copies account flags, escrow totals,
 * comments, documents, NSF rows and dropdown lists onto the model. It reads shared per-request
 * state from webContext and writes to ModelState, clearing it before the model is reset and adding
 * an inquiry warning afterwards. The search actions also clear ModelState, prefill the TIN when
 * the current function is a client search or a new client, and render different views.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EntMvc.Core.Filters;
using EntServiceLayer.Standard.Service.Command;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Serilog;
using Utility.Core;
using Utility.Core.Extensions;
using Utility.Core.Models.Customer;
using Utility.Core.MVC;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.FTAX;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Log = Serilog.Log;
using static Utility.Standard.Util.Constants.AppUtil;
using Utility.Core.Models.Comments;

namespace EntMvc.Core.Controllers
{
    public partial class CustomerController : BaseController
    {
        /// <summary>
        /// Fills and returns the passed-in model itself. MainClient and MainClient.bussClient are
        /// read without null checks. After setCustomerModel runs, the model must hold exactly one
        /// address of type "P".
        /// </summary>
        public CustomerDetailsVM FillCustomerDetailForView(CustomerDetailsVM mdlCustomerDetails,
        EntClientDto MainClient)
        {
            // Collects only the ENTCLT271 inquiry warning, which is added near the end of the
            // method.
            var appErrors = new AppErrors();
            // Looked up by indexer for every status code shown on the IRP, IFTA, Fuel Tax and
            // Permit tabs.
            var statusDescriptionMap = Constants.AccStatusDescription;
            // The code table is loaded in the user's preferred language and is used only for the
            // IFTA license status text.
            var codetableTSTSValues = _CodeTableQueryService.getAllCodeTable("IFFLTSTS", webContext.UserLanguagePref);

            // Service provider clients ("S") get no application tabs; the else branch hides them.
            if (MainClient.clientType != "S")
            {

                // These flags default to false, so a service provider user whose access is never
                // checked sees none of the provider-gated tabs.
                bool isServiceProviderHasAccessIfta = false, isServiceProviderHasAccessPermit = false, isServiceProviderHasAccessIRP = false;
                
                // Access is queried only for external users acting through a service provider, and
                // only for applications that are present.
                if (webContext.SrvcProviderCan > 0 && !webContext.IsInternal)
                {
                    if (Constants.IsIFTAAppPresent)
                    {
                        isServiceProviderHasAccessIfta = _dashboardQueryService.serviceProviderHasAccess(webContext.SrvcProviderCan, MainClient.can, 0, 0);
                    }
                    if (Constants.IsPermitAppPresent)
                    {
                        isServiceProviderHasAccessPermit = _dashboardQueryService.serviceProviderHasAccessPermit(webContext.SrvcProviderCan, MainClient.can);
                    }
                    if (Constants.IsIRPAppPresent)
                    {
                        isServiceProviderHasAccessIRP = _dashboardQueryService.serviceProviderHasAccessIRP(webContext.SrvcProviderCan, MainClient.can);
                    }
                }
                // 1 - IRP App
                if (webContext.IsInternal || (webContext.SrvcProviderCan == 0 && !webContext.IsInternal) || ((webContext.SrvcProviderCan > 0 && !webContext.IsInternal) && isServiceProviderHasAccessIRP))
                {
                    // Get Customer Tab Values
                    var customertab = new CustomerTab();
                    // The IRP tab is built for internal users, for external users with no service
                    // provider, and for providers with IRP access. Unlike the other tabs, its
                    // condition does not test an app-present flag.
                    var mcsAccountDto = _irpQueryService.getAccountDto(MainClient.can);
                    if (mcsAccountDto != null)
                    {
                        customertab.Can = MainClient.can;
                        // Formats the status as the code, a hyphen with no spaces, and the mapped
                        // description. The IFTA and Fuel Tax tabs use " - " instead.
                        customertab.StatusCode = mcsAccountDto.AcStatusInd + "-" + statusDescriptionMap[mcsAccountDto.AcStatusInd];
                        customertab.StatusEffDate = StringUtil.DateToString(mcsAccountDto.AcStatEffDt);
                    }
                    mdlCustomerDetails.CustomerTab = new CustomerTab();
                    // This is assigned even when no IRP account was found, so the view gets an
                    // empty tab rather than null.
                    mdlCustomerDetails.CustomerTab = customertab;
                }

                // 2 - IFTA App
                if ((Constants.IsIFTAAppPresent && webContext.IsInternal) || (webContext.SrvcProviderCan == 0 && !webContext.IsInternal && Constants.IsIFTAAppPresent)
                    || ((webContext.SrvcProviderCan > 0 && !webContext.IsInternal) && isServiceProviderHasAccessIfta))
                {
                    var CustomerIFTAtabVM = new CustomerIFTAtabVM();
                    // The model first gets an empty IFTA tab. It is replaced by the filled tab
                    // only when an IFTA client record exists.
                    mdlCustomerDetails.CustomerIFTAtabVM = new CustomerIFTAtabVM();
                    var ifClientDto = new IfClientDto();
                    ifClientDto = _entClientQueryService.getCANAccountIFTA(MainClient.can);

                    // The outstanding amount is fetched before the null check and is scoped by the
                    // provider CAN, which is 0 for users without a provider.
                    var totalOutstandingDue = _dashboardQueryService.GetTotalOutstandingDueForIfta(MainClient.can, webContext.SrvcProviderCan);
                    if (ifClientDto != null)
                    {
                        CustomerIFTAtabVM.Can = MainClient.can;
                        CustomerIFTAtabVM.StatusCode = ifClientDto.AcStatusInd + " - " + statusDescriptionMap[ifClientDto.AcStatusInd];
                        CustomerIFTAtabVM.StatusEffDate = StringUtil.DateToString(ifClientDto.AcStatEffDt);
                        // The license status text comes from the IFFLTSTS code table, keyed by the
                        // PrvIfJurSus code.
                        CustomerIFTAtabVM.LicensStatus = ifClientDto.PrvIfJurSus + " - " + codetableTSTSValues[ifClientDto.PrvIfJurSus];
                        CustomerIFTAtabVM.TotalOutstandingDue = totalOutstandingDue.amtToString(true);
                        mdlCustomerDetails.CustomerIFTAtabVM = CustomerIFTAtabVM;
                    }
                }

                // Start: Permit CIQ --> Target
                if (Constants.IsPermitAppPresent && (webContext.IsInternal || (webContext.SrvcProviderCan == 0 && !webContext.IsInternal) || ((webContext.SrvcProviderCan > 0 && !webContext.IsInternal) && isServiceProviderHasAccessPermit)))
                {
                    var customerPERMITtabVM = new CustomerPERMITtabVM();
                    // Same pattern as IFTA: the model gets an empty tab unless a permit row is
                    // found.
                    mdlCustomerDetails.CustomerPERMITStabVM = new CustomerPERMITtabVM();
                    DataSet ds = _dashboardQueryService.getPermitInsuranceDets(StringUtil.ConvertToInt(MainClient.can));
                    // Only the first row of the first table is used. If that table has no rows,
                    // the empty tab stays on the model.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = ds.Tables[0].AsEnumerable().First();
                        // DataRow.Field<object> yields null for a database null, which becomes an
                        // empty string here before conversion.
                        customerPERMITtabVM.Can = StringUtil.ConvertToInt((dr.Field<object>("ACCOUNT_NBR") ?? string.Empty).ToString());
                        // A null status gives an empty prefix through ?.ToString(). The
                        // description is looked up with the same column read as a string.
                        customerPERMITtabVM.status = dr.Field<object>("AC_STAT_IND")?.ToString() + "-" + statusDescriptionMap[dr.Field<string>("AC_STAT_IND")];
                        mdlCustomerDetails.CustomerPERMITStabVM = customerPERMITtabVM;
                    }
                }
                // End: Permit CIQ --> Target

                // FuelTax

                if ((Constants.IsFuelTaxAppPresent && webContext.IsInternal) || (webContext.SrvcProviderCan == 0 && !webContext.IsInternal && Constants.IsFuelTaxAppPresent))
                {
                    // The Fuel Tax tab appears only for internal users or external users with no
                    // service provider. Provider users never get it, whatever their access.
                    var CustomerFTAXtabVM = new CustomerFTAXtabVM();
                    mdlCustomerDetails.CustomerFTAXtabVM = new CustomerFTAXtabVM();

                    var ftClientDto = new FtClientDto();
                    ftClientDto = _entClientQueryService.getCANAccountFTAX(MainClient.can);
                    var ftaXtotalOutstandingDue = _dashboardQueryService.GetTotalOutstandingDueForFTAX(MainClient.can);
                    if (ftClientDto != null)
                    {
                        CustomerFTAXtabVM.Can = MainClient.can;
                        CustomerFTAXtabVM.StatusCode = ftClientDto.AcStatusInd + " - " + statusDescriptionMap[ftClientDto.AcStatusInd];
                        // The effective date is formatted directly as MM/dd/yyyy rather than
                        // through StringUtil.DateToString.
                        CustomerFTAXtabVM.StatusEffDate = ftClientDto.AcStatEffDt.ToString("MM/dd/yyyy");
                        CustomerFTAXtabVM.TotalOutstandingDue = ftaXtotalOutstandingDue.amtToString(true);
                        mdlCustomerDetails.CustomerFTAXtabVM = CustomerFTAXtabVM;

                    }



                }

                // Get Business License Tab Values
                if ((Constants.IsLicenseAppPresent && webContext.IsInternal) || (webContext.SrvcProviderCan == 0 && !webContext.IsInternal && Constants.IsLicenseAppPresent))
                {
                    var customerOPAHMLtabVM = new CustomerOPAHMLtabVM();
                    // The license tab is an empty model; no license data is fetched here.
                    mdlCustomerDetails.CustomerOPAHMLtabVM = customerOPAHMLtabVM;
                }
            }
            else
            {
                mdlCustomerDetails.isDisplayAppTabs = false;
            }

            // Get the Document Download Zip file Name to open
            if (webContext.DocumentNameArray.Count > 0)
            {
                // Runs only while webContext holds pending document names.
                showDocument(mdlCustomerDetails);
            }

            // Cleared before the model is reset, so the view renders the values set below rather
            // than previously posted ones. The ENTCLT271 error is added after this point, so it
            // survives.
            ModelState.Clear();
            // Later steps depend on this call, such as Can on the next line and the Addressess
            // list checked below.
            mdlCustomerDetails.setCustomerModel(MainClient); // Set All Values of Customer Details for Edit
            // Convert.ToInt32 on a null Can yields 0.
            int _canId = Convert.ToInt32(mdlCustomerDetails.Can);
            // Escrow rows are loaded here and summed further down.
            List<MvCustCrEscrowDto> mvCustCrEscrowDtos = _paymentQueryService.getMvCustCrEscrowDtosAll(_canId);


            mdlCustomerDetails.LastUpdTimeStmp = StringUtil.DateTimeToString(MainClient.lastUpdTs);
            // The view gets the full user id, while the model keeps the truncated form.
            ViewBag.LastUpdateUserId = MainClient.lastUpdUserId;
            mdlCustomerDetails.LastUpdUserIDSup = Constants.AppUtil.TruncatedUserId(MainClient.lastUpdUserId);
            mdlCustomerDetails.SupplementOfficeID = MainClient.OfficeId;
            mdlCustomerDetails.CredLangPref = MainClient.CredLangPref;
            // Marks the jurisdiction option matching the physical ("P") address as selected. If
            // there is no P address, the first Find returns null and the member access throws. If
            // there are several P addresses, Single throws.
            if (mdlCustomerDetails.Addressess.Find(a => a.AddressType == "P").JurList.Find(a => a.Value == mdlCustomerDetails.Addressess.Single(x => x.AddressType == "P").Jur) != null)
                mdlCustomerDetails.Addressess.Find(a => a.AddressType == "P").JurList.Find(a => a.Value == mdlCustomerDetails.Addressess.Single(x => x.AddressType == "P").Jur).Selected = true;

            // Comments are fetched by account number as a string. Can.Value throws if Can is null.
            List<CommentDtoVO> CommentsList = _CommentQueryService.getCommentDtosForCommon("ENT", mdlCustomerDetails.Can.Value.numberToString(), "ACCOUNTNO", "CLIENT");
            // External users see only comments they last updated themselves or comments whose
            // access level is "P".
            if (!webContext.IsInternal)
                CommentsList = CommentsList.Where(a => a.LastUpdUserid.Equals(webContext.UserId) || a.AccessLevel.Equals("P")).ToList();
            // Every comment that remains after filtering is marked editable.
            CommentsList.ForEach(a => a.EditableComment = true);

            mdlCustomerDetails.commentsVM1 = new CommentsVM()
            {
                editComment = new CommentsModel
                {
                    commentType = "CLIENT",
                },
                CommentList = new List<CommentsModel>()
            };
            // Replaces the empty list from the initializer with converted comment models.
            mdlCustomerDetails.commentsVM1.CommentList = mdlCustomerDetails.commentsVM1.SetCommentList(CommentsList);

            if (mvCustCrEscrowDtos.Count > 0)
            {
                // Sums CrAmtCur per escrow pay type and formats it to two decimals. For example,
                // UIESCENT rows of 10.5 and 4.25 give "14.75". A type with no rows sums to 0 and
                // shows "0.00".
                mdlCustomerDetails.EntEscrow = mvCustCrEscrowDtos.Where(a => a.EscrowPayType == "UIESCENT").Sum(a => a.CrAmtCur).ToString("0.00");
                mdlCustomerDetails.IrpEscrow = mvCustCrEscrowDtos.Where(a => a.EscrowPayType == "UIESCIRP").Sum(a => a.CrAmtCur).ToString("0.00");
                mdlCustomerDetails.IftaEscrow = mvCustCrEscrowDtos.Where(a => a.EscrowPayType == "UIESCIFT").Sum(a => a.CrAmtCur).ToString("0.00");
            }
            else
            {
                // With no escrow rows, all three totals are set to "0.00", matching what the sums
                // would give.
                mdlCustomerDetails.EntEscrow = "0.00";
                mdlCustomerDetails.IrpEscrow = "0.00";
                mdlCustomerDetails.IftaEscrow = "0.00";
            }


            // Fetches documents of type "CST" for the client, passing zero for the four other
            // keys.
            List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList = _DocumentQueryService.getMcsDocumentRelIrpDtoList(MainClient.can, Constants.UtilSettings.ZeroInShort, Constants.UtilSettings.ZeroInShort, Constants.UtilSettings.ZeroInShort, Constants.UtilSettings.ZeroInShort, "CST");

            if (mcsDocumentRelIrpDtoList.Count > 0)
            {
                FillDocumentSection(mcsDocumentRelIrpDtoList, mdlCustomerDetails);
            }

            // Each "Y" flag becomes true. Any other value, including null, becomes false.
            mdlCustomerDetails.bankruptcy = MainClient.BankRPTCY_F == "Y" ? true : false;
            mdlCustomerDetails.BankruptcyFileDate = StringUtil.DateToString(MainClient.BankEndDate);
            mdlCustomerDetails.certiFundLastDate = StringUtil.DateToString(MainClient.BadCheckLastDate);
            mdlCustomerDetails.cashOnly = MainClient.CashOnly_F == "Y" ? true : false;
            mdlCustomerDetails.EscrowAllowed = MainClient.PrePaidF == "Y" ? true : false;
            mdlCustomerDetails.IRPLegacyNo = MainClient.irpLegacyNbr;
            mdlCustomerDetails.currentNSF = MainClient.NSFFlag == "Y" ? true : false;

            mdlCustomerDetails.MinEscrowBalanceAmount = MainClient.MinEscrowBalM;

            // The vendor id is copied only when non-blank, so a blank one leaves the model value
            // unchanged.
            if (MainClient.bussClient.ApVendorId != null && MainClient.bussClient.ApVendorId.Trim() != "")
            {
                mdlCustomerDetails.ApVendorId = MainClient.bussClient.ApVendorId;
            }
            // The vendor address id is copied only when it is positive.
            if (MainClient.bussClient.ApVendorAddr > 0)
            {
                mdlCustomerDetails.ApAddressId = MainClient.bussClient.ApVendorAddr;
            }

            // The NSF list is rebuilt from scratch, one row per recorded check.
            mdlCustomerDetails.NsfClient = new List<NsfClientVM>();
            if (MainClient.NsfCheck != null)
            {
                foreach (var nsfData in MainClient.NsfCheck)
                {
                    var outNSFClient = new NsfClientVM();
                    // Fields are copied only when set: an amount above 0, a date other than
                    // DateTime.MinValue, and a non-blank check number.
                    if (nsfData.CheckAmt > 0)
                    {
                        outNSFClient.CheckAmt = nsfData.CheckAmt;
                    }
                    if (nsfData.CheckDate != DateTime.MinValue)
                    {
                        outNSFClient.CheckDate = nsfData.CheckDate;
                    }
                    if (nsfData.CheckNo != null && nsfData.CheckNo.Trim() != "")
                    {
                        outNSFClient.CheckNbr = nsfData.CheckNo.ToString();
                    }
                    mdlCustomerDetails.NsfClient.Add(outNSFClient);
                }
            }
            // With no recorded checks, NsfCheckEntry blank rows are added so the view has input
            // slots. A setting of 3 gives three empty rows.
            if (MainClient.NsfCheck == null || MainClient.NsfCheck.Count == 0)
            {
                for (int i = 0; i < Convert.ToInt32(Constants.UtilSettings.NsfCheckEntry); i++)
                {
                    var outNSFClient = new NsfClientVM();
                    mdlCustomerDetails.NsfClient.Add(outNSFClient);
                }
            }
            mdlCustomerDetails.IRPJur = MainClient.bussClient.IrpJur;
            mdlCustomerDetails.IFTAJur = MainClient.bussClient.IftaJur;

            mdlCustomerDetails.MobileIND = MainClient.bussClient.MobileIND == "Y" ? true : false;
            // Zip codes are reformatted by jurisdiction for the first two addresses only. The
            // second is touched only when it exists.
            if (mdlCustomerDetails.Addressess.Count > 0)
            {
                if(mdlCustomerDetails.Addressess[0].Zip != null)
                {
                    mdlCustomerDetails.Addressess[0].Zip = Constants.AppUtil.convertZipCode(mdlCustomerDetails.Addressess[0].Zip, mdlCustomerDetails.Addressess[0].Jur);
                }
                if (mdlCustomerDetails.Addressess.Count > 1 && mdlCustomerDetails.Addressess[1].Zip != null)
                {
                    mdlCustomerDetails.Addressess[1].Zip = Constants.AppUtil.convertZipCode(mdlCustomerDetails.Addressess[1].Zip, mdlCustomerDetails.Addressess[1].Jur);
                }
            }
            // The three phone fields are normalized after setCustomerModel has filled them.
            mdlCustomerDetails.CellNo = Constants.AppUtil.convertPhoneNo(mdlCustomerDetails.CellNo);
            mdlCustomerDetails.BusinessPhone = Constants.AppUtil.convertPhoneNo(mdlCustomerDetails.BusinessPhone);
            mdlCustomerDetails.FaxNo = Constants.AppUtil.convertPhoneNo(mdlCustomerDetails.FaxNo);

            bindDdlCustomerDetials(mdlCustomerDetails);
            // Set again for all client types; this overrides the false set in the else branch
            // above with the same result.
            mdlCustomerDetails.isDisplayAppTabs = MainClient.clientType != "S";


            // The client type dropdown offers exactly two codes, "C" and "S", with localized
            // labels.
            var clientTypeIndicators = new Dictionary<string, string>();
            clientTypeIndicators.Add("C", AppResources.hdrCarrier);
            clientTypeIndicators.Add("S", AppResources.lblServiceProvider);
            mdlCustomerDetails.clientTypeList = Constants.AppUtil.getSelectListItemsWithCode(clientTypeIndicators, true, "").ToSelectListItems();
            // Any client type other than "S", including null, is normalized to "C".
            if (mdlCustomerDetails.ClientType != "S")
            {
                mdlCustomerDetails.ClientType = "C";
            }

            // The account is looked up again by the model's Can, because the IRP branch above may
            // have been skipped.
            var mcsAccountDto1 = _irpQueryService.getAccountDto(StringUtil.ConvertToInt(mdlCustomerDetails.Can));
            if (mcsAccountDto1 != null)
            {
                // The lock warning applies only to the CustomerInquiry function when the base
                // jurisdiction is "ID".
                if (StringUtil.equalsIgnoreCase(mdlCustomerDetails.IrpFunction, "CustomerInquiry") && StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                {
                    // The warning is raised when any one of the three lock flags is "Y".
                    if (StringUtil.equalsIgnoreCase(mcsAccountDto1.AccountLockPaymentPlanF, "Y") || StringUtil.equalsIgnoreCase(mcsAccountDto1.AccountLockLatePF, "Y") || StringUtil.equalsIgnoreCase(mcsAccountDto1.AuditLockF, "Y"))
                    {
                        // The message ENTCLT271 is filled with the service fee of transaction
                        // RINST, formatted as an amount.
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT271", new string[] { StringUtil.ConvertToDecimal(_CodeTableQueryService.getCdSrvcTransDto("RINST").SrvcFeeAmt).amtToString(true) }));
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                    }
                }
            }
            return mdlCustomerDetails;
        }
        /// <summary>
        /// Shows the search page with an empty view model. DbaName is reset, and users whose type
        /// is not "I" (compared ignoring case) get SetRequiredProp applied.
        /// </summary>
        private ActionResult CustomerSearch()
        {
            var appErrors = new AppErrors();
            var customerSearchVM = new CustomerSearchVM();
            ModelState.Clear();
            webContext.DbaName = string.Empty;
            if (!StringUtil.equalsIgnoreCase(webContext.UserType, "I"))
            {
                SetRequiredProp(customerSearchVM);
            }
			if (webContext.IrpFunction == "search_client" || webContext.IrpFunction == "New Client")
            {
                // The "000000000" format pads the TIN to nine digits, so 12345 becomes
                // "000012345". The message builds the same text with PadLeft.
                customerSearchVM.TIN = webContext.Tin.ToString("000000000");
                appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT133"), webContext.Tin.ToString().PadLeft(9, '0')), false));
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }

            return View(ControllerConstants.DisplayPage.CustomerSearch.ToString(), customerSearchVM);
        }
        /// <summary>
        /// Same TIN prefill as CustomerSearch but renders a different view. It leaves DbaName
        /// unchanged and never calls SetRequiredProp.
        /// </summary>
        private ActionResult CustomerSearchWithoutTIN_USDOT()
        {
            var appErrors = new AppErrors();
            var customerSearchVM = new CustomerSearchVM();
            ModelState.Clear();

            if (webContext.IrpFunction == "search_client" || webContext.IrpFunction == "New Client")
            {
                customerSearchVM.TIN = webContext.Tin.ToString("000000000");
                appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT133"), webContext.Tin.ToString().PadLeft(9, '0')), false));
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
            return View(ControllerConstants.DisplayPage.CustomerSearchWithoutTIN_USDOT.ToString(), customerSearchVM);
        }
    }
}
