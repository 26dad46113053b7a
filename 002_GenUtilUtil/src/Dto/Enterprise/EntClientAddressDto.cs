namespace GenUtil.Dto.Enterprise
{
    /// <summary>
    /// An address of an Enterprise client (dbo.MCS_CLIENT_ADDR); type "M" the mailing address.
    /// </summary>
    public class EntClientAddressDto
    {
        public int uid { get; set; }
        public string addrType { get; set; }
        public string addrlineOne { get; set; }
        public string addrlineTwo { get; set; }
        public string city { get; set; }
        public string juris { get; set; }
        public string zip { get; set; }
        public string country { get; set; }

        public int getUid()
        {
            return uid;
        }

        public string getAddrType()
        {
            return addrType;
        }
    }
}
