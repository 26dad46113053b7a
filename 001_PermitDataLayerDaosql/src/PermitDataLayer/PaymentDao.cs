namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The payments of permit supplements: the Enterprise carts (dbo.MV_CART) and the stored credit
    /// of the accounts (dbo.MCS_STORED_CREDIT). Partial: each job adds its members in a file of its own.
    /// </summary>
    public partial interface PaymentDao
    {
        /// <summary>
        /// Whether the cart of the financial transaction has been posted to RMS.
        /// </summary>
        bool IsCartInsertedIntoRMS(string financialTrans);

        /// <summary>
        /// Whether any of the stored credit that the invoice left on the account has been used.
        /// </summary>
        bool isStoredCreditUsed(int accountNbr, int invoiceNbr);
    }
}
