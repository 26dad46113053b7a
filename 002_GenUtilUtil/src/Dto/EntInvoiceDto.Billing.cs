/*
 * Adds the invoice columns that Billing fills to EntInvoiceDto. Each is an auto-property with a
 * Java-style setter that only assigns it, so callers can fill a row field by field.
 * InvoiceAmtDueCad is declared in the other part of the partial class.
 */
using System;

namespace GenUtil.Dto
{
    /// <summary>The invoice (dbo.MCS_INVOICE) Billing writes for a permit supplement.</summary>
    public partial class EntInvoiceDto
    {
        /// <summary>
        /// Has no setter method, so it is set through the property.
        /// </summary>
        public int InvoiceNo { get; set; }
        public int AccountNo { get; set; }
        public string ProgramArea { get; set; }
        public string ProgramTxn { get; set; }
        public string BatchFlg { get; set; }
        /// <summary>
        /// A DateTime value type: when never set, it reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime InvoiceDt { get; set; }
        public string InvoiceStatus { get; set; }
        /// <summary>
        /// Decimal dollar amounts, kept exact with no float rounding.
        /// </summary>
        public decimal InvoiceAdjAmtCad { get; set; }
        public decimal OriginalInvoiceAmtCad { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserId { get; set; }

        public void setAccountNo(int accountNo)
        {
            AccountNo = accountNo;
        }

        public void setProgramArea(string programArea)
        {
            ProgramArea = programArea;
        }

        public void setProgramTxn(string programTxn)
        {
            ProgramTxn = programTxn;
        }

        public void setBatchFlg(string batchFlg)
        {
            BatchFlg = batchFlg;
        }

        public void setInvoiceDt(DateTime invoiceDt)
        {
            InvoiceDt = invoiceDt;
        }

        public void setLastUpdTs(DateTime lastUpdTs)
        {
            LastUpdTs = lastUpdTs;
        }

        public void setLastUpdUserId(string lastUpdUserId)
        {
            LastUpdUserId = lastUpdUserId;
        }
    }
}
