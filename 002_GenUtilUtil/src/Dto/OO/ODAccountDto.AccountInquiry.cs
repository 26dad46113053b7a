using System;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// What the account inquiry shows of an account version: status (code table OACCSTS), credential
    /// language (LANGPREF), e-mail notification, NSF (certified cheques only) and its last bad cheque
    /// (DateTime.MinValue: none), prepaid threshold, office and last update.
    /// </summary>
    public partial class ODAccountDto
    {
        public decimal PrepaidThreshold { get; set; }
        public string AcStatusInd { get; set; }
        public string CredLangPref { get; set; }
        public string EmailInd { get; set; }
        public string NsfF { get; set; }
        public DateTime BadCheckLastDt { get; set; }
        public string LastUpdUserId { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string OfficeId { get; set; }
    }
}
