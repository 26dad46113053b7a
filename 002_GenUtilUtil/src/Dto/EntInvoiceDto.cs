using System;

namespace GenUtil.Dto
{
    /// <summary>
    /// An Enterprise invoice, a row of dbo.MCS_INVOICE. Partial: each job adds its members in a
    /// file of its own.
    /// </summary>
    [Serializable]
    public partial class EntInvoiceDto
    {
        /// <summary>
        /// The amount still due in dollars; below zero the invoice is in credit.
        /// </summary>
        public decimal InvoiceAmtDueCad { get; set; }
    }
}
