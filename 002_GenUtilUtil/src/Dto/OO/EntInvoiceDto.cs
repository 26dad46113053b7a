using System;

namespace GenUtil.Dto.OO
{
    /// <summary>An invoice (dbo.MCS_INVOICE) of a permit supplement.</summary>
    public class EntInvoiceDto
    {
        public int InvoiceNo { get; set; }
        public int AccountNo { get; set; }
        public string ProgramArea { get; set; }
        public string ProgramTxn { get; set; }
        public string BatchFlg { get; set; }
        public DateTime InvoiceDt { get; set; }
        public string InvoiceStatus { get; set; }
        public decimal InvoiceAmtDueCad { get; set; }
        public decimal InvoiceAdjAmtCad { get; set; }
        public decimal OriginalInvoiceAmtCad { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserId { get; set; }

        public void setAccountNo(int accountNoValue)
        {
            AccountNo = accountNoValue;
        }

        public void setProgramArea(string programAreaValue)
        {
            ProgramArea = programAreaValue;
        }

        public void setProgramTxn(string programTxnValue)
        {
            ProgramTxn = programTxnValue;
        }

        public void setBatchFlg(string batchFlgValue)
        {
            BatchFlg = batchFlgValue;
        }

        public void setInvoiceDt(DateTime invoiceDtValue)
        {
            InvoiceDt = invoiceDtValue;
        }

        public void setLastUpdTs(DateTime lastUpdTsValue)
        {
            LastUpdTs = lastUpdTsValue;
        }

        public void setLastUpdUserId(string lastUpdUserIdValue)
        {
            LastUpdUserId = lastUpdUserIdValue;
        }
    }
}
