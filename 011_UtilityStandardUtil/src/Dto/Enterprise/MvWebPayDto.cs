/*
 * Holds one card payment's data: amounts, card and processor references, send, receive and settle
 * stamps, and audit columns.
 */
using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A card payment made on the web or keyed in (MV_WEB_PAY).</summary>
    public class MvWebPayDto
    {
        /// <summary>
        /// Matches the WebPayUid of MvWebPayChildDto rows, which hold the amount and status for
        /// each pay type.
        /// </summary>
        public int WebPayUid { get; set; }
        public string PayRefId { get; set; }
        public int FinTransId { get; set; }
        public string PayType { get; set; }
        public string PayStatInd { get; set; }
        /// <summary>
        /// PayAmt is this row's amount and TotPayAmt a total; the class does not check how the two
        /// relate.
        /// </summary>
        public decimal PayAmt { get; set; }
        public decimal TotPayAmt { get; set; }
        public string Auth { get; set; }
        public string CcMaskNbr { get; set; }
        public string CardType { get; set; }
        public string TransactionId { get; set; }
        public string TraceNumber { get; set; }
        public string InterfaceType { get; set; }
        public string ProductName { get; set; }
        public string PostBackCode { get; set; }
        public string BusinessCode { get; set; }
        public string CarrierName { get; set; }
        public string OfficeId { get; set; }
        public string WorkstationId { get; set; }
        /// <summary>
        /// SendTs, ReceiveTs and SettleDt are not nullable, so unset values read as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime SendTs { get; set; }
        public DateTime ReceiveTs { get; set; }
        public DateTime SettleDt { get; set; }
        public string CreateUserid { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserid { get; set; }
        /// <summary>
        /// Hands this instance to AppUtil.InvokeMethods and returns the string it builds.
        /// </summary>
        public string getString() => Utility.Standard.Util.Constants.AppUtil.InvokeMethods(this);
    }
}
