/*
 * Reads and rewrites rows of coo.MCS_ODOW_BULK_TRANSACTION, each linking a source supplement to a
 * supplement it takes along. Lookups go by the destination key or by the source key. Both pass the
 * six key values through key, which binds them under one set of parameter names, and both map rows
 * through read. Rewriting a source's set is a delete by source key followed by one insert per dto,
 * in that order.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    public partial class McsOdowBulkTransactionDaoSql : McsOdowBulkTransactionDao
    {
        /// <summary>
        /// Column list shared by both lookups. read reads every one of these columns by name, so a
        /// column renamed here has to be renamed there too.
        /// </summary>
        private const string SELECT_BULK =
            "SELECT SRC_ACCOUNT_NBR, SRC_PERMIT_CD, SRC_PERMIT_CCYY, SRC_PERMIT_MM, SRC_SEQ_NBR, SRC_SUP_NBR, ACCOUNT_NBR, PERMIT_CD,"
            + " PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, WORK_STATION_ID, OFFICE_ID, CREATE_USERID, CREATE_TS, LAST_UPD_USERID, LAST_UPD_TS"
            + " FROM coo.MCS_ODOW_BULK_TRANSACTION ";
        private const string SQL_GET_BY_DESTINATION = SELECT_BULK
            + "WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD AND PERMIT_CCYY = @PERMIT_CCYY AND SEQ_NBR = @SEQ_NBR"
            + " AND PERMIT_MM = @PERMIT_MM AND SUP_NBR = @SUP_NBR";
        /// <summary>
        /// The source key reuses the unprefixed parameter names that key binds. That lets one key
        /// array serve the destination lookup, the source lookup and the delete.
        /// </summary>
        private const string SOURCE_KEY =
            "WHERE SRC_ACCOUNT_NBR = @ACCOUNT_NBR AND SRC_PERMIT_CD = @PERMIT_CD AND SRC_PERMIT_CCYY = @PERMIT_CCYY AND SRC_SEQ_NBR = @SEQ_NBR"
            + " AND SRC_PERMIT_MM = @PERMIT_MM AND SRC_SUP_NBR = @SUP_NBR";
        private const string SQL_GET_BY_SOURCE = SELECT_BULK + SOURCE_KEY;
        private const string SQL_DELETE_BY_SOURCE = "DELETE FROM coo.MCS_ODOW_BULK_TRANSACTION " + SOURCE_KEY;
        private const string SQL_INSERT =
            "INSERT INTO coo.MCS_ODOW_BULK_TRANSACTION (SRC_ACCOUNT_NBR, SRC_PERMIT_CD, SRC_PERMIT_CCYY, SRC_PERMIT_MM, SRC_SEQ_NBR,"
            + " SRC_SUP_NBR, ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, WORK_STATION_ID, OFFICE_ID, CREATE_USERID,"
            + " CREATE_TS, LAST_UPD_USERID, LAST_UPD_TS) VALUES (@SRC_ACCOUNT_NBR, @SRC_PERMIT_CD, @SRC_PERMIT_CCYY, @SRC_PERMIT_MM,"
            + " @SRC_SEQ_NBR, @SRC_SUP_NBR, @ACCOUNT_NBR, @PERMIT_CD, @PERMIT_CCYY, @PERMIT_MM, @SEQ_NBR, @SUP_NBR, @WORK_STATION_ID,"
            + " @OFFICE_ID, @CREATE_USERID, @CREATE_TS, @LAST_UPD_USERID, @LAST_UPD_TS)";

        /// <summary>
        /// Returns the first row the database yields for the destination key, or null when none
        /// matches. The query has no ORDER BY, so when several rows match, which one comes first is
        /// not fixed.
        /// </summary>
        public McsOdowBulkTransactionDto getMcsOdowBulkTransactionDtoByDestination(int accountNbr, string permitCd, int permitCcyy, int seqNbr, short permitMm, short supNbr)
        {
            return DaoSupport.query(SQL_GET_BY_DESTINATION, read, key(accountNbr, permitCd, permitCcyy, seqNbr, permitMm, supNbr)).FirstOrDefault();
        }

        public List<McsOdowBulkTransactionDto> getMcsOdowBulkTransactionDtoBySource(int accountNbr, string permitCd, int permitCcyy, int seqNbr, short permitMm, short supNbr)
        {
            return DaoSupport.query(SQL_GET_BY_SOURCE, read, key(accountNbr, permitCd, permitCcyy, seqNbr, permitMm, supNbr));
        }

        /// <summary>
        /// The delete runs first so that the inserts replace the source's rows rather than add to
        /// them, and an empty list just clears them. Each inserted row takes its source key from
        /// the dto itself, not from the arguments. The dtos therefore have to carry this same
        /// source key for the set to be replaced as a whole.
        /// </summary>
        public void replaceBySource(int accountNbr, string permitCd, int permitCcyy, int seqNbr, short permitMm, short supNbr, List<McsOdowBulkTransactionDto> dtos)
        {
            DaoSupport.execute(SQL_DELETE_BY_SOURCE, key(accountNbr, permitCd, permitCcyy, seqNbr, permitMm, supNbr));
            foreach (McsOdowBulkTransactionDto dto in dtos)
            {
                DaoSupport.execute(SQL_INSERT, "@SRC_ACCOUNT_NBR", dto.SourceAccountNbr, "@SRC_PERMIT_CD", dto.SourcePermitCode,
                    "@SRC_PERMIT_CCYY", dto.SourcePermitYear, "@SRC_PERMIT_MM", dto.SourcePermitMonth, "@SRC_SEQ_NBR", dto.SourceSupSeqNbr,
                    "@SRC_SUP_NBR", dto.SourceSupNbr, "@ACCOUNT_NBR", dto.AccountNbr, "@PERMIT_CD", dto.PermitCode, "@PERMIT_CCYY", dto.PermitYear,
                    "@PERMIT_MM", dto.PermitMonth, "@SEQ_NBR", dto.SupSeqNbr, "@SUP_NBR", dto.SupNbr, "@WORK_STATION_ID", dto.WorkStationId,
                    "@OFFICE_ID", dto.OfficeId, "@CREATE_USERID", dto.CreateUserId, "@CREATE_TS", dto.CreateTS, "@LAST_UPD_USERID", dto.LastUpdUserId,
                    "@LAST_UPD_TS", dto.LastUpdTs);
            }
        }

        /// <summary>
        /// Builds the name/value pairs handed to DaoSupport for the six key parts. The year is
        /// narrowed from int to short, so 2024 goes in as 2024.
        /// </summary>
        private static object[] key(int accountNbr, string permitCd, int permitCcyy, int seqNbr, short permitMm, short supNbr)
        {
            return new object[] { "@ACCOUNT_NBR", accountNbr, "@PERMIT_CD", permitCd, "@PERMIT_CCYY", (short)permitCcyy, "@SEQ_NBR", seqNbr,
                "@PERMIT_MM", permitMm, "@SUP_NBR", supNbr };
        }

        /// <summary>
        /// Maps one row to a dto by column name. Numbers and timestamps go straight through
        /// Convert, so a database null in any of them would raise InvalidCastException, while text
        /// columns go through DaoSupport.text. Years, months and supplement numbers come back as
        /// short, and sequence numbers as int.
        /// </summary>
        private static McsOdowBulkTransactionDto read(DbDataReader reader)
        {
            return new McsOdowBulkTransactionDto
            {
                SourceAccountNbr = Convert.ToInt32(reader["SRC_ACCOUNT_NBR"]),
                SourcePermitCode = DaoSupport.text(reader, "SRC_PERMIT_CD"),
                SourcePermitYear = Convert.ToInt16(reader["SRC_PERMIT_CCYY"]),
                SourcePermitMonth = Convert.ToInt16(reader["SRC_PERMIT_MM"]),
                SourceSupSeqNbr = Convert.ToInt32(reader["SRC_SEQ_NBR"]),
                SourceSupNbr = Convert.ToInt16(reader["SRC_SUP_NBR"]),
                AccountNbr = Convert.ToInt32(reader["ACCOUNT_NBR"]),
                PermitCode = DaoSupport.text(reader, "PERMIT_CD"),
                PermitYear = Convert.ToInt16(reader["PERMIT_CCYY"]),
                PermitMonth = Convert.ToInt16(reader["PERMIT_MM"]),
                SupSeqNbr = Convert.ToInt32(reader["SEQ_NBR"]),
                SupNbr = Convert.ToInt16(reader["SUP_NBR"]),
                WorkStationId = DaoSupport.text(reader, "WORK_STATION_ID"),
                OfficeId = DaoSupport.text(reader, "OFFICE_ID"),
                CreateUserId = DaoSupport.text(reader, "CREATE_USERID"),
                CreateTS = Convert.ToDateTime(reader["CREATE_TS"]),
                LastUpdUserId = DaoSupport.text(reader, "LAST_UPD_USERID"),
                LastUpdTs = Convert.ToDateTime(reader["LAST_UPD_TS"])
            };
        }
    }
}
