/*
 * Holds one request address as plain properties. Unlike EntClientAddressDto, it has create and
 * last-update audit fields and no effective or expiry dates. City and county each come as a name
 * plus a code in separate strings. CreateTs and LastUpdTs are non-nullable and read
 * DateTime.MinValue until set.
 */
using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>An address of a self-registration request (dbo.MCS_SELF_REG_ADDR); AddrType P physical, M mailing.</summary>
    public class McsSelfRegAddrDto
    {
        public string AppTypeInd { get; set; }
        public string AddrType { get; set; }
        public string AddrLine1 { get; set; }
        public string AddrLine2 { get; set; }
        public string City { get; set; }
        public string CityCd { get; set; }
        public string Jur { get; set; }
        public string Zip { get; set; }
        public string Cnty { get; set; }
        public string CntyCd { get; set; }
        public string Country { get; set; }
        public string ValidAddressInd { get; set; }
        public string AttnTo { get; set; }
        public DateTime CreateTs { get; set; }
        public string CreateUserid { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserid { get; set; }
        public string WorkstationId { get; set; }
        public string OfficeId { get; set; }
    }
}
