/*
 * Reads self-registration requests from MCS_SELF_REGISTRATION: by TIN and status, by status alone,
 * by request id, or the newest rejected request for a TIN. Every query starts from the same SELECT
 * * text and every row goes through ToRequest, so a column change touches only that mapper.
 */
using System.Collections.Generic;
using System.Linq;
using EntDataLayer.Common;
using EntServiceLayer.Standard.Service.IQuery;
using Npgsql;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class McsSelfRegistrationQueryService : IMcsSelfRegistrationQueryService
    {
        private const string SQL_REQUESTS = "SELECT * FROM dbo.MCS_SELF_REGISTRATION";

        public List<McsSelfRegistrationDto> getMcsSelfRegistrationDtoByTinAndStatus(int tin, string statusInd)
        {
            // The lists are ordered by SELF_REG_UID1 ascending, oldest request first.
            return SqlHelper.Query(SQL_REQUESTS + " WHERE TIN = @TIN AND STATUS_IND = @STATUS_IND ORDER BY SELF_REG_UID1",
                new Dictionary<string, object> { { "TIN", tin }, { "STATUS_IND", statusInd } }, ToRequest);
        }

        public List<McsSelfRegistrationDto> getMcsSelfRegistrationDtosByStatus(string statusInd)
        {
            return SqlHelper.Query(SQL_REQUESTS + " WHERE STATUS_IND = @STATUS_IND ORDER BY SELF_REG_UID1",
                new Dictionary<string, object> { { "STATUS_IND", statusInd } }, ToRequest);
        }

        public McsSelfRegistrationDto getMcsSelfRegistrationDto(int selfRegUid1)
        {
            // FirstOrDefault returns null when no request has that id.
            return SqlHelper.Query(SQL_REQUESTS + " WHERE SELF_REG_UID1 = @SELF_REG_UID1",
                new Dictionary<string, object> { { "SELF_REG_UID1", selfRegUid1 } }, ToRequest).FirstOrDefault();
        }

        public McsSelfRegistrationDto getMcsSelfRegistrationRejectedDtoByTin(int tin)
        {
            // Only rows with status 'R' are read. Sorting by id in descending order with LIMIT 1
            // keeps the newest rejected request, so rejected requests 7 and 12 give 12.
            return SqlHelper.Query(SQL_REQUESTS + " WHERE TIN = @TIN AND STATUS_IND = 'R' ORDER BY SELF_REG_UID1 DESC LIMIT 1",
                new Dictionary<string, object> { { "TIN", tin } }, ToRequest).FirstOrDefault();
        }

        /// <summary>
        /// Maps every column of a request row by name. COMB_LIABILITY becomes 0 when the value is
        /// null or is not a decimal.
        /// </summary>
        private static McsSelfRegistrationDto ToRequest(NpgsqlDataReader r)
        {
            return new McsSelfRegistrationDto
            {
                SelfRegUid1 = r.GetInt("SELF_REG_UID1"), Tin = r.GetInt("TIN"), UsdotNbr = r.GetInt("USDOT_NBR"), SrvcPrvdrId = r.GetInt("SRVC_PRVDR_ID"),
                SrvcPrvdrF = r.GetString("SRVC_PRVDR_F"), BussName = r.GetString("BUSS_NAME"), DbaName = r.GetString("DBA_NAME"),
                BussType = r.GetString("BUSS_TYPE"), RegType = r.GetString("REG_TYPE"), RequestType = r.GetString("REQUEST_TYPE"),
                CredLangPref = r.GetString("CRED_LANG_PREF"), ContactName = r.GetString("CONTACT_NAME"), EmailAddr = r.GetString("EMAIL_ADDR"),
                BusPhone = r.GetString("BUS_PHONE"), BusPhoneExt = r.GetString("BUS_PHONE_EXT"), CellPhone = r.GetString("CELL_PHONE"),
                BusFax = r.GetString("BUS_FAX"), CellPhoneCarrier = r.GetString("CELL_PHONE_CARRIER"), InsCompanyName = r.GetString("INS_COMPANY_NAME"),
                InsPolicyNbr = r.GetString("INS_POLICY_NBR"), InsExpDt = r.GetDate("INS_EXP_DT"), CombLiability = r["COMB_LIABILITY"] is decimal d ? d : 0,
                StatusInd = r.GetString("STATUS_IND"), CreateTs = r.GetDate("CREATE_TS"), CreateUserid = r.GetString("CREATE_USERID"),
                LastUpdTs = r.GetDate("LAST_UPD_TS"), LastUpdUserid = r.GetString("LAST_UPD_USERID"), WorkstationId = r.GetString("WORKSTATION_ID"),
                OfficeId = r.GetString("OFFICE_ID"),
            };
        }
    }
}
