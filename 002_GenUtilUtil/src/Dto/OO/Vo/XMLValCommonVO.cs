using System.Collections.Generic;

namespace GenUtil.Dto.OO.Vo
{
    /// <summary>
    /// What a rule does when it holds: the transaction it applies to, its actions (HS hard stop,
    /// OV overridable, WR warning, HO forward to head office, IS forward to the issuer, SL super-load
    /// automatic issuance) and its message (in the user's language; and in English and French).
    /// </summary>
    public class XMLValCommonVO
    {
        public string TransType { get; set; }
        public List<string> ActionList { get; set; }
        public string Message { get; set; }
        public string EnMessage { get; set; }
        public string FrMessage { get; set; }
    }
}
