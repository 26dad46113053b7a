using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// A customer's credit, prepaid or escrow balance (dbo.MV_CUST_CR_ESCROW); each change adds a
    /// row, with the credit before (CrAmtPrev) and after (CrAmtCur) the invoice InvoiceId used it.
    /// </summary>
    public class MvCustCrEscrowDto
    {
        public int? EscrowNbr { get; set; }
        public int Can { get; set; }
        public string AppType { get; set; }
        public string EscrowPayType { get; set; }
        public string EscrowStatInd { get; set; }
        public string EscrowReason { get; set; }
        public string RefundInd { get; set; }
        public decimal CrAmtPrev { get; set; }
        public decimal CrAmtCur { get; set; }
        public int FinTransId { get; set; }
        public int InvoiceId { get; set; }
        public string CartId { get; set; }
        public int SessionNbr { get; set; }
        public long SrvcTransId { get; set; }
        public int PrePaySessionId { get; set; }
        public DateTime TransDt { get; set; }
        public string WorkstationId { get; set; }
        public DateTime CreateTs { get; set; }
        public string CreateUserid { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserid { get; set; }
    }
}
