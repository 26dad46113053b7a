/*
 * Holds one invoice as plain properties. It carries separate CAD and USD due amounts, a USD
 * adjustment and a USD cart payment as decimals, plus session, office and audit fields. The
 * expression-bodied methods read or write the same properties.
 */
using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>An invoice (dbo.MCS_INVOICE) of a program area (IRP, IFTA, FTAX, O/O, ENT…).</summary>
    public class EntInvoiceDto
    {
        public int InvoiceNo { get; set; }
        public int AccountNo { get; set; }
        public string Description { get; set; }
        public string ProgramArea { get; set; }
        public string ProgramTxn { get; set; }
        public string InvoiceStatus { get; set; }
        public decimal InvoiceAmtDueCad { get; set; }
        public decimal InvoiceAmtDueUsd { get; set; }
        public decimal InvoiceAdjAmtUsd { get; set; }
        public decimal CART_PAY_AMT_USD { get; set; }
        public int SessionNbr { get; set; }
        public string OfficeId { get; set; }
        public string WorkStationId { get; set; }
        public string LastUpdUserId { get; set; }
        public DateTime InvoiceDt { get; set; }
        public DateTime LastUpdTs { get; set; }
        /// <summary>
        /// InvoiceNo is an int, so an invoice built without one reads 0.
        /// </summary>
        public int getInvoiceNo() => InvoiceNo;
        public string getProgramArea() => ProgramArea;
        public string getProgramTxn() => ProgramTxn;
        public void setLastUpdTs(DateTime value) => LastUpdTs = value;
        public void setLastUpdUserId(string value) => LastUpdUserId = value;
        /// <summary>
        /// Hands this instance to AppUtil.InvokeMethods, which decides the text format; nothing
        /// here shapes the output.
        /// </summary>
        public string getString() => Utility.Standard.Util.Constants.AppUtil.InvokeMethods(this);
    }
}
