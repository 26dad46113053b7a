/*
 * Reads permit supplements together with their owner addresses and service fees. The by-invoice
 * lookup goes through ProgramAreaDao, while the other three methods run their own parameterised
 * SQL through SqlHelper and map by hand only the columns they select. Each lookup that expects a
 * single row takes the first row and returns null when none is found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EntDataLayer.Common;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class PermitSuppQueryService : IPermitSuppQueryService
    {
        private readonly ProgramAreaDao _dao;

        public PermitSuppQueryService(ProgramAreaDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// Returns the permit supplement of an invoice as ProgramAreaDao.getPermitSupplement gives
        /// it.
        /// </summary>
        public PermitSuppDto getPermitDto(int invoiceNo)
        {
            return _dao.getPermitSupplement(invoiceNo);
        }

        private const string SQL_SUPP =
            "SELECT SUP_NBR, PERMIT_YR FROM dbo.MCS_IRP_PERMIT_SUPP"
            + " WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND FLEET_EXP_CCYY = @FLEET_EXP_CCYY AND FLEET_NBR = @FLEET_NBR AND SUP_NBR = @SUP_NBR";
        private const string SQL_OWNER_ADDR =
            "SELECT ACCOUNT_NBR, FL_EXP_CCYY, ADDR_TYPE, ADDR_LINE1, ADDR_LINE2, CITY, ZIP, JUR, COUNTY, COUNTRY, ATTN_TO, VALID_ADDRESS_IND"
            + " FROM dbo.MCS_PMT_OWNER_ADDR WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND FL_EXP_CCYY = @FL_EXP_CCYY AND SUP_NBR = @SUP_NBR AND ADDR_TYPE = @ADDR_TYPE";
        private const string SQL_FEES =
            "SELECT SRVC_FEE_TYPE, WAIVE_F FROM dbo.MCS_PMT_SUP_FEE"
            + " WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND FLEET_EXP_CCYY = @FLEET_EXP_CCYY AND SUP_NBR = @SUP_NBR ORDER BY SRVC_FEE_TYPE";

        /// <summary>
        /// A supplement is found by account, fleet expiry year, fleet number and supplement number.
        /// Only SUP_NBR and PERMIT_YR are filled, and the rest of the DTO keeps its defaults.
        /// </summary>
        public PermitSuppDto getPermitSuppDto(int can, int fleetExpCcyy, int fleetNbr, int supNo)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                ["ACCOUNT_NBR"] = can, ["FLEET_EXP_CCYY"] = fleetExpCcyy, ["FLEET_NBR"] = fleetNbr, ["SUP_NBR"] = supNo,
            };
            return SqlHelper.Query(SQL_SUPP, parameters, r => new PermitSuppDto
            {
                SupNo = r.GetInt("SUP_NBR"),
                PermitYr = r.GetInt("PERMIT_YR"),
            }).FirstOrDefault();
        }

        public McsPmtOwnerAddrDto getMcsPmtOwnerAddrDto(int can, short fleetExpCcyy, short supNo, char addrType)
        {
            // The address is keyed by account, expiry year, supplement and address type, with no
            // fleet number. The char type is bound as a one-character string.
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                ["ACCOUNT_NBR"] = can, ["FL_EXP_CCYY"] = fleetExpCcyy, ["SUP_NBR"] = supNo, ["ADDR_TYPE"] = addrType.ToString(),
            };
            return SqlHelper.Query(SQL_OWNER_ADDR, parameters, r => new McsPmtOwnerAddrDto
            {
                Can = r.GetInt("ACCOUNT_NBR"),
                FlExpCcyy = (short)r.GetInt("FL_EXP_CCYY"),
                AddrType = r.GetString("ADDR_TYPE"),
                AddrLine1 = r.GetString("ADDR_LINE1"),
                AddrLine2 = r.GetString("ADDR_LINE2"),
                City = r.GetString("CITY"),
                Zip = r.GetString("ZIP"),
                Jur = r.GetString("JUR"),
                County = r.GetString("COUNTY"),
                Country = r.GetString("COUNTRY"),
                AttnTo = r.GetString("ATTN_TO"),
                ValidAddressInd = r.GetString("VALID_ADDRESS_IND"),
            }).FirstOrDefault();
        }

        /// <summary>
        /// Returns the fees of a supplement by account, fleet expiry year and supplement number,
        /// sorted by fee type; each fee carries only its type and waive flag.
        /// </summary>
        public List<McsPmtSupFeeDto> getMcsPmtSupFeeDtos(int can, int fleetExpCcyy, int supNo)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                ["ACCOUNT_NBR"] = can, ["FLEET_EXP_CCYY"] = fleetExpCcyy, ["SUP_NBR"] = supNo,
            };
            return SqlHelper.Query(SQL_FEES, parameters, r => new McsPmtSupFeeDto { SrvcFeeType = r.GetString("SRVC_FEE_TYPE"), WaiveF = r.GetString("WAIVE_F") });
        }
    }
}
