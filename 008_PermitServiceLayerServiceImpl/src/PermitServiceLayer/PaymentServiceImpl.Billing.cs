/*
 * Looks up payments, records a payment collection and puts an invoice into a new cart, working
 * through the general and permit DAO factories.
 */
using System.Collections.Generic;
using GenDataLayer.Dao;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Util;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class PaymentServiceImpl
    {
        public EntPaymentDto[] searchPaymentDetailsByPayRefId(int payRefId)
        {
            return GenDaoFactory.getEntPaymentDao().getPaymentsByPayRefId(payRefId.ToString()).ToArray();
        }

        public PaymentCollectionResponseDto doODOWPaymentCollection(PaymentDto payment, DailyDepositDto deposit, List<PayCollForm> invoiceList, List<int> paymentInvoiceNos,
            string can, bool isPayMore, string userId, string appType, string depositType, decimal totalAmt, decimal appAmt, decimal negAmt,
            int sessionNbr, string ipAddress)
        {
            // int.Parse throws on a null or non-numeric account number before anything is stored.
            // When paymentInvoiceNos is null, the payment reference number is passed as the only
            // list entry.
            GenDaoFactory.getEntPaymentDao().insertPayment(payment.PayRefNbr.ToString(), int.Parse(can), sessionNbr, userId,
                paymentInvoiceNos ?? new List<int> { payment.PayRefNbr });
            PaymentCollectionResponseDto response = new PaymentCollectionResponseDto();
            response.setPaymentRefId(payment.PayRefNbr.ToString());
            response.setAppType(appType);
            response.setCan(can);
            return response;
        }

        public AppErrors addToCart(int invoiceNbr, List<MvSrvcTransFeeDto> fees)
        {
            AppErrors errors = new AppErrors();
            // An invoice already in a cart returns PERMITBILL18 at once and leaves carts
            // unchanged.
            if (GenDaoFactory.getMvCartDao().getMvCartInvPayDtobyInvId(invoiceNbr) != null)
            {
                errors.addAppError(IrpSettings.ApplicationMessages("PERMITBILL18"));
                return errors;
            }
            EntInvoiceDto invoice = odowDaoFactory.getODBillingDao().getInvoice(invoiceNbr);
            decimal amount = 0;
            // The cart amount is the sum of the fee amounts: 10.00 and 2.50 give 12.50, and an
            // empty list gives 0.
            fees.ForEach(fee => amount += fee.SrvcFeeAmt);
            GenDaoFactory.getMvCartDao().addToNewCart(invoice.AccountNo, invoiceNbr, amount);
            return errors;
        }
    }
}
