using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>An address of a customer (dbo.MCS_CLIENT_ADDR); addrType P physical, M mailing.</summary>
    public class EntClientAddressDto
    {
        public string addrType { get; set; }
        public string addrlineOne { get; set; }
        public string addrlineTwo { get; set; }
        public string juris { get; set; }
        public string city { get; set; }
        public string zip { get; set; }
        public string country { get; set; }
        public string county { get; set; }
        public string countyCd { get; set; }
        public string ValidAddressInd { get; set; }
        public DateTime addEffDate { get; set; }
        public DateTime addExpDate { get; set; }
    }
}
