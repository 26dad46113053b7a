using System;

namespace GenUtil.Dto.OO
{
    /// <summary>A payment of an invoice found by its payment reference.</summary>
    public class EntPaymentDto
    {
        public int InvoiceNo { get; set; }

        public int getInvoiceNo()
        {
            return InvoiceNo;
        }
    }
}
