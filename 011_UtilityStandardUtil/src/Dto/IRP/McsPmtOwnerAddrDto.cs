/*
 * Plain owner-address row tied to customer number Can and expiry year FlExpCcyy, with county and
 * country fields and audit columns; nothing here validates it.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>An owner address of a permit supplement (dbo.MCS_PMT_OWNER_ADDR): AddrType P physical, M mailing; ValidAddressInd V validated, O overridden.</summary>
    public class McsPmtOwnerAddrDto
    {
        public int Can { get; set; }
        public short FlExpCcyy { get; set; }
        public string AddrType { get; set; }
        public string AddrLine1 { get; set; }
        public string AddrLine2 { get; set; }
        public string City { get; set; }
        public string Zip { get; set; }
        /// <summary>
        /// ZipDpbc is an int kept apart from the string Zip, so it reads 0 when not set.
        /// </summary>
        public int ZipDpbc { get; set; }
        public string Jur { get; set; }
        public string County { get; set; }
        public string CountyCd { get; set; }
        public string Country { get; set; }
        public string AttnTo { get; set; }
        public string ValidAddressInd { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserid { get; set; }
        public string OfficeId { get; set; }
        /// <summary>
        /// WorkStationId has a capital S here, unlike WorkstationId in other DTOs.
        /// </summary>
        public string WorkStationId { get; set; }
    }
}
