/*
 * Holds one client record: identifying numbers, status and flag strings, financial dates and
 * amounts, plus its addresses, bad cheques and business data. The three nested members start
 * non-null, so a fresh instance can be filled without null checks, though setAddress or the
 * property setters can still replace them with null. Public properties and the get and set methods
 * share the same values. Five further values live only in private fields and can be reached only
 * through their methods.
 */
using System;
using System.Collections.Generic;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>An Enterprise client (customer): dbo.MCS_CLIENT with its business data, addresses and bad cheques.</summary>
    public class EntClientDto
    {
        /// <summary>
        /// Numeric identifiers are int, so each reads zero rather than null when not set.
        /// </summary>
        public int can { get; set; }
        public int tin { get; set; }
        public int usdotNo { get; set; }
        public int ParentRin { get; set; }
        public int OwnerRin { get; set; }
        public string clientType { get; set; }
        public string clientStatus { get; set; }
        public string clientAppType { get; set; }
        public string regType { get; set; }
        public string carrierType { get; set; }
        public string tinType { get; set; }
        public string CredLangPref { get; set; }
        public string OfficeId { get; set; }
        public string lastUpdUserId { get; set; }
        public string NscNo { get; set; }
        public string NscExempCode { get; set; }
        public string RinCoveInd { get; set; }
        public string UsdotTypeF { get; set; }
        public string ContactSupervisorF { get; set; }
        public string ContactTitle { get; set; }
        public string BankRPTCY_F { get; set; }
        public string CashOnly_F { get; set; }
        public string PrePaidF { get; set; }
        public string ESCROW_ALLOWED_F { get; set; }
        public string NSFFlag { get; set; }
        public string BondF { get; set; }
        public string Bond_Nbr { get; set; }
        public string Penalty_YR_QTR { get; set; }
        public string RecordRetentionF { get; set; }
        public string irpLegacyNbr { get; set; }
        /// <summary>
        /// Read-only view of irpLegacyNbr that turns null into an empty string: an unset number
        /// reads as an empty string here but as null through irpLegacyNbr.
        /// </summary>
        public string LegacyIRPNo { get { return irpLegacyNbr ?? string.Empty; } }
        /// <summary>
        /// These DateTime properties are non-nullable, so unset dates read as DateTime.MinValue.
        /// </summary>
        public DateTime lastUpdTs { get; set; }
        public DateTime BankRPCT_StartDate { get; set; }
        public DateTime BankEndDate { get; set; }
        public DateTime BadCheckLastDate { get; set; }
        public DateTime BondExp_Dt { get; set; }
        /// <summary>
        /// Money amounts are decimal and read zero when unset.
        /// </summary>
        public decimal MinEscrowBalM { get; set; }
        public decimal Bond_M { get; set; }
        public List<EntClientAddressDto> address { get; set; } = new List<EntClientAddressDto>();
        public List<EntNsfCheckDto> NsfCheck { get; set; } = new List<EntNsfCheckDto>();
        /// <summary>
        /// Starts as an empty BusinessClientDto, so bussClient.emailId can be read on a fresh
        /// instance without a null check.
        /// </summary>
        public BusinessClientDto bussClient { get; set; } = new BusinessClientDto();

        /// <summary>
        /// Of these private fields, retentionDate and infoFrmGratisF can be set but never read from
        /// outside, while the other three have getters.
        /// </summary>
        private string refundToEscrowF;
        private string comment;
        private int dupCan;
        private DateTime retentionDate;
        private string infoFrmGratisF;

        public void setCan(int value) { can = value; }
        public void setLastUpdUserId(string value) { lastUpdUserId = value; }
        public void setRefundToEscrow_F(string value) { refundToEscrowF = value; }
        public string getRefundToEscrow_F() { return refundToEscrowF; }
        public void setPenalty_YR_QTR(string value) { Penalty_YR_QTR = value; }
        public void setRetentionDate(DateTime value) { retentionDate = value; }
        public void setRecordRetentionF(string value) { RecordRetentionF = value; }
        public void setClientType(string value) { clientType = value; }
        public string getClientType() { return clientType; }
        public void setTinType(string value) { tinType = value; }
        public void setComment(string value) { comment = value; }
        public string getComment() { return comment; }
        /// <summary>
        /// dupCan has no public property, so only this pair of methods reaches it.
        /// </summary>
        public void setDupCan(int value) { dupCan = value; }
        public int getDupCan() { return dupCan; }
        /// <summary>The bankruptcy end date: the same field as BankEndDate.</summary>
        public void setBankRPCT_EndDate(DateTime value) { BankEndDate = value; }
        public void setBadCheckLastDate(DateTime value) { BadCheckLastDate = value; }
        public void setINFO_FRM_GRATIS_F(string value) { infoFrmGratisF = value; }
        public void setUsdotNo(int value) { usdotNo = value; }
        public void setClientAppType(string value) { clientAppType = value; }
        public string getClientAppType() { return clientAppType; }
        public void setClientStatus(string value) { clientStatus = value; }
        /// <summary>
        /// Stores the passed list reference itself rather than copying its items, so later changes
        /// to that list show through this client.
        /// </summary>
        public void setAddress(List<EntClientAddressDto> value) { address = value; }
        public List<EntClientAddressDto> getAddress() { return address; }
    }
}
