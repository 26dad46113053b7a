namespace PermitServiceLayer.Service
{
    /// <summary>
    /// The payments of permit supplements. Partial: each job adds its members in a file of its own.
    /// </summary>
    public partial interface PaymentService
    {
        /// <summary>
        /// Whether the cart of the financial transaction has been posted to RMS.
        /// </summary>
        bool IsCartInsertedIntoRMS(string financialTrans);

        /// <summary>
        /// The error that keeps a payment from being backed out when the stored credit its invoice
        /// left on the account has been used; none otherwise.
        /// </summary>
        AppErrors CheckStoredCreditForBackOut(int accountNbr, int invoiceNbr);
    }
}
