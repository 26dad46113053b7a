using System.Collections.Generic;
using System.Linq;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;

namespace EntServiceLayer.Standard.Service.Query
{
    public class IRPQueryService : IIRPQueryService
    {
        public AccountDto getAccountDto(int can)
        {
            return EntDb.Query("SELECT * FROM dbo.MCS_IRP_ACCOUNT WHERE ACCOUNT_NBR = @CAN", reader => new AccountDto
            {
                AccountNbr = EntDb.Int(reader, "ACCOUNT_NBR"),
                AcStatusInd = EntDb.Text(reader, "AC_STATUS_IND"),
                AcStatEffDt = EntDb.Date(reader, "AC_STAT_EFF_DT"),
                AccountLockPaymentPlanF = EntDb.Text(reader, "ACCOUNT_LOCK_PAYMENT_PLAN_F"),
                AccountLockLatePF = EntDb.Text(reader, "ACCOUNT_LOCK_LATE_P_F"),
                AuditLockF = EntDb.Text(reader, "AUDIT_LOCK_F"),
            }, "CAN", can).FirstOrDefault();
        }

        public List<FleetDto> getFleetDtosByAccount(int can)
        {
            return EntDb.Query("SELECT * FROM dbo.MCS_FLEET WHERE ACCOUNT_NBR = @CAN ORDER BY FLEET_NBR", reader => new FleetDto
            {
                FleetNbr = EntDb.Int(reader, "FLEET_NBR"),
                FltExpYear = EntDb.Int(reader, "FLT_EXP_YEAR"),
                FltExpMonth = EntDb.Int(reader, "FLT_EXP_MONTH"),
                FltStatus = EntDb.Text(reader, "FLT_STATUS"),
            }, "CAN", can);
        }
    }
}
