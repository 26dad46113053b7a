/*
 * Holds one invoice row of a cart's detail as plain auto-properties with no logic; both dates are
 * non-nullable, so an unset date is DateTime.MinValue.
 */
using System;

namespace Utility.Core.Models.CashDrawer
{
    /// <summary>A transaction (invoice) of a cart.</summary>
    public class CartDetails
    {
        public int AccountNo { get; set; }
        public int InvoiceNo { get; set; }
        public int SessionNo { get; set; }
        public DateTime TransactionDate { get; set; }
        public DateTime PaymentDate { get; set; }
        public string TransactionDescription { get; set; }
    }
}
