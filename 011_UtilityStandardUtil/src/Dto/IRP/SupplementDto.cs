using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>A supplement (dbo.MCS_IR_SUPPLEMENT), also a row of a cart's transactions.</summary>
    public class SupplementDto
    {
        public int AccountNbr { get; set; }
        public int InvoiceNbrInd { get; set; }
        public int SessionNbr { get; set; }
        public int SrvcTransId { get; set; }
        public string SuppTypeInd { get; set; }
        public DateTime SuppEffDate { get; set; }
        public DateTime PaymentD { get; set; }
        public decimal EscrowConcumed { get; set; }
    }
}
