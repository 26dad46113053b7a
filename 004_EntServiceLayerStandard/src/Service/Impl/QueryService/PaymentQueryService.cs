/*
 * Gathers payment reads for cash-drawer reconciliation, financial transactions, escrow credits and
 * web card payments, mostly passing each call straight through to the injected DAOs. IRP
 * supplements are fetched through the IRP cancel-payment query service. Two methods do work of
 * their own: the pay-method list gains a summed Total row, and the card report works out its total
 * count and found flag from the returned rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class PaymentQueryService : IPaymentQueryService
    {
        private readonly MvCdReconDao _mvCdReconDao;
        private readonly MvFinPayDao _mvFinPayDao;
        private readonly MvWebPayDao _MvWebPayDao;
        private readonly IIRPCancelPaymentQueryService _irpCancelPaymentQueryService;

        public PaymentQueryService(MvCdReconDao mvCdReconDao, MvFinPayDao mvFinPayDao, MvWebPayDao mvWebPayDao, IIRPCancelPaymentQueryService irpCancelPaymentQueryService)
        {
            _mvCdReconDao = mvCdReconDao;
            _mvFinPayDao = mvFinPayDao;
            _MvWebPayDao = mvWebPayDao;
            _irpCancelPaymentQueryService = irpCancelPaymentQueryService;
        }

        public decimal getFloatAmt(int reconId, string payType)
        {
            // The DAO gets a flag instead of the pay type: true for every pay type other than
            // CICSH, and false for CICSH.
            return _mvCdReconDao.getFloatAmt(reconId, payType != "CICSH");
        }

        public MvFinPayDto getMvFinPayDto(int finTransId)
        {
            return _mvFinPayDao.getFinPay(finTransId);
        }

        public List<MvFinPayMethodDto> getMvFinPayMethodDtos(int finTransId)
        {
            return _mvFinPayDao.getMethods(finTransId);
        }

        public List<MvCustCrEscrowDto> getMvCustCrEscrowListByInvId(int invId)
        {
            return _mvFinPayDao.getEscrows(invId);
        }

        public List<MvFinPayMethodDto> getInvPayMethodList(List<MvFinPayMethodDto> payMethods, MvFinPayMethodDto miscPayMethod, int cartId)
        {
            // Methods come from the cart, then a row with PaymentType "Total" holding the sum of
            // PayAmt is appended. For example, 20.00 and 5.50 give a Total of 25.50, and an empty
            // cart yields only a Total of 0.
            List<MvFinPayMethodDto> methods = _mvFinPayDao.getCartMethods(cartId);
            methods.Add(new MvFinPayMethodDto { PaymentType = "Total", PayAmt = methods.Sum(m => m.PayAmt) });
            return methods;
        }

        public DataSet getCreditCardPaymentReportData(int accountNo, DateTime frmDt, DateTime toDt, string payerUserID, string creditCardMaskNBR, string[] paymentStatus,
            string authorizationNo, string[] appType, decimal ccAmount, int invoiceNo, string elecDevType, ref bool isDataFound, SessionContext context, int cartId,
            int sortPriority, string sortColumn, SortDirection sortDirection, ref int totalCount, int maxRank)
        {
            DataSet data = _MvWebPayDao.getCreditCardPaymentReportData(accountNo, frmDt, toDt, payerUserID, creditCardMaskNBR, paymentStatus, authorizationNo, appType,
                ccAmount, invoiceNo, cartId, sortColumn, sortDirection, maxRank);
            DataTable rows = data.Tables[0];
            // The overall count is read from the TOTAL_COUNT column of the first row. A first row
            // with TOTAL_COUNT 42 gives totalCount 42 and isDataFound true, and an empty table
            // gives 0 and false.
            totalCount = rows.Rows.Count == 0 ? 0 : Convert.ToInt32(rows.Rows[0]["TOTAL_COUNT"]);
            isDataFound = totalCount > 0;
            return data;
        }

        public List<MvWebPayChildDto> getMvWebPayChildDto(int webPayUid)
        {
            return _MvWebPayDao.getMvWebPayChildDtos(webPayUid);
        }

        public SupplementDto getSupplementDto(int invoiceNo)
        {
            return _irpCancelPaymentQueryService.getSupplemtDto(invoiceNo);
        }

        public List<MvCustCrEscrowDto> getMvCustCrEscrowDtosAll(int can)
        {
            // Every escrow row of the account is returned, but only CAN, pay type and current
            // credit amount are filled; the other fields keep their defaults.
            return EntDb.Query("SELECT * FROM dbo.MV_CUST_CR_ESCROW WHERE CAN = @CAN", reader => new MvCustCrEscrowDto
            {
                Can = EntDb.Int(reader, "CAN"),
                EscrowPayType = EntDb.Text(reader, "ESCROW_PAY_TYPE"),
                CrAmtCur = EntDb.Amount(reader, "CR_AMT_CUR"),
            }, "CAN", can);
        }
    }
}
