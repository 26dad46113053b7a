/*
 * Carries one self-registration row as settable properties with no logic: identifiers, business
 * and contact details, insurance data, the chosen service provider and audit stamps.
 */
using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A carrier's self-registration request (dbo.MCS_SELF_REGISTRATION); StatusInd P pending, A approved, R rejected.</summary>
    public class McsSelfRegistrationDto
    {
        public int SelfRegUid1 { get; set; }
        /// <summary>
        /// Tin and UsdotNbr are int, so any leading zeros are lost and an unset value reads as 0.
        /// </summary>
        public int Tin { get; set; }
        public int UsdotNbr { get; set; }
        /// <summary>
        /// Same name as the id in McsSelfRegSrvcProviderDto; it reads 0 when not set, since the
        /// type is not nullable.
        /// </summary>
        public int SrvcPrvdrId { get; set; }
        public string BussName { get; set; }
        public string DbaName { get; set; }
        public string BussType { get; set; }
        public string RegType { get; set; }
        /// <summary>The request type (1 new carrier, 2 existing customer, 3 existing customer with accounts), or the comma list of accounts asked for.</summary>
        public string RequestType { get; set; }
        public string CredLangPref { get; set; }
        public string ContactName { get; set; }
        public string EmailAddr { get; set; }
        public string BusPhone { get; set; }
        public string BusPhoneExt { get; set; }
        public string CellPhone { get; set; }
        public string BusFax { get; set; }
        public string CellPhoneCarrier { get; set; }
        public string InsCompanyName { get; set; }
        public string InsPolicyNbr { get; set; }
        /// <summary>
        /// Not nullable, so when left unset this reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime InsExpDt { get; set; }
        public decimal CombLiability { get; set; }
        public string SrvcPrvdrF { get; set; }
        public string StatusInd { get; set; }
        /// <summary>
        /// Audit columns: creation and last-update time and user, plus workstation and office ids.
        /// </summary>
        public DateTime CreateTs { get; set; }
        public string CreateUserid { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserid { get; set; }
        public string WorkstationId { get; set; }
        public string OfficeId { get; set; }
    }
}
