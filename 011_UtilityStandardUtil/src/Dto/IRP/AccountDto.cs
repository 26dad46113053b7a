using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>An IRP account (dbo.MCS_IRP_ACCOUNT) with its status and locks.</summary>
    public class AccountDto
    {
        public int AccountNbr { get; set; }
        public string AcStatusInd { get; set; }
        public DateTime AcStatEffDt { get; set; }
        public string AccountLockPaymentPlanF { get; set; }
        public string AccountLockLatePF { get; set; }
        public string AuditLockF { get; set; }
    }
}
