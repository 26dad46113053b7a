using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IPaymentQueryService
    {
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
