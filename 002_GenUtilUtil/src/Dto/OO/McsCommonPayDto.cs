using System;

namespace GenUtil.Dto.OO
{
    /// <summary>A payment request of an invoice handed to the common payment page.</summary>
    public class McsCommonPayDto
    {
        public int InvoiceNbr { get; set; }
        public int Can { get; set; }
        public string RefNbr { get; set; }
        public string Status { get; set; }
        public string ElecDelType { get; set; }
        public string ElecDelDetail { get; set; }
    }
}
