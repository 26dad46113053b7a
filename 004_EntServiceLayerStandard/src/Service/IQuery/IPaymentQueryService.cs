using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>Payments, the drawers' floats and the card payments' report.</summary>
    public interface IPaymentQueryService
    {
        /// <summary>The float of count reconId in the currency of the cash pay type (UICSH USD, CICSH CAD).</summary>
        decimal getFloatAmt(int reconId, string payType);

        MvFinPayDto getMvFinPayDto(int finTransId);

        /// <summary>The pay types of the payment, with their descriptions.</summary>
        List<MvFinPayMethodDto> getMvFinPayMethodDtos(int finTransId);

        /// <summary>The customer's credit used by the invoice, latest first.</summary>
        List<MvCustCrEscrowDto> getMvCustCrEscrowListByInvId(int invId);

        /// <summary>
        /// The pay types of all the payments of the cart (not only those of payMethods) with
        /// their descriptions, then a Total row (no PayType, PaymentType "Total").
        /// </summary>
        List<MvFinPayMethodDto> getInvPayMethodList(List<MvFinPayMethodDto> payMethods, MvFinPayMethodDto miscPayMethod, int cartId);

        /// <summary>The card payments of the search, one row per invoice paid; isDataFound and totalCount tell how many there are, maxRank (when above 0) caps the rows.</summary>
        DataSet getCreditCardPaymentReportData(int accountNo, DateTime frmDt, DateTime toDt, string payerUserID, string creditCardMaskNBR, string[] paymentStatus,
            string authorizationNo, string[] appType, decimal ccAmount, int invoiceNo, string elecDevType, ref bool isDataFound, SessionContext context, int cartId,
            int sortPriority, string sortColumn, SortDirection sortDirection, ref int totalCount, int maxRank);
        List<MvWebPayChildDto> getMvWebPayChildDto(int webPayUid);
        SupplementDto getSupplementDto(int invoiceNo);

        /// <summary>Every credit, prepaid and escrow row of a customer.</summary>
        List<MvCustCrEscrowDto> getMvCustCrEscrowDtosAll(int can);
    }
}
