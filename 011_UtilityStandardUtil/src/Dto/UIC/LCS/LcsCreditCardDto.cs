/*
 * Plain card-payment fields, all held as strings, including Amount, TranDate and TranTime, so
 * their format is set by whatever fills them.
 */
namespace Utility.Standard.Dto.UIC.LCS
{
    /// <summary>A card payment logged with the licensing system.</summary>
    public class LcsCreditCardDto
    {
        public string ProgramCode { get; set; }
        /// <summary>
        /// Amount is text, not decimal, and no parsing happens here.
        /// </summary>
        public string Amount { get; set; }
        public string Currency { get; set; }
        public string MPGCardType { get; set; }
        public string OrderNumber { get; set; }
        public string ReferenceNumber { get; set; }
        public string TerminalId { get; set; }
        public string TraceNumber { get; set; }
        public string TranDate { get; set; }
        public string TranTime { get; set; }
    }
}
