/*
 * One instalment row as settable properties: its account, fleet, expiry and supplement, the
 * invoice and transaction ids, its status, payment date, amounts and audit data.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>An instalment of an IRP payment plan (MCS_IR_PAYMENT_PLAN).</summary>
    public class McsPaymentPlanDto
    {
        public int PlanId { get; set; }
        public int AccountNbr { get; set; }
        public short FlNbr { get; set; }
        public short FlExpCcyy { get; set; }
        public short FlExpMm { get; set; }
        public short SupNbr { get; set; }
        public int InvoiceNbr { get; set; }
        public int FinancialTrans { get; set; }
        public int SessionNbr { get; set; }
        public long SrvcTransId { get; set; }
        public string PayPlanStatus { get; set; }
        public DateTime PayDate { get; set; }
        public decimal AmtPaid { get; set; }
        public decimal CreditM { get; set; }
        public string OfficeId { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserid { get; set; }
        /// <summary>
        /// Passes this instance to AppUtil.InvokeMethods and returns the resulting string.
        /// </summary>
        public string getString() => Utility.Standard.Util.Constants.AppUtil.InvokeMethods(this);
    }
}
