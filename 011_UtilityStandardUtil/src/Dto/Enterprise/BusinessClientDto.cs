namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>The business of an Enterprise customer (dbo.MCS_BUS_CLIENT).</summary>
    public class BusinessClientDto
    {
        public string BussName { get; set; }
        public string dbaName { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string NameSuffix { get; set; }
        public string emailId { get; set; }
    }
}
