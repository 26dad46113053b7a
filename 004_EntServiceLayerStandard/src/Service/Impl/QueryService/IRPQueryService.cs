using System.Collections.Generic;
using System.Linq;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>IRP supplements, fleets and vehicles.</summary>
    public class IRPQueryService : DaoBase, IIRPQueryService
    {
        public List<SupplementDto> getSupplementByInvoiceNbrs(List<int> invoiceNbrs)
        {
            return Query<SupplementDto>("SELECT * FROM dbo.MCS_SUPPLEMENT WHERE INVOICE_NBR = ANY(@invoiceNbrs) ORDER BY INVOICE_NBR", "invoiceNbrs", (invoiceNbrs ?? new List<int>()).ToArray());
        }

        public List<VehicleSupplementDto> fetchVehicleSuppDetails(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short suppNbr)
        {
            return Query<VehicleSupplementDto>("SELECT * FROM dbo.MCS_VEH_SUPPLEMENT WHERE ACCOUNT_NO = @accountNbr AND FLEET_NO = @fltNbr AND FLT_EXP_YR = @fltExpCcYy " +
                "AND FLT_EXP_M = @fltExpMm AND SUPP_NBR = @suppNbr", "accountNbr", accountNbr, "fltNbr", fltNbr, "fltExpCcYy", fltExpCcYy, "fltExpMm", fltExpMm, "suppNbr", suppNbr);
        }

        public FleetVehicleDto getFleetVehicleDto(int accountNo, short fleetNo, short fltExpYr, short fltExpM, int vehId)
        {
            return QueryOne<FleetVehicleDto>("SELECT * FROM dbo.MCS_FLEET_VEHICLE WHERE ACCOUNT_NBR = @accountNo AND FLEET_NBR = @fleetNo AND FLT_EXP_YR = @fltExpYr " +
                "AND FLT_EXP_M = @fltExpM AND VEH_ID = @vehId", "accountNo", accountNo, "fleetNo", fleetNo, "fltExpYr", fltExpYr, "fltExpM", fltExpM, "vehId", vehId);
        }

        public RegistrantDto fetchRegistrantDetails(int regId)
        {
            return QueryOne<RegistrantDto>("SELECT * FROM dbo.MCS_REGISTRANT WHERE REG_ID = @regId", "regId", regId);
        }

        public FleetDto getFleet(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm)
        {
            return QueryOne<FleetDto>("SELECT * FROM dbo.MCS_FLEET WHERE ACCOUNT_NBR = @accountNo AND FLEET_NBR = @fleetNo AND FLT_EXP_YEAR = @fltExpCcYy AND FLT_EXP_MONTH = @fltExpMm",
                "accountNo", accountNo, "fleetNo", fleetNo, "fltExpCcYy", fltExpCcYy, "fltExpMm", fltExpMm);
        }

        public List<FleetDto> getFleetDtosByAccount(int accountNo)
        {
            return Query<FleetDto>("SELECT * FROM dbo.MCS_FLEET WHERE ACCOUNT_NBR = @accountNo ORDER BY FLEET_NBR", "accountNo", accountNo);
        }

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
    }
}
