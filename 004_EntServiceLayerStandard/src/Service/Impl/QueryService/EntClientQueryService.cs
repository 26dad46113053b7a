/*
 * Reads enterprise clients and validates client search and detail input. The current row of a CAN
 * is the one with the highest UID1, both in dbo.MCS_CLIENT and in dbo.MCS_BUS_CLIENT, and most
 * queries are built on that rule. Two data helpers are used: EntDb, with name/value pairs and
 * DbDataReader mappers, and SqlHelper, with a dictionary of parameters and NpgsqlDataReader
 * mappers. In the search filters a zero number or an empty string switches that filter off, so
 * callers pass "" rather than null. The validators run before saves or searches and may call the
 * queries themselves.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using EntDataLayer.Common;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using Npgsql;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.FTAX;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class EntClientQueryService : IEntClientQueryService
    {
        /// <summary>
        /// Used only by getEntClientName.
        /// </summary>
        private readonly ProgramAreaDao _dao;

        public EntClientQueryService(ProgramAreaDao dao)
        {
            _dao = dao;
        }

        public string getEntClientName(int can)
        {
            return _dao.getClientName(can);
        }

        // The current row of each CAN (its newest UID1).
        private const string SQL_CLIENTS =
            "SELECT C.CAN, C.TIN, C.USDOT_NBR, C.CLIENT_TYPE, C.CLIENT_STATUS, C.REG_TYPE, C.CARRIER_TYPE, C.CRED_LANG_PREF"
            + " FROM dbo.MCS_CLIENT C WHERE C.UID1 = (SELECT MAX(L.UID1) FROM dbo.MCS_CLIENT L WHERE L.CAN = C.CAN)";

        /// <summary>
        /// Takes the single newest business row of one CAN; with no such row the query returns
        /// nothing.
        /// </summary>
        private const string SQL_BUS_CLIENT =
            "SELECT B.BUS_NAME, B.DBA_NAME, B.FIRST_NAME, B.MIDDLE_NAME, B.LAST_NAME, B.NAME_SUFFIX, B.CONTACT_NAME, B.EMAIL_ID,"
            + " B.BUS_PHONE, B.BUS_PHONE_EXT, B.CELL_NO, B.BUS_FAX"
            + " FROM dbo.MCS_BUS_CLIENT B WHERE B.CAN = @CAN ORDER BY B.UID1 DESC LIMIT 1";

        /// <summary>
        /// Returns every address row of the CAN, with no date filter, so expired addresses are
        /// included.
        /// </summary>
        private const string SQL_ADDRESSES =
            "SELECT ADDR_TYPE, ADDR_LINE1, ADDR_LINE2, CITY, JUR, ZIP, COUNTY, COUNTY_CD, COUNTRY, ATTN_TO, VALID_ADDRESS_IND, ADD_EFF_DT, ADD_EXP_DT"
            + " FROM dbo.MCS_CLIENT_ADDR WHERE CAN = @CAN ORDER BY ADDR_TYPE DESC";

        // The newest client and business rows of the CAN changed before @BEFORE.
        private const string SQL_CLIENT_HISTORY =
            "SELECT c.CAN, c.TIN, c.USDOT_NBR, b.BUS_NAME, b.DBA_NAME, b.FIRST_NAME, b.MIDDLE_NAME, b.LAST_NAME, b.NAME_SUFFIX, b.EMAIL_ID"
            + " FROM dbo.MCS_CLIENT c LEFT JOIN LATERAL (SELECT * FROM dbo.MCS_BUS_CLIENT b WHERE b.CAN = c.CAN ORDER BY b.UID1 DESC LIMIT 1) b ON TRUE"
            + " WHERE c.CAN = @CAN AND c.LAST_UPD_TS < @BEFORE ORDER BY c.UID1 DESC LIMIT 1";
        // The current row of a CAN is its newest UID1, in MCS_CLIENT and in MCS_BUS_CLIENT.
        private const string SQL_CLIENT_ROWS =
            "SELECT C.*, B.BUS_NAME, B.DBA_NAME, B.BUS_SHORT_NAME, B.DBA_SHORT_NAME, B.FIRST_NAME, B.MIDDLE_NAME, B.LAST_NAME, B.NAME_SUFFIX,"
            + " B.IRP_JUR, B.IFTA_JUR, B.MOBILE_IND, B.AP_VENDOR_ID, B.AP_VENDOR_ADDR, B.BUS_PHONE, B.BUS_PHONE_EXT, B.CELL_NO, B.BUS_FAX,"
            + " B.CONTACT_NAME, B.CELL_PHONE_CARRIER, B.EMAIL_ID, B.EFILER, B.DOCS_COLLECTED"
            + " FROM dbo.MCS_CLIENT C LEFT JOIN dbo.MCS_BUS_CLIENT B ON B.CAN = C.CAN AND B.UID1 = (SELECT MAX(UID1) FROM dbo.MCS_BUS_CLIENT WHERE CAN = C.CAN)"
            + " WHERE C.UID1 = (SELECT MAX(UID1) FROM dbo.MCS_CLIENT WHERE CAN = C.CAN)";

        private const string SQL_BY_FIELDS = SQL_CLIENT_ROWS
            + " AND (@CAN = 0 OR C.CAN = @CAN) AND (@TIN = 0 OR C.TIN = @TIN) AND (@USDOT = 0 OR C.USDOT_NBR = @USDOT)"
            + " AND (@NSC = '' OR C.NSC_NO = @NSC) AND (@DBA = '' OR UPPER(B.DBA_NAME) LIKE UPPER(@DBA) || '%')"
            + " AND (@NAME = '' OR UPPER(B.BUS_NAME) LIKE UPPER(@NAME) || '%') ORDER BY C.CAN";

        /// <summary>
        /// Bad cheques are returned oldest first by CHECK_DATE.
        /// </summary>
        private const string SQL_NSF_CHECKS = "SELECT * FROM dbo.MCS_NSF_CHECK WHERE CAN = @CAN ORDER BY CHECK_DATE";

        // The inquiry grid: the filters given; the sort column is one of SORT_COLUMNS.
        private const string SQL_GRID =
            "SELECT C.CAN, C.PARENT_RIN, C.TIN, C.NSC_NO AS NSC, B.BUS_NAME, C.CLIENT_APP_TYPE, C.CLIENT_TYPE, C.CLIENT_STATUS, COUNT(*) OVER () AS RECORDS"
            + " FROM dbo.MCS_CLIENT C JOIN dbo.MCS_BUS_CLIENT B ON B.CAN = C.CAN AND B.UID1 = (SELECT MAX(UID1) FROM dbo.MCS_BUS_CLIENT WHERE CAN = C.CAN)"
            + " WHERE C.UID1 = (SELECT MAX(UID1) FROM dbo.MCS_CLIENT WHERE CAN = C.CAN)"
            + " AND (@CAN = 0 OR C.CAN = @CAN) AND (@TIN = 0 OR C.TIN = @TIN) AND (@USDOT = 0 OR C.USDOT_NBR = @USDOT) AND (@PARENT_RIN = 0 OR C.PARENT_RIN = @PARENT_RIN)"
            + " AND (@NSC = '' OR C.NSC_NO = @NSC) AND (@NAME = '' OR UPPER(B.BUS_NAME) LIKE UPPER(@NAME) || '%')"
            + " AND (@DBA = '' OR UPPER(B.DBA_NAME) LIKE UPPER(@DBA) || '%') AND (@LAST_NAME = '' OR UPPER(B.LAST_NAME) LIKE UPPER(@LAST_NAME) || '%')"
            + " AND (@CLIENT_TYPE = '' OR C.CLIENT_TYPE = @CLIENT_TYPE)";

        /// <summary>
        /// The sort column is joined into the SQL text, so only these names reach it; any other
        /// value falls back to CAN.
        /// </summary>
        private static readonly string[] SORT_COLUMNS = { "CAN", "PARENT_RIN", "TIN", "NSC", "BUS_NAME", "CLIENT_APP_TYPE", "CLIENT_STATUS" };
        /// <summary>The current client with all its data, its current business, addresses and bad cheques.</summary>
        public EntClientDto getEntDetalsByCAN(int can)
        {
            // Null when the CAN has no client row, and then no addresses or cheques are read.
            EntClientDto client = EntDb.Query(SQL_CLIENT_ROWS + " AND C.CAN = @CAN", ToClientRow, "CAN", can).FirstOrDefault();
            if (client != null)
            {
                client.address = EntDb.Query(SQL_ADDRESSES, ToAddress, "CAN", can);
                // accNo is taken from the argument, not from a column.
                client.NsfCheck = EntDb.Query(SQL_NSF_CHECKS, reader => new EntNsfCheckDto
                {
                    accNo = can,
                    CheckNo = EntDb.Text(reader, "CHECK_NO"),
                    CheckAmt = EntDb.Amount(reader, "CHECK_AMT"),
                    CheckDate = EntDb.Date(reader, "CHECK_DATE"),
                }, "CAN", can);
            }
            return client;
        }

        public BusinessClientDto getBusinessClientDtoByCan(int can)
        {
            // Null when the CAN has no business row.
            return SqlHelper.Query(SQL_BUS_CLIENT, new Dictionary<string, object> { { "CAN", can } }, r => new BusinessClientDto
            {
                BussName = r.GetString("BUS_NAME"), dbaName = r.GetString("DBA_NAME"), FirstName = r.GetString("FIRST_NAME"),
                MiddleName = r.GetString("MIDDLE_NAME"), LastName = r.GetString("LAST_NAME"), NameSuffix = r.GetString("NAME_SUFFIX"),
                contactName = r.GetString("CONTACT_NAME"), emailId = r.GetString("EMAIL_ID"), busPhone = r.GetString("BUS_PHONE"),
                busPhoneExt = r.GetString("BUS_PHONE_EXT"), cellNo = r.GetString("CELL_NO"), busFax = r.GetString("BUS_FAX"),
            }).FirstOrDefault();
        }

        public List<EntClientDto> searchTinEntClientDtoWithAllStatus(int tin)
        {
            // Unlike the search methods, this takes clients of every status; only the SQL_CLIENTS
            // columns are filled.
            return SqlHelper.Query(SQL_CLIENTS + " AND C.TIN = @TIN ORDER BY C.CAN", new Dictionary<string, object> { { "TIN", tin } }, ToClient);
        }

        public List<EntClientDto> entClientDtosbyClientType(string clientType)
        {
            // Only active clients ('A') of the given type are returned.
            List<EntClientDto> clients = SqlHelper.Query(SQL_CLIENTS + " AND C.CLIENT_TYPE = @CLIENT_TYPE AND C.CLIENT_STATUS = 'A' ORDER BY C.CAN",
                new Dictionary<string, object> { { "CLIENT_TYPE", clientType } }, ToClient);
            // Runs the business query once per client, so a list of n clients costs n + 1 queries;
            // bussClient is null where a client has no business row.
            clients.ForEach(c => c.bussClient = getBusinessClientDtoByCan(c.can));
            return clients;
        }

        public EntClientDto getEntClientDto(int can)
        {
            return getEntDetalsByCAN(can);
        }

        public IfClientDto getCANAccountIFTA(int can)
        {
            // Null when the CAN has no IFTA row; with several rows the first returned, in no set
            // order, is used.
            return EntDb.Query("SELECT * FROM dbo.IF_CLIENT WHERE CAN = @CAN", reader => new IfClientDto
            {
                AcStatusInd = EntDb.Text(reader, "AC_STATUS_IND"),
                AcStatEffDt = EntDb.Date(reader, "AC_STAT_EFF_DT"),
                PrvIfJurSus = EntDb.Text(reader, "PRV_IF_JUR_SUS"),
            }, "CAN", can).FirstOrDefault();
        }

        public FtClientDto getCANAccountFTAX(int can)
        {
            // Null when the CAN has no FTAX row; with several rows the first returned, in no set
            // order, is used.
            return EntDb.Query("SELECT * FROM dbo.FT_CLIENT WHERE CAN = @CAN", reader => new FtClientDto
            {
                AcStatusInd = EntDb.Text(reader, "AC_STATUS_IND"),
                AcStatEffDt = EntDb.Date(reader, "AC_STAT_EFF_DT"),
            }, "CAN", can).FirstOrDefault();
        }

        public List<EntClientDto> getClientsDetByMultiFields(int can, int tin, int usdot, string nsc, string dbaName, string legalName)
        {
            // Null strings become "" because the SQL switches a text filter off only on '';
            // passing 0 for can, tin or usdot leaves that field unfiltered.
            return EntDb.Query(SQL_BY_FIELDS, ToClientRow, "CAN", can, "TIN", tin, "USDOT", usdot, "NSC", nsc ?? "", "DBA", dbaName ?? "", "NAME", legalName ?? "");
        }

        public List<EntClientDto> searchTinEntClientDto(int tin)
        {
            // A TIN of zero would switch the filter off and return every client, so zero and
            // negative TINs return an empty list without a query.
            return tin <= 0 ? new List<EntClientDto>() : getClientsDetByMultiFields(0, tin, 0, "", "", "");
        }

        public EntClientDto getEntClientDtoFromParentRIN(int parentRin)
        {
            // Same guard as the TIN search; if more than one current client has this parent RIN,
            // no ORDER BY decides which is returned.
            return parentRin <= 0 ? null : EntDb.Query(SQL_CLIENT_ROWS + " AND C.PARENT_RIN = @PARENT_RIN", ToClientRow, "PARENT_RIN", parentRin).FirstOrDefault();
        }

        /// <summary>
        /// A search needs a TIN, a USDOT number, a legal name, a parent RIN or an NSC number
        /// (ENTCLT105); TIN and USDOT are at most nine digits (GEN1225).
        /// </summary>
        public AppErrors ValidateCustomerSearchPage(EntClientDto client, SessionContext context)
        {
            AppErrors errors = new AppErrors();
            // CAN and DBA name do not count as search criteria here; a negative TIN counts as
            // given and is then caught by the range check.
            if (client.tin == 0 && client.usdotNo == 0 && client.ParentRin == 0 && StringUtil.isBlank(client.bussClient.BussName) && StringUtil.isBlank(client.NscNo))
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT105"));
            // Zero passes, as it means not entered; 1000000000 or any negative value adds GEN1225.
            if (client.tin < 0 || client.tin > 999999999)
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1225, new[] { "TIN", "1", "999999999" }));
            if (client.usdotNo < 0 || client.usdotNo > 999999999)
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1225, new[] { "USDOT No.", "1", "999999999" }));
            // The TIN is stored in the session even when errors were found.
            context.Tin = client.tin;
            return errors;
        }

        /// <summary>
        /// A client needs a legal name and a complete physical address (ENTCLT101); a new client's
        /// TIN may not be another client's unless duplicates are allowed (ENTCLT174).
        /// </summary>
        public AppErrors ValidateCustomerDetails(SessionContext context, EntClientDto client, ref bool validate, bool isException, bool isSelfRegistration)
        {
            AppErrors errors = new AppErrors();
            if (StringUtil.isBlank(client.bussClient?.BussName))
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new[] { "Legal Name" }));
            // Only the first Physical address is checked, so client.address must hold the
            // addresses loaded or entered.
            EntClientAddressDto physical = client.address.FirstOrDefault(a => a.addrType == Constants.EntAddressTypes.Physical);
            if (physical == null || StringUtil.isBlank(physical.addrlineOne) || StringUtil.isBlank(physical.city) || StringUtil.isBlank(physical.juris) || StringUtil.isBlank(physical.zip))
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new[] { "Physical Address" }));
            // Only new clients (CAN 0) are checked for a duplicate TIN; searchTinEntClientDto
            // returns nothing for a TIN of zero or less, so a missing TIN is never a duplicate.
            // The TIN is padded to nine digits, so 12345 shows as 000012345.
            if (client.can == 0 && !Constants.IsAllowDuplicate_USDOT_TIN && searchTinEntClientDto(client.tin).Count > 0)
                errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.ENTCLT174), "TIN", client.tin.ToString("000000000")));
            // The ref flag is true only when no rule failed.
            validate = errors.size() == 0;
            return errors;
        }

        /// <summary>
        /// Fills one page of the client inquiry grid. The inner join to the business row drops
        /// clients without one. The history argument takes no part in the query.
        /// </summary>
        public DataSet getDsClientDtoFor(int can, int tin, int usdot, int parentRin, string nsc, string legalName, string clientType, int page, string sortColumn, SortDirection sortDirection, int blockSize, out int records, string dbaName, string lastName, bool history)
        {
            string order = SORT_COLUMNS.Contains(sortColumn) ? sortColumn : "CAN";
            string sql = SQL_GRID + " ORDER BY " + order + (sortDirection == SortDirection.DESC ? " DESC" : "") + " LIMIT @LIMIT OFFSET @OFFSET";
            // The offset counts whole pages: page 3 with blockSize 20 skips 40 rows, and page 0 or
            // 1 skips none.
            DataSet result = EntDb.QueryDataSet(sql, "CAN", can, "TIN", tin, "USDOT", usdot, "PARENT_RIN", parentRin, "NSC", nsc ?? "", "NAME", legalName ?? "",
                "DBA", dbaName ?? "", "LAST_NAME", lastName ?? "", "CLIENT_TYPE", clientType ?? "", "LIMIT", blockSize, "OFFSET", Math.Max(page - 1, 0) * blockSize);
            DataTable table = result.Tables[0];
            // RECORDS is the window count of all matching rows before LIMIT and is the same on
            // every row, so the first row is enough; an empty page, including one past the last
            // match, gives 0.
            records = table.Rows.Count == 0 ? 0 : Convert.ToInt32(table.Rows[0]["RECORDS"]);
            return result;
        }

        /// <summary>
        /// Maps the column set of SQL_CLIENT_ROWS, including the current business row, and is used
        /// only with queries built on it.
        /// </summary>
        private static EntClientDto ToClientRow(DbDataReader reader)
        {
            return new EntClientDto
            {
                can = EntDb.Int(reader, "CAN"),
                tin = EntDb.Int(reader, "TIN"),
                usdotNo = EntDb.Int(reader, "USDOT_NBR"),
                ParentRin = EntDb.Int(reader, "PARENT_RIN"),
                OwnerRin = EntDb.Int(reader, "OWNER_RIN"),
                clientType = EntDb.Text(reader, "CLIENT_TYPE"),
                clientStatus = EntDb.Text(reader, "CLIENT_STATUS"),
                clientAppType = EntDb.Text(reader, "CLIENT_APP_TYPE"),
                regType = EntDb.Text(reader, "REG_TYPE"),
                carrierType = EntDb.Text(reader, "CARRIER_TYPE"),
                tinType = EntDb.Text(reader, "TIN_TYPE"),
                CredLangPref = EntDb.Text(reader, "CRED_LANG_PREF"),
                NscNo = EntDb.Text(reader, "NSC_NO"),
                NscExempCode = EntDb.Text(reader, "NSC_EXEMP_CODE"),
                RinCoveInd = EntDb.Text(reader, "RIN_COVE_IND"),
                UsdotTypeF = EntDb.Text(reader, "USDOT_TYPE_F"),
                ContactSupervisorF = EntDb.Text(reader, "CONTACT_SUPERVISOR_F"),
                ContactTitle = EntDb.Text(reader, "CONTACT_TITLE"),
                BankRPTCY_F = EntDb.Text(reader, "BANK_RPTCY_F"),
                BankRPCT_StartDate = EntDb.Date(reader, "BANK_RPTCY_START_DT"),
                BankEndDate = EntDb.Date(reader, "BANK_RPTCY_END_DT"),
                BadCheckLastDate = EntDb.Date(reader, "BAD_CHECK_LAST_DT"),
                CashOnly_F = EntDb.Text(reader, "CASH_ONLY_F"),
                PrePaidF = EntDb.Text(reader, "PRE_PAID_F"),
                ESCROW_ALLOWED_F = EntDb.Text(reader, "ESCROW_ALLOWED_F"),
                NSFFlag = EntDb.Text(reader, "NSF_F"),
                BondF = EntDb.Text(reader, "BOND_F"),
                Bond_Nbr = EntDb.Text(reader, "BOND_NBR"),
                Bond_M = EntDb.Amount(reader, "BOND_M"),
                BondExp_Dt = EntDb.Date(reader, "BOND_EXP_DT"),
                MinEscrowBalM = EntDb.Amount(reader, "MIN_ESCROW_BAL_M"),
                irpLegacyNbr = EntDb.Text(reader, "IRP_LEGACY_NBR"),
                OfficeId = EntDb.Text(reader, "OFFICE_ID"),
                lastUpdUserId = EntDb.Text(reader, "LAST_UPD_USERID"),
                lastUpdTs = EntDb.Date(reader, "LAST_UPD_TS"),
                bussClient = new BusinessClientDto
                {
                    BussName = EntDb.Text(reader, "BUS_NAME"),
                    dbaName = EntDb.Text(reader, "DBA_NAME"),
                    busShortName = EntDb.Text(reader, "BUS_SHORT_NAME"),
                    DbaShortName = EntDb.Text(reader, "DBA_SHORT_NAME"),
                    FirstName = EntDb.Text(reader, "FIRST_NAME"),
                    MiddleName = EntDb.Text(reader, "MIDDLE_NAME"),
                    LastName = EntDb.Text(reader, "LAST_NAME"),
                    NameSuffix = EntDb.Text(reader, "NAME_SUFFIX"),
                    IrpJur = EntDb.Text(reader, "IRP_JUR"),
                    IftaJur = EntDb.Text(reader, "IFTA_JUR"),
                    MobileIND = EntDb.Text(reader, "MOBILE_IND"),
                    ApVendorId = EntDb.Text(reader, "AP_VENDOR_ID"),
                    ApVendorAddr = EntDb.Int(reader, "AP_VENDOR_ADDR"),
                    busPhone = EntDb.Text(reader, "BUS_PHONE"),
                    busPhoneExt = EntDb.Text(reader, "BUS_PHONE_EXT"),
                    cellNo = EntDb.Text(reader, "CELL_NO"),
                    busFax = EntDb.Text(reader, "BUS_FAX"),
                    contactName = EntDb.Text(reader, "CONTACT_NAME"),
                    CellPhoneCarrier = EntDb.Text(reader, "CELL_PHONE_CARRIER"),
                    emailId = EntDb.Text(reader, "EMAIL_ID"),
                    Efiler = EntDb.Text(reader, "EFILER"),
                    DocsCollected = EntDb.Text(reader, "DOCS_COLLECTED"),
                },
            };
        }

        /// <summary>
        /// Address line, city, jurisdiction, zip and country become "" when null; county,
        /// attention, validity and dates keep null.
        /// </summary>
        private static EntClientAddressDto ToAddress(DbDataReader reader)
        {
            return new EntClientAddressDto
            {
                addrType = EntDb.Text(reader, "ADDR_TYPE"),
                addrlineOne = EntDb.Text(reader, "ADDR_LINE1") ?? "",
                addrlineTwo = EntDb.Text(reader, "ADDR_LINE2") ?? "",
                city = EntDb.Text(reader, "CITY") ?? "",
                juris = EntDb.Text(reader, "JUR") ?? "",
                zip = EntDb.Text(reader, "ZIP") ?? "",
                country = EntDb.Text(reader, "COUNTRY") ?? "",
                county = EntDb.Text(reader, "COUNTY"),
                countyCd = EntDb.Text(reader, "COUNTY_CD"),
                AttnTo = EntDb.Text(reader, "ATTN_TO"),
                ValidAddressInd = EntDb.Text(reader, "VALID_ADDRESS_IND"),
                addEffDate = EntDb.Date(reader, "ADD_EFF_DT"),
                addExpDate = EntDb.Date(reader, "ADD_EXP_DT"),
            };
        }

        public EntClientDto searchEntClientUsingHistory(int can, string effectiveDate)
        {
            DateTime before = StringUtil.ConvertToDateTime(effectiveDate).AddDays(1);
            return SqlHelper.Query(SQL_CLIENT_HISTORY, new Dictionary<string, object> { ["CAN"] = can, ["BEFORE"] = before }, reader => new EntClientDto
            {
                can = reader.GetInt("CAN"),
                tin = reader.GetInt("TIN"),
                usdotNo = reader.GetInt("USDOT_NBR"),
                bussClient = new BusinessClientDto
                {
                    BussName = reader.GetString("BUS_NAME"), dbaName = reader.GetString("DBA_NAME"), FirstName = reader.GetString("FIRST_NAME"),
                    MiddleName = reader.GetString("MIDDLE_NAME"), LastName = reader.GetString("LAST_NAME"), NameSuffix = reader.GetString("NAME_SUFFIX"),
                    emailId = reader.GetString("EMAIL_ID"),
                },
            }).FirstOrDefault();
        }

        /// <summary>
        /// Maps only the eight columns of SQL_CLIENTS; the business client is not read.
        /// </summary>
        private static EntClientDto ToClient(NpgsqlDataReader r)
        {
            return new EntClientDto
            {
                can = r.GetInt("CAN"), tin = r.GetInt("TIN"), usdotNo = r.GetInt("USDOT_NBR"), clientType = r.GetString("CLIENT_TYPE"), clientStatus = r.GetString("CLIENT_STATUS"),
                regType = r.GetString("REG_TYPE"), carrierType = r.GetString("CARRIER_TYPE"), CredLangPref = r.GetString("CRED_LANG_PREF"),
            };
        }
    }
}
