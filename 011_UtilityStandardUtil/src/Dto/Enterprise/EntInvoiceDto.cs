using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>An invoice (dbo.ENT_INVOICE) of a program area (IRP, IFTA, FTAX, O/O, ENT…).</summary>
    public class EntInvoiceDto
    {
        public int InvoiceNo { get; set; }
        public int AccountNo { get; set; }
        public int SessionNbr { get; set; }
        public string ProgramArea { get; set; }
        public string Description { get; set; }
        public DateTime InvoiceDt { get; set; }
        public DateTime LastUpdTs { get; set; }
    }
}
