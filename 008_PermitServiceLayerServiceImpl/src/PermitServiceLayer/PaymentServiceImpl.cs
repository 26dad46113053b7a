/*
 * Answers payment-state questions through the payment DAO: whether a cart reached RMS and whether
 * stored credit blocks a back-out.
 */
using GenUtil.Util;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class PaymentServiceImpl : PaymentService
    {
        public bool IsCartInsertedIntoRMS(string financialTrans)
        {
            return odowDaoFactory.getPaymentDao().IsCartInsertedIntoRMS(financialTrans);
        }

        public AppErrors CheckStoredCreditForBackOut(int accountNbr, int invoiceNbr)
        {
            AppErrors appErrors = new AppErrors();
            if (odowDaoFactory.getPaymentDao().isStoredCreditUsed(accountNbr, invoiceNbr))
            {
                // The message takes the account and invoice numbers as its two parameters. When
                // the credit is unused, an empty AppErrors is returned.
                appErrors.addAppError(IrpSettings.ApplicationMessages("IRPPAY57", new string[] { accountNbr.ToString(), invoiceNbr.ToString() }));
            }
            return appErrors;
        }
    }
}
