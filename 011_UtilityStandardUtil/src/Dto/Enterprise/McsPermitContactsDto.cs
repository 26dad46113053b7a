/*
 * Holds one contact row that carries AccountUid and AccountNbr as two separate integer
 * identifiers. IsSelect is a bool defaulting to false, so a freshly built contact starts unmarked.
 * LastUpdTs is non-nullable and reads DateTime.MinValue until set.
 */
using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A contact of a service provider (dbo.MCS_PERMIT_CONTACTS); IsSelect marks one to delete.</summary>
    public class McsPermitContactsDto
    {
        public int ContactUid { get; set; }
        public int AccountUid { get; set; }
        public int AccountNbr { get; set; }
        public string ContactTypeInd { get; set; }
        public string ContactName { get; set; }
        public string BusPhone { get; set; }
        public string BusPhoneExt { get; set; }
        public string EmailId { get; set; }
        public string CellPhone { get; set; }
        public string Fax { get; set; }
        public bool IsSelect { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserid { get; set; }
        public string OfficeId { get; set; }
    }
}
