/*
 * Reads, numbers, inserts and updates supplement rows for the permit details page.
 * SUPPLEMENT_DETAIL_COLUMNS is the select list shared by the key lookup, the permit-number lookup
 * and the VCE lookup, and rsToDetailDto maps its row by building on rsToDto and
 * readBillingColumns. getNextSeqNbr and getNextApplicationNbr compute a sequence number and an
 * application number, which the DTO must hold before insertSupplement, since the insert takes them
 * from it. Insert and update bind the same parameter array from detailParameters, and the six key
 * columns identify a row throughout.
 */
using System;
using System.Data.Common;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// The supplement with what the permit details page keeps on it, and its payment.
    /// </summary>
    public partial class ODSupplementDaoSql
    {
        /// <summary>
        /// QUEUE_ID and TOW_TRUCK_CERTIFICATE_PATH are coalesced to 0 and '' so rsToDetailDto can
        /// read them without a DBNull check. BILLING_COLUMNS comes last, after the trailing comma.
        /// </summary>
        private const string SUPPLEMENT_DETAIL_COLUMNS =
            "SELECT SUP.ACCOUNT_NBR, SUP.PERMIT_CD, SUP.PERMIT_CCYY, SUP.PERMIT_MM, SUP.SEQ_NBR, SUP.SUP_NBR,"
            + " SUP.APPLICATION_NBR, SUP.PERMIT_NBR, SUP.SUP_TYPE_IND, SUP.SUP_STAT_IND, SUP.SRVC_PROVIDER_CAN,"
            + " SUP.CREATE_USERID, SUP.CREATE_TS, SUP.PERMIT_DEF_SEQ_NBR, SUP.GEN_SVC_PERMIT_NAME, SUP.FLEET_PERMIT_F,"
            + " SUP.REFS_AN_PERMIT_NBR, SUP.PERMIT_CNT, SUP.TARIFF_F, SUP.REPORT_F, SUP.NBR_OF_LOADS, SUP.FARM_PLATE_NBR,"
            + " SUP.PREV_NBR_PERMIT_PURCHASED, SUP.NBR_ACTIVE_PERMITS_PREV_YR, SUP.SESSION_NBR, SUP.LD_UID,"
            + " SUP.FINANCIAL_TRANS, SUP.PAYMENT_D, SUP.INVOICE_NBR, COALESCE(SUP.TOW_TRUCK_CERTIFICATE_PATH, '') AS TOW_TRUCK_CERTIFICATE_PATH,"
            + " COALESCE(SUP.QUEUE_ID, 0) AS QUEUE_ID, SUP.ROUTE_UID, " + BILLING_COLUMNS
            + " FROM coo.MCS_PERMIT_ODOW_SUP SUP";
        /// <summary>
        /// Matches one supplement by its full key, and getSupplement returns null when none
        /// matches.
        /// </summary>
        private const string SQL_GET_SUPPLEMENT = SUPPLEMENT_DETAIL_COLUMNS
            + " WHERE SUP.ACCOUNT_NBR = @ACCOUNT_NBR AND SUP.PERMIT_CD = @PERMIT_CD AND SUP.PERMIT_CCYY = @PERMIT_CCYY"
            + " AND SUP.SEQ_NBR = @SEQ_NBR AND SUP.SUP_NBR = @SUP_NBR AND SUP.PERMIT_MM = @PERMIT_MM";
        /// <summary>The latest supplement of the permit number.</summary>
        private const string SQL_GET_SUPPLEMENT_BY_PERMIT_NBR = SUPPLEMENT_DETAIL_COLUMNS
            + " WHERE SUP.PERMIT_NBR = @PERMIT_NBR ORDER BY SUP.CREATE_TS DESC, SUP.SUP_NBR DESC LIMIT 1";
        /// <summary>
        /// Counts within the account, code, year and month. Existing sequences 1, 2 and 5 give 6,
        /// and none at all gives 1 through the COALESCE.
        /// </summary>
        private const string SQL_GET_NEXT_SEQ_NBR =
            "SELECT COALESCE(MAX(SEQ_NBR), 0) + 1 FROM coo.MCS_PERMIT_ODOW_SUP"
            + " WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD AND PERMIT_CCYY = @PERMIT_CCYY AND PERMIT_MM = @PERMIT_MM";
        /// <summary>
        /// Draws from a PostgreSQL sequence, so each call uses up a value whether or not a row is
        /// inserted. Convert.ToInt32 throws OverflowException once the value passes the int range.
        /// </summary>
        private const string SQL_GET_NEXT_APPLICATION_NBR = "SELECT nextval('coo.APPLICATION_NBR_SEQ')";
        /// <summary>
        /// Writes the detail columns only. The billing, payment, queue, certificate path and route
        /// columns are not in the column list and are not set here.
        /// </summary>
        private const string SQL_INSERT_SUPPLEMENT =
            "INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, APPLICATION_NBR,"
            + " PERMIT_NBR, SUP_TYPE_IND, SUP_STAT_IND, SRVC_PROVIDER_CAN, CREATE_USERID, PERMIT_DEF_SEQ_NBR, GEN_SVC_PERMIT_NAME,"
            + " FLEET_PERMIT_F, REFS_AN_PERMIT_NBR, PERMIT_CNT, TARIFF_F, REPORT_F, NBR_OF_LOADS, FARM_PLATE_NBR, PREV_NBR_PERMIT_PURCHASED,"
            + " NBR_ACTIVE_PERMITS_PREV_YR, SESSION_NBR, LD_UID) VALUES (@ACCOUNT_NBR, @PERMIT_CD, @PERMIT_CCYY, @PERMIT_MM, @SEQ_NBR,"
            + " @SUP_NBR, @APPLICATION_NBR, @PERMIT_NBR, @SUP_TYPE_IND, @SUP_STAT_IND, @SRVC_PROVIDER_CAN, @CREATE_USERID,"
            + " @PERMIT_DEF_SEQ_NBR, @GEN_SVC_PERMIT_NAME, @FLEET_PERMIT_F, @REFS_AN_PERMIT_NBR, @PERMIT_CNT, @TARIFF_F, @REPORT_F,"
            + " @NBR_OF_LOADS, @FARM_PLATE_NBR, @PREV_NBR_PERMIT_PURCHASED, @NBR_ACTIVE_PERMITS_PREV_YR, @SESSION_NBR, @LD_UID)";
        /// <summary>
        /// Updates by the full key and leaves the billing, payment, queue, certificate and route
        /// columns untouched. CREATE_USERID is overwritten with the DTO's value.
        /// </summary>
        private const string SQL_UPDATE_SUPPLEMENT =
            "UPDATE coo.MCS_PERMIT_ODOW_SUP SET APPLICATION_NBR = @APPLICATION_NBR, PERMIT_NBR = @PERMIT_NBR, SUP_TYPE_IND = @SUP_TYPE_IND,"
            + " SUP_STAT_IND = @SUP_STAT_IND, SRVC_PROVIDER_CAN = @SRVC_PROVIDER_CAN, CREATE_USERID = @CREATE_USERID,"
            + " PERMIT_DEF_SEQ_NBR = @PERMIT_DEF_SEQ_NBR, GEN_SVC_PERMIT_NAME = @GEN_SVC_PERMIT_NAME, FLEET_PERMIT_F = @FLEET_PERMIT_F,"
            + " REFS_AN_PERMIT_NBR = @REFS_AN_PERMIT_NBR, PERMIT_CNT = @PERMIT_CNT, TARIFF_F = @TARIFF_F, REPORT_F = @REPORT_F,"
            + " NBR_OF_LOADS = @NBR_OF_LOADS, FARM_PLATE_NBR = @FARM_PLATE_NBR, PREV_NBR_PERMIT_PURCHASED = @PREV_NBR_PERMIT_PURCHASED,"
            + " NBR_ACTIVE_PERMITS_PREV_YR = @NBR_ACTIVE_PERMITS_PREV_YR, SESSION_NBR = @SESSION_NBR, LD_UID = @LD_UID"
            + " WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD AND PERMIT_CCYY = @PERMIT_CCYY AND PERMIT_MM = @PERMIT_MM"
            + " AND SEQ_NBR = @SEQ_NBR AND SUP_NBR = @SUP_NBR";

        public ODSupplementDto getSupplement(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm)
        {
            return DaoSupport.query(SQL_GET_SUPPLEMENT, rsToDetailDto, "@ACCOUNT_NBR", accountNbr, "@PERMIT_CD", permitCd, "@PERMIT_CCYY", permitCcyy,
                "@SEQ_NBR", seqNbr, "@SUP_NBR", supNbr, "@PERMIT_MM", permitMm).FirstOrDefault();
        }

        /// <summary>
        /// Several supplements can share a permit number; the newest CREATE_TS wins, and SUP_NBR
        /// breaks a tie.
        /// </summary>
        public ODSupplementDto getPermitDtoByPermitNbr(string permitNbr)
        {
            return DaoSupport.query(SQL_GET_SUPPLEMENT_BY_PERMIT_NBR, rsToDetailDto, "@PERMIT_NBR", permitNbr).FirstOrDefault();
        }

        public int getNextSeqNbr(int accountNbr, string permitCd, short permitCcyy, short permitMm)
        {
            return Convert.ToInt32(DaoSupport.scalar(SQL_GET_NEXT_SEQ_NBR, "@ACCOUNT_NBR", accountNbr, "@PERMIT_CD", permitCd,
                "@PERMIT_CCYY", permitCcyy, "@PERMIT_MM", permitMm));
        }

        public int getNextApplicationNbr()
        {
            return Convert.ToInt32(DaoSupport.scalar(SQL_GET_NEXT_APPLICATION_NBR));
        }

        public void insertSupplement(ODSupplementDto supplementDto)
        {
            DaoSupport.execute(SQL_INSERT_SUPPLEMENT, detailParameters(supplementDto));
        }

        public void updateSupplement(ODSupplementDto supplementDto)
        {
            DaoSupport.execute(SQL_UPDATE_SUPPLEMENT, detailParameters(supplementDto));
        }

        /// <summary>
        /// One array serves both SQL_INSERT_SUPPLEMENT and SQL_UPDATE_SUPPLEMENT, so each name here
        /// must appear in both statements. An LdUid of 0 is written as NULL, the reverse of
        /// rsToDetailDto, which reads NULL as 0.
        /// </summary>
        private static object[] detailParameters(ODSupplementDto dto)
        {
            return new object[]
            {
                "@ACCOUNT_NBR", dto.AccountNbr, "@PERMIT_CD", dto.PermitCode, "@PERMIT_CCYY", dto.PermitYear, "@PERMIT_MM", dto.PermitMm,
                "@SEQ_NBR", dto.SupplimentSeqNbr, "@SUP_NBR", dto.SuppNbr, "@APPLICATION_NBR", dto.ApplicationNbr, "@PERMIT_NBR", dto.PermitNbr,
                "@SUP_TYPE_IND", dto.SuppTypeInd, "@SUP_STAT_IND", dto.SuppStateInd, "@SRVC_PROVIDER_CAN", dto.SrvcProviderCan,
                "@CREATE_USERID", dto.CreateUserId, "@PERMIT_DEF_SEQ_NBR", dto.PermitDefSeqNbr, "@GEN_SVC_PERMIT_NAME", dto.GenSvcPermitName,
                "@FLEET_PERMIT_F", dto.FleetPermitF, "@REFS_AN_PERMIT_NBR", dto.RefsAnPermitNbr, "@PERMIT_CNT", dto.PermitCount,
                "@TARIFF_F", dto.TariffF, "@REPORT_F", dto.ReportF, "@NBR_OF_LOADS", dto.NoOfLoads, "@FARM_PLATE_NBR", dto.FarmPlateNbr,
                "@PREV_NBR_PERMIT_PURCHASED", dto.PreviousNbrOfPermitPurchased, "@NBR_ACTIVE_PERMITS_PREV_YR", dto.NoOfActivePermitsCreatedInPrevYear,
                "@SESSION_NBR", dto.SessionNbr, "@LD_UID", dto.LdUid == 0 ? (object)null : dto.LdUid
            };
        }

        /// <summary>
        /// Starts from rsToDto, then adds the detail, billing and payment columns. The reader must
        /// come from a SUPPLEMENT_DETAIL_COLUMNS select, since each column is indexed by name.
        /// </summary>
        private ODSupplementDto rsToDetailDto(DbDataReader dbReader)
        {
            ODSupplementDto dto = rsToDto(dbReader);
            // NULL numbers become 0, except NBR_OF_LOADS, which stays null in a nullable int so
            // that no loads given differs from zero loads.
            dto.PermitDefSeqNbr = dbReader["PERMIT_DEF_SEQ_NBR"] == DBNull.Value ? 0 : Convert.ToInt32(dbReader["PERMIT_DEF_SEQ_NBR"]);
            dto.GenSvcPermitName = DaoSupport.text(dbReader, "GEN_SVC_PERMIT_NAME");
            dto.FleetPermitF = DaoSupport.text(dbReader, "FLEET_PERMIT_F");
            dto.RefsAnPermitNbr = DaoSupport.text(dbReader, "REFS_AN_PERMIT_NBR");
            dto.PermitCount = dbReader["PERMIT_CNT"] == DBNull.Value ? 0 : Convert.ToInt32(dbReader["PERMIT_CNT"]);
            dto.TariffF = DaoSupport.text(dbReader, "TARIFF_F");
            dto.ReportF = DaoSupport.text(dbReader, "REPORT_F");
            dto.NoOfLoads = dbReader["NBR_OF_LOADS"] == DBNull.Value ? (int?)null : Convert.ToInt32(dbReader["NBR_OF_LOADS"]);
            dto.FarmPlateNbr = DaoSupport.text(dbReader, "FARM_PLATE_NBR");
            dto.PreviousNbrOfPermitPurchased = dbReader["PREV_NBR_PERMIT_PURCHASED"] == DBNull.Value ? (short)0 : Convert.ToInt16(dbReader["PREV_NBR_PERMIT_PURCHASED"]);
            dto.NoOfActivePermitsCreatedInPrevYear = dbReader["NBR_ACTIVE_PERMITS_PREV_YR"] == DBNull.Value ? (short)0 : Convert.ToInt16(dbReader["NBR_ACTIVE_PERMITS_PREV_YR"]);
            dto.SessionNbr = dbReader["SESSION_NBR"] == DBNull.Value ? 0 : Convert.ToInt32(dbReader["SESSION_NBR"]);
            dto.LdUid = dbReader["LD_UID"] == DBNull.Value ? 0 : Convert.ToInt32(dbReader["LD_UID"]);
            readBillingColumns(dbReader, dto);
            // Its payment (the cancel payment page).
            dto.FinancialTrans = dbReader["FINANCIAL_TRANS"] == DBNull.Value ? null : Convert.ToString(dbReader["FINANCIAL_TRANS"]);
            // PAYMENT_D uses the same DateTime.MinValue mark for NULL as the billing dates.
            dto.PaymentD = dbReader["PAYMENT_D"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dbReader["PAYMENT_D"]);
            dto.InvoiceNbr = dbReader["INVOICE_NBR"] == DBNull.Value ? 0 : Convert.ToInt32(dbReader["INVOICE_NBR"]);
            dto.TowTruckCertificatePath = DaoSupport.text(dbReader, "TOW_TRUCK_CERTIFICATE_PATH");
            // No DBNull check is needed here: the select coalesces QUEUE_ID to 0, and
            // updateBilling writes 0 back as NULL.
            dto.QueueId = Convert.ToInt32(dbReader["QUEUE_ID"]);
            dto.RouteUid = dbReader["ROUTE_UID"] == DBNull.Value ? 0 : Convert.ToInt32(dbReader["ROUTE_UID"]);
            return dto;
        }
    }
}
