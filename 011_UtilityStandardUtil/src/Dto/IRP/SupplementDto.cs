/*
 * Plain supplement row identified by account, fleet, expiry year and month, and supplement number,
 * with its type, invoice, session, service transaction, dates and escrow amount.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>An IRP supplement (dbo.MCS_SUPPLEMENT) by invoice, also a row of a cart's transactions.</summary>
    public class SupplementDto
    {
        public int AccountNbr { get; set; }
        public short FltNbr { get; set; }
        public short FltExpCcYy { get; set; }
        public short FltExpMm { get; set; }
        public short SuppNbr { get; set; }
        public string SuppTypeInd { get; set; }
        public int InvoiceNbrInd { get; set; }
        public int SessionNbr { get; set; }
        /// <summary>
        /// This is an int here, while MvFinPayDto and others hold SrvcTransId as a long.
        /// </summary>
        public int SrvcTransId { get; set; }
        public DateTime SuppEffDate { get; set; }
        public DateTime PaymentD { get; set; }
        public decimal EscrowConcumed { get; set; }
    }
}
