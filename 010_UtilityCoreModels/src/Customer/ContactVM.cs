namespace Utility.Core.Models.Customer
{
    /// <summary>A contact of a service provider on the details form; Delete marks one to remove.</summary>
    public class ContactVM
    {
        public string Name { get; set; }
        public string PhoneNo { get; set; }
        public string Ext { get; set; }
        public string Email { get; set; }
        public string CellPhoneNo { get; set; }
        public string FaxNo { get; set; }
        public bool Delete { get; set; }
        public int AccountNbr { get; set; }
        public string ContactTypeInd { get; set; }
        public int ContactUid { get; set; }
        public int AccountUid { get; set; }
    }
}
