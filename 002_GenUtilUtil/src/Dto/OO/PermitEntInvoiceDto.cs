using System;

namespace GenUtil.Dto.OO
{
    /// <summary>An invoice as the permit side reads it: its number and status (PAID …).</summary>
    public class PermitEntInvoiceDto
    {
        public int InvoiceNo { get; set; }
        public string InvoiceStatus { get; set; }

        public int getInvoiceNo()
        {
            return InvoiceNo;
        }

        public string getInvoiceStatus()
        {
            return InvoiceStatus;
        }
    }
}
