using System;

namespace GenUtil.Dto.OO
{
    public partial class ODSupplementDto
    {
        /// <summary>
        /// The payment's transaction (the Enterprise cart's financial transaction); null when unpaid.
        /// </summary>
        public string FinancialTrans { get; set; }
        /// <summary>
        /// When it was paid; DateTime.MinValue when unpaid.
        /// </summary>
        public DateTime PaymentD { get; set; }
        public int InvoiceNbr { get; set; }

        public string getSuppStateInd()
        {
            return SuppStateInd;
        }
    }
}
