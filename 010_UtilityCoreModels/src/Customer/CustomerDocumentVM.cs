namespace Utility.Core.Models.Customer
{
    /// <summary>
    /// The documents of a service provider: per document its reference number (…DocNumber), its
    /// stored number (…DBDocNbr) and its status.
    /// </summary>
    public class CustomerDocumentVM
    {
        public string PPADocNumber { get; set; }
        public string PPADBDocNbr { get; set; }
        public string PrePaidAccount { get; set; }
        public string SPADocNumber { get; set; }
        public string SPADBDocNbr { get; set; }
        public string ServiceProviderAuthorization { get; set; }
        public string UADocNumber { get; set; }
        public string UADBDocNbr { get; set; }
        public string UserAccount { get; set; }
        public string ODocNumber { get; set; }
        public string ODBDocNbr { get; set; }
        public string Other { get; set; }
    }
}
