/*
 * Looks up IRP permits, and the activity code of a permit type, with parameterised SQL through
 * SqlHelper, mapping each row by hand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EntDataLayer.Common;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class PermitQueryService : IPermitQueryService
    {
        // Dates read as timestamps: Npgsql gives a DATE column as DateOnly.
        private const string SQL_PERMIT =
            "SELECT ACCOUNT_NBR, PERMIT_NBR, PERMIT_TYPE, FLEET_NBR, FLEET_EXP_CCYY, SUP_NBR, INVOICE_NBR, DISABLED_VEH_ID,"
            + " CAST(EFF_DT AS TIMESTAMP) AS EFF_DT"
            + " FROM dbo.MCS_IRP_PERMIT WHERE PERMIT_NBR = @PERMIT_NBR AND PERMIT_TYPE = @PERMIT_TYPE AND PERMIT_YR = @PERMIT_YR"
            + " AND ACCOUNT_NBR = @ACCOUNT_NBR AND SUP_NBR = @SUP_NBR";
        private const string SQL_ACTIVITY_CODE = "SELECT ACTIVITY_CD FROM dbo.CD_IRP_PERMIT_TYPE WHERE PERMIT_TYPE = @PERMIT_TYPE";

        /// <summary>
        /// A permit must match on all five of number, type, year, account and supplement. The first
        /// match is returned, or null when there is none, and EffDt is null when the column is
        /// null.
        /// </summary>
        public PermitDto getPermitDto(string permitNbr, string permitType, int permitYr, int can, int supNo)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                ["PERMIT_NBR"] = permitNbr, ["PERMIT_TYPE"] = permitType, ["PERMIT_YR"] = permitYr, ["ACCOUNT_NBR"] = can, ["SUP_NBR"] = supNo,
            };
            return SqlHelper.Query(SQL_PERMIT, parameters, r => new PermitDto
            {
                Can = r.GetInt("ACCOUNT_NBR"),
                PermitNbr = r.GetString("PERMIT_NBR"),
                PermitType = r.GetString("PERMIT_TYPE"),
                FleetNbr = r.GetInt("FLEET_NBR"),
                FleetExpCcyy = r.GetInt("FLEET_EXP_CCYY"),
                SupNo = r.GetInt("SUP_NBR"),
                InvoiceNbr = r.GetInt("INVOICE_NBR"),
                DisabledVehID = r.GetInt("DISABLED_VEH_ID"),
                EffDt = r["EFF_DT"] as DateTime?,
            }).FirstOrDefault();
        }

        public string getPermitActivityCode(string permitType, string irpFunction)
        {
            // The code is read from CD_IRP_PERMIT_TYPE by permit type. A missing row or a null
            // code gives an empty string, so the result is never null.
            return SqlHelper.Query(SQL_ACTIVITY_CODE, new Dictionary<string, object> { ["PERMIT_TYPE"] = permitType }, r => r.GetString("ACTIVITY_CD")).FirstOrDefault() ?? string.Empty;
        }
    }
}
