namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>The business of a customer (dbo.MCS_BUS_CLIENT, current row of its CAN).</summary>
    public class BusinessClientDto
    {
        public string BussName { get; set; }
        public string dbaName { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string NameSuffix { get; set; }
        public string contactName { get; set; }
        public string emailId { get; set; }
        public string busPhone { get; set; }
        public string busPhoneExt { get; set; }
        public string cellNo { get; set; }
        public string busFax { get; set; }
    }
}
