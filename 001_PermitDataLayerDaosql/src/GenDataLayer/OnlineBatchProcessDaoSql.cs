/*
 * Stores and reads the runs of batch jobs, one header row per run, and their activity lines in the
 * detail table. The inserts never generate ids: BatchId and UID1 come from the dto, and the caller
 * can fill them from getBatchIdNo and getBatchUIdNo. A run's detail lines carry its batch id. Most
 * methods go through the static DaoSupport helpers, and each of those calls opens and closes its
 * own connection; the paged inquiry uses getDatabaseConnection and the paging helpers instead.
 * Header rows are mapped by read, so every header select uses the SELECT_BATCH column list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Web.UI.WebControls;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;
using PermitDataLayer.Dao.sql;

namespace GenDataLayer.Dao.sql
{
    public class OnlineBatchProcessDaoSql : BasicDaoSql, OnlineBatchProcessDao
    {
        /// <summary>
        /// Has no WHERE clause so that each query can append its own conditions and ordering; its
        /// columns must stay in step with read.
        /// </summary>
        private const string SELECT_BATCH =
            "SELECT BATCH_ID, BATCH_CD, STATUS, CREATE_USERID, START_TS, END_TS, EMAIL_ADDR, IP_ADDRESS, OFFICE_ID, WORKSTATION_ID,"
            + " LAST_UPD_USERID, LAST_UPD_TS FROM dbo.MCS_ONLINE_BATCH_PROCESS";
        private const string SQL_INSERT_BATCH =
            "INSERT INTO dbo.MCS_ONLINE_BATCH_PROCESS (BATCH_ID, BATCH_CD, STATUS, CREATE_USERID, START_TS, END_TS, EMAIL_ADDR,"
            + " IP_ADDRESS, OFFICE_ID, WORKSTATION_ID, LAST_UPD_USERID, LAST_UPD_TS) VALUES (@BATCH_ID, @BATCH_CD, @STATUS,"
            + " @CREATE_USERID, @START_TS, @END_TS, @EMAIL_ADDR, @IP_ADDRESS, @OFFICE_ID, @WORKSTATION_ID, @LAST_UPD_USERID, @LAST_UPD_TS)";
        /// <summary>
        /// Only the closing fields change; code, creator, start time and addresses keep their
        /// inserted values. A batch id with no row updates nothing and raises no error.
        /// </summary>
        private const string SQL_UPDATE_BATCH =
            "UPDATE dbo.MCS_ONLINE_BATCH_PROCESS SET STATUS = @STATUS, END_TS = @END_TS, LAST_UPD_USERID = @LAST_UPD_USERID,"
            + " LAST_UPD_TS = @LAST_UPD_TS WHERE BATCH_ID = @BATCH_ID";
        private const string SQL_INSERT_DETAIL =
            "INSERT INTO dbo.MCS_ONLINE_BATCH_PROCESS_DETAIL (UID1, BATCH_ID, ACTIVITY, ACTIVITY_TS, OFFICE_ID, WORKSTATION_ID,"
            + " LAST_UPD_USERID) VALUES (@UID1, @BATCH_ID, @ACTIVITY, @ACTIVITY_TS, @OFFICE_ID, @WORKSTATION_ID, @LAST_UPD_USERID)";
        private const string SQL_GET_DETAILS =
            "SELECT UID1, BATCH_ID, ACTIVITY, ACTIVITY_TS, OFFICE_ID, WORKSTATION_ID, LAST_UPD_USERID"
            + " FROM dbo.MCS_ONLINE_BATCH_PROCESS_DETAIL WHERE BATCH_ID = @BATCH_ID ORDER BY UID1";

        public int getBatchIdNo()
        {
            // Each call draws a new value from the sequence with nextval and converts it to int;
            // the value is used up even if no insert follows.
            return Convert.ToInt32(DaoSupport.scalar("SELECT nextval('dbo.BATCH_ID_SEQ')"));
        }

        public int getBatchUIdNo()
        {
            return Convert.ToInt32(DaoSupport.scalar("SELECT nextval('dbo.BATCH_UID_SEQ')"));
        }

        public void insertBatchProcess(OnlineBatchProcessDto dto)
        {
            DaoSupport.execute(SQL_INSERT_BATCH, "@BATCH_ID", dto.BatchId, "@BATCH_CD", dto.BatchCode, "@STATUS", dto.Status,
                "@CREATE_USERID", dto.CreateUserId, "@START_TS", dto.StartTs, "@END_TS", dto.EndTs, "@EMAIL_ADDR", dto.EmailAddr,
                "@IP_ADDRESS", dto.IPAddress, "@OFFICE_ID", dto.OfficeId, "@WORKSTATION_ID", dto.WorkStationId,
                "@LAST_UPD_USERID", dto.LastUpdUserId, "@LAST_UPD_TS", dto.LastUpdTs);
        }

        public void insertBatchProcessDetail(OnlineBatchProcessDetailDto dto)
        {
            DaoSupport.execute(SQL_INSERT_DETAIL, "@UID1", dto.UID1, "@BATCH_ID", dto.BatchId, "@ACTIVITY", dto.Activity,
                "@ACTIVITY_TS", dto.ActivityTs, "@OFFICE_ID", dto.OfficeId, "@WORKSTATION_ID", dto.WorkStationId,
                "@LAST_UPD_USERID", dto.LastUpdUserId);
        }

        public void updateBatchProcess(OnlineBatchProcessDto dto)
        {
            DaoSupport.execute(SQL_UPDATE_BATCH, "@STATUS", dto.Status, "@END_TS", dto.EndTs, "@LAST_UPD_USERID", dto.LastUpdUserId,
                "@LAST_UPD_TS", dto.LastUpdTs, "@BATCH_ID", dto.BatchId);
        }

        public List<OnlineBatchProcessDto> getBatchProcessDtos(OnlineBatchProcessDto dto)
        {
            List<object> parameters = new List<object>();
            // WHERE 1 = 1 lets each optional condition be appended with a leading AND. For BatchId
            // 0, BatchCode "X" and the other fields null, the SQL becomes SELECT ... WHERE 1 = 1
            // AND BATCH_CD = @BATCH_CD ORDER BY BATCH_ID with the pair ("@BATCH_CD", "X").
            string sql = SELECT_BATCH + " WHERE 1 = 1";
            // 0 stands for no batch-id filter, so a run with id 0 can't be selected by its id.
            if (dto.BatchId != 0)
            {
                sql += " AND BATCH_ID = @BATCH_ID";
                parameters.AddRange(new object[] { "@BATCH_ID", dto.BatchId });
            }
            sql += filter("BATCH_CD", dto.BatchCode, parameters) + filter("CREATE_USERID", dto.CreateUserId, parameters) + filter("STATUS", dto.Status, parameters);
            return DaoSupport.query(sql + " ORDER BY BATCH_ID", read, parameters.ToArray());
        }

        public DataSet getBatchProcessDtosForInquiry(OnlineBatchProcessDto dto, string appType, int currentIndex, string sortExpression,
            SortDirection sortDirection, int count, ref int totalCount)
        {
            try
            {
                using (DbConnection connection = getDatabaseConnection())
                {
                    string sql = SELECT_BATCH;
                    DbParameter[] parameters = new DbParameter[0];
                    // Without a code the query has no WHERE clause and covers every run, and
                    // parameters stays an empty array.
                    if (StringUtil.isNotBlank(dto.BatchCode))
                    {
                        sql += " WHERE BATCH_CD = @BATCH_CD";
                        using (DbCommand command = connection.CreateCommand())
                        {
                            parameters = CreateDBParameter(command, 1);
                        }
                        PopulateDBParameter(parameters[0], "BATCH_CD", dto.BatchCode);
                    }
                    // The total is counted with the same SQL and parameters before the page is
                    // fetched, so it covers all matching runs, not only this page.
                    totalCount = givePagedCount(connection, parameters, sql);
                    // With no sort expression the order is BATCH_ID DESC, newest run first. A
                    // given expression sorts ASC only for SortDirection.Ascending and DESC
                    // otherwise; e.g. ("STATUS", Descending) gives STATUS DESC.
                    bool bySort = StringUtil.isNotBlank(sortExpression);
                    using (DbCommand pagedCommand = givePaged(connection, parameters, sql, currentIndex, bySort ? sortExpression : "BATCH_ID",
                        bySort && sortDirection == SortDirection.Ascending ? "ASC" : "DESC", count))
                    {
                        // The adapter comes from the provider named by getProviderName, so the
                        // DataSet columns carry that provider's types.
                        DbDataAdapter adapter = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                        adapter.SelectCommand = pagedCommand;
                        DataSet dataSet = new DataSet();
                        adapter.Fill(dataSet);
                        return dataSet;
                    }
                }
            }
            catch (Exception e)
            {
                throw new DaoException("Exception in OnlineBatchProcessDaoSql.getBatchProcessDtosForInquiry()", e);
            }
        }

        public List<OnlineBatchProcessDetailDto> getBatchProcessDetailDtos(int batchId)
        {
            // Rows come in UID1 order; UID1, BATCH_ID and ACTIVITY_TS must be non-NULL, since
            // Convert.ToInt32 and Convert.ToDateTime throw on DBNull.
            return DaoSupport.query(SQL_GET_DETAILS, reader => new OnlineBatchProcessDetailDto
            {
                UID1 = Convert.ToInt32(reader["UID1"]),
                BatchId = Convert.ToInt32(reader["BATCH_ID"]),
                Activity = DaoSupport.text(reader, "ACTIVITY"),
                ActivityTs = Convert.ToDateTime(reader["ACTIVITY_TS"]),
                OfficeId = DaoSupport.text(reader, "OFFICE_ID"),
                WorkStationId = DaoSupport.text(reader, "WORKSTATION_ID"),
                LastUpdUserId = DaoSupport.text(reader, "LAST_UPD_USERID")
            }, "@BATCH_ID", batchId);
        }

        public List<OnlineBatchProcessDto> getAllProcessingBatchProcessDtos(string batchCd, string processStat)
        {
            // Both values must match exactly. A null argument is sent as DBNull, and "= NULL"
            // matches no row, so the list is then empty.
            return DaoSupport.query(SELECT_BATCH + " WHERE BATCH_CD = @BATCH_CD AND STATUS = @STATUS ORDER BY BATCH_ID", read,
                "@BATCH_CD", batchCd, "@STATUS", processStat);
        }

        private static string filter(string column, string value, List<object> parameters)
        {
            // Only null skips the condition; an empty string still filters for an empty column
            // value.
            if (value == null)
            {
                return string.Empty;
            }
            parameters.AddRange(new object[] { "@" + column, value });
            // The column name also serves as the parameter name: "STATUS" yields " AND STATUS =
            // @STATUS" and the pair ("@STATUS", value).
            return " AND " + column + " = @" + column;
        }

        private static OnlineBatchProcessDto read(DbDataReader reader)
        {
            // The three timestamps must be non-NULL, since Convert.ToDateTime throws on DBNull;
            // NULL text columns become null.
            return new OnlineBatchProcessDto
            {
                BatchId = Convert.ToInt32(reader["BATCH_ID"]),
                BatchCode = DaoSupport.text(reader, "BATCH_CD"),
                Status = DaoSupport.text(reader, "STATUS"),
                CreateUserId = DaoSupport.text(reader, "CREATE_USERID"),
                StartTs = Convert.ToDateTime(reader["START_TS"]),
                EndTs = Convert.ToDateTime(reader["END_TS"]),
                EmailAddr = DaoSupport.text(reader, "EMAIL_ADDR"),
                IPAddress = DaoSupport.text(reader, "IP_ADDRESS"),
                OfficeId = DaoSupport.text(reader, "OFFICE_ID"),
                WorkStationId = DaoSupport.text(reader, "WORKSTATION_ID"),
                LastUpdUserId = DaoSupport.text(reader, "LAST_UPD_USERID"),
                LastUpdTs = Convert.ToDateTime(reader["LAST_UPD_TS"])
            };
        }
    }
}
