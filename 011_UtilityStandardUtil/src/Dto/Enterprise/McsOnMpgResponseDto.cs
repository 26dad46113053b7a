/*
 * Holds one gateway answer as plain properties, and nothing here interprets the Result2, Code2 and
 * Message2 strings. Txndatetime and EffDt are non-nullable, so missing times read as
 * DateTime.MinValue. Amount is a decimal and reads 0 when absent.
 */
using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>The payment gateway's answer for a card payment (MCS_ON_MPG_RESPONSE).</summary>
    public class McsOnMpgResponseDto
    {
        public string TransactionId { get; set; }
        public string ConfirmationNbr { get; set; }
        public string EncodedMessage { get; set; }
        public string Result2 { get; set; }
        public string Code2 { get; set; }
        public string Message2 { get; set; }
        public string CardHoldername { get; set; }
        public string CardNbr { get; set; }
        public string CardType { get; set; }
        public DateTime Txndatetime { get; set; }
        public decimal Amount { get; set; }
        public string AuthCd { get; set; }
        public string OpertationNametype { get; set; }
        public string RefNbr { get; set; }
        public string TerminalId { get; set; }
        public DateTime EffDt { get; set; }
    }
}
