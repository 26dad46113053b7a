/*
 * Builds the cart detail popup of the cash drawer transaction report from a cart id taken from the
 * query string. fillCartDetailPopup walks each invoice payment of the cart and, for invoices in
 * the listed program areas, builds one supplement row with a description, transaction date and
 * payment date. It also collects the invoices' service transaction fees and the payment methods of
 * their financial transaction, and resolves code-table descriptions for both. It then drops zero
 * fees, asks the payment service for the invoice payment method list, and hands everything to
 * fillCartViewUS. fillCartViewUS copies the data into the view model in sorted order, adds cash
 * drawer and location details, and splits payment methods by pay type prefix with running totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Models.CashDrawer;
using Utility.Core.MVC;
using Utility.Standard.Dto.Enterprise;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Serilog;
using Utility.Standard;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;


#nullable enable
namespace EntMvc.Core.Controllers
{
    [SecurityURlCopyValidateAttribute("CashDrawerViewVehicleDetail,CashDrawerTransReport")]

    public partial class CashDrawerController : BaseController
    {
        /// <summary>
        /// Readonly query services through which the cart detail methods read client names, cart
        /// fees, carts, invoices, permits, program areas and escrow data; being readonly, they can
        /// only be assigned in a constructor or initializer.
        /// </summary>
        private readonly IEntClientQueryService _entClientQueryService;
        private readonly IMvCartSrvcFeeQueryService _mvCartSrvcFeeQueryService;
        private readonly ICartQueryService _CartQueryService;
        private readonly IEntInvoiceQueryService _EntInvoiceQueryService;
        private readonly IPermitSuppQueryService _PermitSuppQueryService;
        private readonly IIRPPostPaymentQueryService _irpPostPaymentQueryService;
        private readonly IIRPCancelPaymentQueryService _irpCancelPaymentQueryService;
        private readonly IOOPostPaymentQueryService _ooPostPaymentQueryService;
        private readonly IIFTAQueryServices _iIFTAQueryServices;
        private readonly IFTAXQueryService _iFTAXQueryService;

        /// <summary>
        /// Keeps MVC from exposing this helper as a routable action. Whether or not the cart is
        /// found, it ends by rendering the CashDrawerTransReportCartDetail view with the given
        /// model.
        /// </summary>
        [NonAction]
        private ActionResult fillCartDetailPopup(CashDrawerTransReportVM model)
        {
            // A missing cartId converts to 0, while non-numeric text makes Convert.ToInt32 throw a
            // FormatException before any lookup happens.
            int cartId = Convert.ToInt32(Utility.Standard.Util.Constants.AppUtil.getQueryStringValue("cartId"));
            model.PaymentCurrencyType = Utility.Standard.Util.Constants.AppUtil.getQueryStringValue("paymenttype");
            // When no cart is found, every detail step is skipped and the view is rendered with
            // only the two query values set on the model.
            MvCartDto cartDto = _CartQueryService.getMvCartDto(cartId);
            if (cartDto != null)
            {
                // Each entry ties an invoice to the financial transaction that paid it. The first
                // entry in this list is also the source of the payment date used for several
                // description types further down.
                List<MvInvPayDto> invPayDtos = _cashDrawerQueryService.getInvPayDtosGivenCartId(cartDto.CartId, true);
                List<SupplementDto> suppDtoList = new List<SupplementDto>();
                List<MvFinPayMethodDto> mvFinPayDtoList = new List<MvFinPayMethodDto>();
                List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList = new List<MvSrvcTransFeeDto>();
                MvSrvcTransFeeDto mvSrvcTransFeeCcrdDto = null;
                MvSrvcTransFeeDto mvSrvcTransFeeCgvwDto = null;
                // The localized default title-permit label is matched in two places: once to
                // rewrite the description from the permit record, and again to choose the date
                // rules for a new supplement row.
                string titlePermits = AppResources.lblDefaultTitlePermit;
                foreach (MvInvPayDto invPayDto in invPayDtos)
                {
                    EntInvoiceDto invoiceDto = _EntInvoiceQueryService.fetchInvDtls(invPayDto.InvId);
                    // Only invoices whose program area matches one of these codes, ignoring case,
                    // add supplement rows, fees or payment methods. Any other invoice is skipped
                    // entirely.
                    if (invoiceDto != null && invoiceDto.ProgramArea.equalsIgnoreCaseOr("IRP", "TTL", "IFTA",
                            "CNG", "LPG", "O/O", "FTAX", "ENT", "O/O"))
                    {
                        string Prog_Area = string.Empty;
                        SupplementDto supplementDto = null;
                        // Only IRP invoices get an existing supplement record and a program-area
                        // string. For every other area both stay empty, so those invoices fall
                        // through to the description checks and to the new-row branch below.
                        if (invoiceDto.ProgramArea.equalsIgnoreCase("IRP"))
                        {
                            Prog_Area = _irpPostPaymentQueryService.getprogAreabyInvId(invoiceDto.InvoiceNo);
                            supplementDto = _irpCancelPaymentQueryService.getSupplemtDto(invPayDto.InvId);
                        }
                        if (StringUtil.isNotBlank(Prog_Area))
                            {
                            string[] arr = Prog_Area.Split('#');
                            // The program area holds two language variants separated by '#'. A
                            // value "X#Y" becomes "Y" for the "F" language preference and "X" for
                            // any other preference, and is then uppercased into the description.
                            Prog_Area = webContext.UserLanguagePref.Equals("F") ? arr[1] : arr[0];
                            invoiceDto.Description = Prog_Area.ToUpper();
                        }
                        else if (!(!invoiceDto.Description.contains(PayTypedESC.BOND) &&
                            !invoiceDto.Description.contains(PayTypedESC.ESCROW) &&
                            !invoiceDto.Description.containsIgnoreCase(PayTypedESC.PRE_PAY) &&
                            !invoiceDto.Description.equalsIgnoreCaseOr(PayTypedESC.PRE_PAY)) || invoiceDto.Description.containsIgnoreCase(PayTypedESC.MISCELLSNEOUDFEE))
                        {
                            invoiceDto.Description = invoiceDto.Description;
                        }
                        else if (invoiceDto.Description.containsIgnoreCase(titlePermits))
                        {
                            // This lookup is reached only when no IRP area was found, the
                            // description mentions none of bond, escrow, prepay or miscellaneous
                            // fee, and it does contain the title-permit label.
                            var permitSuppDto = _PermitSuppQueryService.getPermitDto(invoiceDto.InvoiceNo);
                            if (permitSuppDto != null)
                            {
                                // Maps the permit's supplement type code to a fixed English label.
                                // An unknown code clears the area to an empty string.
                                switch (permitSuppDto.SupTypeInd)
                                {
                                    case "NPMT":
                                        Prog_Area = "NEW PERMIT";
                                        break;
                                    case "UPMT":
                                        Prog_Area = "UPDATE PERMIT";
                                        break;
                                    case "RPMT":
                                        Prog_Area = "RENEW PERMIT";
                                        break;
                                    case "DPMT":
                                        Prog_Area = "DELETE PERMIT";
                                        break;
                                    default:
                                        Prog_Area = string.Empty;
                                        break;
                                }
                            }
                            // When no permit record exists, Prog_Area still holds its earlier
                            // blank value, so the description is overwritten with that blank.
                            invoiceDto.Description = Prog_Area;
                        }
                        // These are the invoice's own service transaction fees. The IFTA and FTAX
                        // branches below remove them and use the cart-level fees instead.
                        List<MvSrvcTransFeeDto> mvSrvcTransFeeDtos = _EntInvoiceQueryService.getMvSrvcTransFeeDtoByInvId(invPayDto.InvId);
                        // This assignment replaces the list rather than appending to it, so after
                        // the loop the list holds only the payment methods of the last processed
                        // invoice payment. .Value throws if FinTransId is null.
                        mvFinPayDtoList = _paymentQueryService.getMvFinPayMethodDtos(invPayDto.FinTransId.Value);
                        // A supplement record exists only for IRP invoices. In that case the
                        // record is enriched and kept, and no new row is built.
                        if (supplementDto != null)
                        {
                            // The first fee's service transaction id links the row to its fees.
                            // With no fees the id is 0.
                            supplementDto.SrvcTransId = mvSrvcTransFeeDtos.Count > 0 ? mvSrvcTransFeeDtos[0].SrvcTransId : 0;
                            invPayDto.SrvcTransId = mvSrvcTransFeeDtos.Count > 0 ? mvSrvcTransFeeDtos[0].SrvcTransId : 0;
                            supplementDto.SuppTypeInd = Prog_Area.ToUpper();
                            mvSrvcTransFeeDtoList.AddRange(mvSrvcTransFeeDtos);
                            suppDtoList.Add(supplementDto);
                            var mvCrEscrowListbyInvId = _paymentQueryService.getMvCustCrEscrowListByInvId(invPayDto.InvId);
                            // Escrow consumed is the previous credit minus the current credit of
                            // the first escrow record, kept only when it is not negative. For
                            // example, 100 and 40 give 60, while 40 and 100 give 0. With no escrow
                            // records the value is also 0.
                            if (mvCrEscrowListbyInvId.Count > 0 && mvCrEscrowListbyInvId[0].CrAmtPrev - mvCrEscrowListbyInvId[0].CrAmtCur >= 0)
                            {
                                supplementDto.EscrowConcumed = mvCrEscrowListbyInvId[0].CrAmtPrev - mvCrEscrowListbyInvId[0].CrAmtCur;
                            }
                            else
                            {
                                supplementDto.EscrowConcumed = 0;
                            }
                        }
                        else
                        {
                            // New row for a non-IRP invoice. Its description type and dates are
                            // chosen by the checks below, and later checks overwrite earlier ones.
                            SupplementDto suppDto = new SupplementDto();
                            suppDto.SrvcTransId = mvSrvcTransFeeDtos.Count > 0 ? mvSrvcTransFeeDtos[0].SrvcTransId : 0;
                            invPayDto.SrvcTransId = mvSrvcTransFeeDtos.Count > 0 ? mvSrvcTransFeeDtos[0].SrvcTransId : 0;
                            PermitSuppDto? permitSupp = null;
                            // The permit record is looked up only when the enterprise permit flag
                            // is set. Without it, both dates start at DateTime.MinValue.
                            if (Utility.Standard.Util.Constants.IsEnterprisePermitPresent)
                            {
                                permitSupp = _PermitSuppQueryService.getPermitDto(invoiceDto.InvoiceNo);
                            }
                            if (permitSupp != null)
                            {
                                suppDto.SuppEffDate = permitSupp.SupEffDt;
                                suppDto.PaymentD = permitSupp.PaymentDt;
                            }
                            else
                            {
                                // DateTime.MinValue marks a date that is not known. Later branches
                                // may replace it.
                                suppDto.SuppEffDate = DateTime.MinValue;
                                suppDto.PaymentD = DateTime.MinValue;
                            }
                            suppDto.AccountNbr = invoiceDto.AccountNo;
                            suppDto.InvoiceNbrInd = invoiceDto.InvoiceNo;
                            suppDto.SessionNbr = invoiceDto.SessionNbr;
                            string Description = invoiceDto.Description;
                            // The service code is the text before the first ';'. A description
                            // without ';' is used whole.
                            string serviceDesc = invoiceDto.Description.Split(';')[0];
                            suppDto.SuppTypeInd = "";
                            if (StringUtil.equalsIgnoreCase(serviceDesc, "TITLE"))
                            {

                                // For a TITLE description, the function code is the text after the
                                // first ':' in the last ';' segment. For example, "TITLE;A;B:C"
                                // gives "C". A last segment without ':' throws
                                // IndexOutOfRangeException.
                                string? titleCdValue = invoiceDto.Description.Split(';')[invoiceDto.Description.Split(';').Count() - 1].Split(':')[1];
                                string? titleCdDesc = _CodeTableQueryService.getCodeTableDesc("TTLFUNCTION", titleCdValue, webContext.UserLanguagePref);
                                Description = titleCdDesc;
                            }
                            // Bond, escrow, prepay, title-permit and miscellaneous-fee rows use
                            // the uppercased description as their type and the invoice's
                            // last-update time as the transaction date. The IFTA, FTAX, O/O-PRMT
                            // and installment branches below can still overwrite the type and
                            // date.
                            if (invoiceDto.Description.contains(PayTypedESC.ESCROW) || invoiceDto.Description.contains(PayTypedESC.BOND) || invoiceDto.Description.containsIgnoreCase(PayTypedESC.PRE_PAY) ||
                                invoiceDto.Description.containsIgnoreCase(titlePermits) || invoiceDto.Description.containsIgnoreCase(PayTypedESC.MISCELLSNEOUDFEE))
                            {
                                suppDto.SuppTypeInd = invoiceDto.Description.ToUpper();
                                suppDto.SuppEffDate = StringUtil.ConvertToDateTime(invoiceDto.LastUpdTs);
                                // The payment date always comes from the cart's first invoice
                                // payment, not from the current one. An empty list would query id
                                // 0.
                                MvFinPayDto mvFinPayDto = _paymentQueryService.getMvFinPayDto(invPayDtos != null && invPayDtos.Count > 0 ? Convert.ToInt32(invPayDtos[0].FinTransId) : 0);
                                suppDto.PaymentD = mvFinPayDto != null ? mvFinPayDto.FinPayDt : DateTime.MinValue;
                            }
                            if (StringUtil.equalsIgnoreCase(serviceDesc, "IFTA"))
                            {
                                // For IFTA, the type comes from the IFTA program area of the
                                // invoice, and the date is the invoice date. The invoice's own
                                // fees are then swapped for the cart's fee rows that carry the
                                // same invoice number.
                                suppDto.SuppTypeInd = _iIFTAQueryServices.ProgAreaFromInvoiceNo(invoiceDto.InvoiceNo).ToUpper();
                                suppDto.SuppEffDate = invoiceDto.InvoiceDt;
                                mvSrvcTransFeeDtos.RemoveAll(a => a.InvoiceNbr == invoiceDto.InvoiceNo);
                                // The cart's fees are fetched again on every matching invoice and
                                // filtered here by invoice number. Each one is copied into a new
                                // fee entry that has no GL type description yet.
                                List<MvCartSrvcFeeDto> MvCartSrvcFeeDto = (from a in _mvCartSrvcFeeQueryService.getMvCartSrvcFeesBycartIds(cartId)
                                                                           where a.InvId == invoiceDto.InvoiceNo
                                                                           select a).ToList();
                                foreach (var itm in MvCartSrvcFeeDto)
                                {
                                    MvSrvcTransFeeDto MvSrvcTransFeeDto = new MvSrvcTransFeeDto();
                                    MvSrvcTransFeeDto.InvoiceNbr = itm.InvId;
                                    MvSrvcTransFeeDto.SrvcTransFeeNm = itm.SrvcTransFeeNm;
                                    MvSrvcTransFeeDto.SrvcTransGlCd = itm.SrvcTransGlCd;
                                    MvSrvcTransFeeDto.SrvcFeeAmt = itm.FeeM;
                                    mvSrvcTransFeeDtoList.Add(MvSrvcTransFeeDto);
                                }
                            }
                            else if (StringUtil.equalsIgnoreCase(serviceDesc, "FTAX"))//FTAX
                            {
                                // Same fee swap as the IFTA branch, except that the FTAX program
                                // area is stored without uppercasing.
                                suppDto.SuppTypeInd = _iFTAXQueryService.ProgAreaFromInvoiceNo(invoiceDto.InvoiceNo);
                                suppDto.SuppEffDate = invoiceDto.InvoiceDt;
                                mvSrvcTransFeeDtos.RemoveAll(a => a.InvoiceNbr == invoiceDto.InvoiceNo);
                                List<MvCartSrvcFeeDto> MvCartSrvcFeeDto = (from a in _mvCartSrvcFeeQueryService.getMvCartSrvcFeesBycartIds(cartId)
                                                                           where a.InvId == invoiceDto.InvoiceNo
                                                                           select a).ToList();
                                foreach (var itm in MvCartSrvcFeeDto)
                                {
                                    MvSrvcTransFeeDto MvSrvcTransFeeDto = new MvSrvcTransFeeDto();
                                    MvSrvcTransFeeDto.InvoiceNbr = itm.InvId;
                                    MvSrvcTransFeeDto.SrvcTransFeeNm = itm.SrvcTransFeeNm;
                                    MvSrvcTransFeeDto.SrvcTransGlCd = itm.SrvcTransGlCd;
                                    MvSrvcTransFeeDto.SrvcFeeAmt = itm.FeeM;
                                    mvSrvcTransFeeDtoList.Add(MvSrvcTransFeeDto);
                                }
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(serviceDesc, "O/O", "PRMT"))
                            {
                                // These two service codes take their type from the post-payment
                                // program area and their date from the invoice date, and they keep
                                // the invoice's own fees.
                                suppDto.SuppTypeInd = _ooPostPaymentQueryService.getprogAreabyInvId(invoiceDto.InvoiceNo);
                                suppDto.SuppEffDate = invoiceDto.InvoiceDt;
                            }
                            else if (StringUtil.equalsIgnoreCase(serviceDesc, AppResources.hdrInstallmentPayment))
                            {
                                // The installment check compares against a localized header text,
                                // so it matches only in the language of that resource.
                                suppDto.SuppTypeInd = invoiceDto.Description.ToUpper();
                                suppDto.SuppEffDate = invoiceDto.InvoiceDt;
                                MvFinPayDto mvFinPayDto = _paymentQueryService.getMvFinPayDto(invPayDtos != null && invPayDtos.Count > 0 ? Convert.ToInt32(invPayDtos[0].FinTransId) : 0);
                                suppDto.PaymentD = mvFinPayDto != null ? mvFinPayDto.FinPayDt : DateTime.MinValue;
                            }
                            // Fees that the IFTA or FTAX branch removed are not added here. Their
                            // cart-level copies were already added above.
                            mvSrvcTransFeeDtoList.AddRange(mvSrvcTransFeeDtos);
                            suppDtoList.Add(suppDto);
                        }
                        // This runs inside the invoice loop over the current payment-method list,
                        // turning each pay type code into its code-table description.
                        foreach (var mvFinPayMethodDto in mvFinPayDtoList)
                        {
                            mvFinPayMethodDto.PaymentType = _CodeTableQueryService.getCdPayTypeDto(mvFinPayMethodDto.PayType).PayTypeDesc;
                        }
                        // The whole accumulated fee list is rescanned on every invoice, so fees
                        // added earlier get the same lookup again. CCRD and CGVW fees keep
                        // whatever fee type they already had.
                        foreach (var mvSrvcTransFeeDto in mvSrvcTransFeeDtoList)
                        {
                            if (!StringUtil.equalsIgnoreCaseOr(mvSrvcTransFeeDto.SrvcTransFeeNm, "CCRD", "CGVW"))
                            {
                                mvSrvcTransFeeDto.SrvcTransFeeType = _CodeTableQueryService.getCdSrvcTransDto(mvSrvcTransFeeDto.SrvcTransFeeNm).CdDesc;
                            }
                        }
                    }

                }
                List<MvFinPayMethodDto> mvFinPayDtoListUI = new List<MvFinPayMethodDto>();
                mvFinPayDtoListUI = (from a in mvFinPayDtoList
                                     where a.PayType.StartsWith("CI")
                                     select a).ToList();
                MvFinPayMethodDto mvFinPayMethodDto1 = new MvFinPayMethodDto();

                decimal PayAmtSum = 0;
                for (int i = 0; i < mvFinPayDtoListUI.Count; i++)
                {
                    PayAmtSum += mvFinPayDtoListUI[i].PayAmt;

                }
                mvFinPayMethodDto1.PayAmt = StringUtil.ConvertToDecimal(PayAmtSum.ToString("0.00"));
                mvFinPayMethodDto1.PaymentType = "Total";
                mvFinPayDtoListUI.Add(mvFinPayMethodDto1);

                MvFinPayMethodDto miscFinPayDto = new MvFinPayMethodDto();
                // The payment service builds the payment method list shown in the view from the
                // last invoice's methods, a fresh placeholder method and the cart id.
                // fillCartViewUS expects any total line in it to have a null PayType and the text
                // "Total".
                List<MvFinPayMethodDto> MvFinPayMethod = _paymentQueryService.getInvPayMethodList(mvFinPayDtoList, miscFinPayDto, cartDto.CartId);
                List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList1 = new List<MvSrvcTransFeeDto>();
                // Fees with a zero amount are dropped, so they never appear in the GL code
                // distribution.
                for (int i = 0; i < mvSrvcTransFeeDtoList.Count; i++)
                {
                    if (mvSrvcTransFeeDtoList[i].SrvcFeeAmt != 0)
                    {
                            mvSrvcTransFeeDtoList1.Add(mvSrvcTransFeeDtoList[i]);
                    }
                }
                if (mvSrvcTransFeeCcrdDto != null)
                {
                    mvSrvcTransFeeDtoList1.Add(mvSrvcTransFeeCcrdDto);
                }
                if (mvSrvcTransFeeCgvwDto != null)
                {
                    mvSrvcTransFeeDtoList1.Add(mvSrvcTransFeeCgvwDto);
                }
                // No currency type is passed. The cash drawer user id handed in here is replaced
                // inside fillCartViewUS whenever a financial payment is found.
                fillCartViewUS(suppDtoList, mvSrvcTransFeeDtoList1, MvFinPayMethod, cartDto,  model.CashDrawerUserId, null, model, invPayDtos);
            }
            return View("CashDrawerTransReportCartDetail", model);
        }

        private void fillCartView(List<SupplementDto> suppDtoList, List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList, List<MvFinPayMethodDto> mvFinPayDtoList, MvCartDto cartDto,
            string cashDrawerUserId, string currencyType, CashDrawerTransReportVM model)
        {
            // Copies the lists into the view model in the order given, with no sorting, rounding,
            // totals or cash drawer details. The model's three detail lists are replaced, not
            // appended to.
            model.CustomerNo = cartDto.PayerCan;
            model.LegalName = _entClientQueryService.getEntClientName(cartDto.PayerCan);
            model.cartDetails = new List<CartDetails>();
            model.glCodeDistibution = new List<GLCodeDistibution>();
            model.paymentDetails = new List<PaymentDetails>();
            model.cartDetails.AddRange(from a in suppDtoList
                                       select new CartDetails()
                                       {
                                           InvoiceNo = a.InvoiceNbrInd,
                                           SessionNo = a.SessionNbr,
                                           TransactionDate = a.SuppEffDate,
                                           PaymentDate = a.PaymentD,
                                           TransactionDescription = a.SuppTypeInd
                                       });

            model.glCodeDistibution.AddRange(from a in mvSrvcTransFeeDtoList
                                             select new GLCodeDistibution()
                                             {
                                                 InvoiceNo = a.InvoiceNbr,
                                                 GLCodeDesc = a.SrvcTransGlCd,
                                                 Description = a.SrvcTransFeeType,
                                                 SABHRSAccountCode = a.SABHRSAccountCode,
                                                 SABHRSAccountFund = a.SABHRSAccountFund,
                                                 FeeType = a.SrvcTransFeeNm,
                                                 FeeAmt = a.SrvcFeeAmt
                                             });
            // Every payment method becomes a detail row, whatever its pay type prefix.
            model.paymentDetails.AddRange(from a in mvFinPayDtoList
                                          select new PaymentDetails()
                                          {
                                              PaymentType = a.PaymentType,
                                              PaymentNo = a.PayRefNbr,
                                              PaymentAmt = a.PayAmt
                                          });
        }
        private void fillCartViewUS(List<SupplementDto> suppDtoList, List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList, List<MvFinPayMethodDto> mvFinPayDtoList, MvCartDto cartDto,
           string cashDrawerUserId, string currencyType, CashDrawerTransReportVM model, List<MvInvPayDto> mvInvPayDtoList)
        {
            // Fills the view model with payer, cash drawer and location details, the supplement
            // rows, the GL distribution and two payment tables. All five detail lists on the model
            // are replaced with new lists.
            model.CustomerNo = cartDto.PayerCan;
            model.LegalName = _entClientQueryService.getEntClientName(cartDto.PayerCan);
            // The cash drawer is taken from the financial payment of the first invoice payment.
            // With no invoice payments, id 0 is queried.
            MvFinPayDto mvFinPayDto = _paymentQueryService.getMvFinPayDto(mvInvPayDtoList != null && mvInvPayDtoList.Count > 0 ? Convert.ToInt32(mvInvPayDtoList[0].FinTransId) : 0);
            if (mvFinPayDto != null)
            {
                model.CashDrawerId = mvFinPayDto.CashDrId.ToString();
                // The cash drawer and location lookups are used without null checks, so they need
                // existing records for the drawer and its location.
                MvCashDrDto cashDraw = _cashDrawerQueryService.getCasgDrDtoByCashDrId(mvFinPayDto.CashDrId);                
                model.CashDrawerUserId = cashDraw.UserId;
                CdLocationDto cdlocDto = _CdLocationQueryService.getCdLocationDto(cashDraw.LocId);
                model.ServiseLoc = cdlocDto.LocName;
            }
            model.cartDetails = new List<CartDetails>();
            model.glCodeDistibution = new List<GLCodeDistibution>();
            model.SABHRSCodeDistibution = new List<GLCodeDistibution>();
            model.paymentDetails = new List<PaymentDetails>();
            model.paymentDetailsCAD = new List<PaymentDetails>();
            // Cart rows are ordered by invoice number.
            model.cartDetails.AddRange(from a in suppDtoList.OrderBy(a => a.InvoiceNbrInd)
                                       select new CartDetails()
                                       {
                                           AccountNo = a.AccountNbr,
                                           InvoiceNo = a.InvoiceNbrInd,
                                           SessionNo = a.SessionNbr,
                                           TransactionDate = a.SuppEffDate,
                                           PaymentDate = a.PaymentD,
                                           TransactionDescription = a.SuppTypeInd
                                       });

            // OrderBy is a stable sort, so sorting by GL code first and then by invoice number
            // keeps GL order within each invoice. For example, (2,B), (1,C), (2,A) become (1,C),
            // (2,A), (2,B).
            mvSrvcTransFeeDtoList = mvSrvcTransFeeDtoList.OrderBy(a => a.SrvcTransGlCd).ToList();
            model.glCodeDistibution.AddRange(from a in mvSrvcTransFeeDtoList.OrderBy(a => a.InvoiceNbr)
                                             select new GLCodeDistibution()
                                             {
                                                 InvoiceNo = a.InvoiceNbr,
                                                 GLCodeDesc = a.SrvcTransGlCd,
                                                 Description = a.SrvcTransFeeType,
                                                 FeeType = a.SrvcTransFeeNm,
                                                 SABHRSAccountCode = a.SABHRSAccountCode,
                                                 SABHRSAccountFund = a.SABHRSAccountFund,
                                                 FeeAmt = StringUtil.ConvertToDecimal(a.SrvcFeeAmt.ToString("0.00"))
                                             });
            decimal UITotal = 0;
            decimal CITotal = 0;

            // Only pay types starting with "UI" go to paymentDetails, and their amounts add up in
            // UITotal. Methods with other prefixes are skipped in this pass.
            foreach (MvFinPayMethodDto mvFinPayMethodDto in mvFinPayDtoList)
            {

                PaymentDetails paymentDetails = new PaymentDetails();

                // A total line prints the running total at its position in the list. For example,
                // UI 10, UI 5.5, Total shows 15.50, and UI rows after the total line are not
                // counted in it.
                if (mvFinPayMethodDto.PayType == null && StringUtil.equalsIgnoreCase(mvFinPayMethodDto.PaymentType, "Total"))
                {
                    paymentDetails.PaymentType = mvFinPayMethodDto.PaymentType;
                    paymentDetails.PaymentNo = mvFinPayMethodDto.PayRefNbr;
                    paymentDetails.PaymentAmt = StringUtil.ConvertToDecimal(UITotal.ToString("0.00"));
                    model.paymentDetails.Add(paymentDetails);
                }
                else
                {
                    if (mvFinPayMethodDto.PayType != null)
                    {
                        if (mvFinPayMethodDto.PayType.StartsWith("UI"))
                        {
                            UITotal += mvFinPayMethodDto.PayAmt;
                            paymentDetails.PaymentType = mvFinPayMethodDto.PaymentType;
                            paymentDetails.PaymentNo = mvFinPayMethodDto.PayRefNbr;
                            paymentDetails.PaymentAmt = StringUtil.ConvertToDecimal(mvFinPayMethodDto.PayAmt.ToString("0.00"));
                            model.paymentDetails.Add(paymentDetails);
                        }
                    }
                }
            }

            // Second pass over the same list for pay types starting with "CI", which go to
            // paymentDetailsCAD. Each total line prints the CI running total.
            foreach (MvFinPayMethodDto mvFinPayMethodDto in mvFinPayDtoList)
            {

                PaymentDetails paymentDetails = new PaymentDetails();

                if (mvFinPayMethodDto.PayType == null && StringUtil.equalsIgnoreCase(mvFinPayMethodDto.PaymentType, "Total"))
                {
                    paymentDetails.PaymentType = mvFinPayMethodDto.PaymentType;
                    paymentDetails.PaymentNo = mvFinPayMethodDto.PayRefNbr;
                    paymentDetails.PaymentAmt = StringUtil.ConvertToDecimal(CITotal.ToString("0.00"));
                    model.paymentDetailsCAD.Add(paymentDetails);
                }
                else
                {
                    if (mvFinPayMethodDto.PayType != null)
                    {
                        // A PayType that is null but not labeled Total is skipped by both passes.
                        if (mvFinPayMethodDto.PayType.StartsWith("CI"))
                        {
                            CITotal += mvFinPayMethodDto.PayAmt;
                            paymentDetails.PaymentType = mvFinPayMethodDto.PaymentType;
                            paymentDetails.PaymentNo = mvFinPayMethodDto.PayRefNbr;
                            paymentDetails.PaymentAmt = StringUtil.ConvertToDecimal(mvFinPayMethodDto.PayAmt.ToString("0.00"));
                            model.paymentDetailsCAD.Add(paymentDetails);
                        }
                    }
                }
            }
        }
    }
}
