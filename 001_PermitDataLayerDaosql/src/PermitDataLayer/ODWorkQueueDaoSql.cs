/*
 * Reads and writes the permit work queue with SQL run through DaoSupport, whose query, scalar and
 * execute calls take the statement followed by alternating parameter names and values. Held items
 * are found by what they are held for ('A' or 'S') and by their hold-until date. A single item is
 * read and updated by its queue id, and new items are added together with their reason rows.
 * Supplement tags are replaced by deleting the supplement's tags and inserting the new ones, both
 * keyed by the six supplement columns that key builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO;
using GenUtil.dto;

namespace PermitDataLayer.Dao.sql
{
    public class ODWorkQueueDaoSql : ODWorkQueueDao
    {
        /// <summary>
        /// An item is released once its hold-until date is on or before the day given; excluded ids
        /// are matched with = ANY over an array, so an empty array excludes nothing.
        /// </summary>
        private const string SQL_GET_HELD =
            "SELECT QUEUE_ID FROM coo.MCS_PERMIT_WORK_QUEUE WHERE STATUS = 'H' AND HOLD_FOR = @HOLD_FOR AND HOLD_UNTIL_DT <= @VALIDATE_DT"
            + " AND NOT (QUEUE_ID = ANY (@EXCLUDED)) ORDER BY QUEUE_ID";
        private const string SQL_GET_ITEM =
            "SELECT QUEUE_ID, STATUS, PERMIT_NBR, OFFICE_ID, LAST_UPD_USERID, LAST_UPD_TS FROM coo.MCS_PERMIT_WORK_QUEUE WHERE QUEUE_ID = @QUEUE_ID";
        private const string SQL_UPDATE_ITEM =
            "UPDATE coo.MCS_PERMIT_WORK_QUEUE SET STATUS = @STATUS, OFFICE_ID = @OFFICE_ID, LAST_UPD_USERID = @LAST_UPD_USERID,"
            + " LAST_UPD_TS = @LAST_UPD_TS WHERE QUEUE_ID = @QUEUE_ID";
        /// <summary>
        /// The new id is one more than the largest in the table, or 1 when the table is empty, and
        /// RETURNING hands it back to the scalar call. Every row inserted here is held for 'S'.
        /// </summary>
        private const string SQL_INSERT_QUEUE =
            "INSERT INTO coo.MCS_PERMIT_WORK_QUEUE (QUEUE_ID, ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, HOLD_FOR, HOLD_UNTIL_DT,"
            + " STATUS, QUEUE_TYPE, WORK_GROUP, LAST_UPD_USERID) SELECT COALESCE(MAX(QUEUE_ID), 0) + 1, @ACCOUNT_NBR, @PERMIT_CD, @PERMIT_CCYY,"
            + " @PERMIT_MM, @SEQ_NBR, @SUP_NBR, 'S', @HOLD_UNTIL_DT, @STATUS, @QUEUE_TYPE, @WORK_GROUP, @LAST_UPD_USERID"
            + " FROM coo.MCS_PERMIT_WORK_QUEUE RETURNING QUEUE_ID";
        private const string SQL_INSERT_REASON =
            "INSERT INTO coo.MCS_WORK_QUEUE_REASONS (QUEUE_ID, REASON_EN_TEXT, REASON_FR_TEXT, REASON_VALUE)"
            + " VALUES (@QUEUE_ID, @REASON_EN_TEXT, @REASON_FR_TEXT, @REASON_VALUE)";
        private const string SUP_KEY =
            "ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD AND PERMIT_CCYY = @PERMIT_CCYY AND PERMIT_MM = @PERMIT_MM"
            + " AND SEQ_NBR = @SEQ_NBR AND SUP_NBR = @SUP_NBR";
        private const string SQL_DELETE_TAGS = "DELETE FROM coo.MCS_PERMIT_TAG WHERE " + SUP_KEY;
        private const string SQL_INSERT_TAG =
            "INSERT INTO coo.MCS_PERMIT_TAG (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, TAG)"
            + " VALUES (@ACCOUNT_NBR, @PERMIT_CD, @PERMIT_CCYY, @PERMIT_MM, @SEQ_NBR, @SUP_NBR, @TAG)";

        public List<int> getHoldedQueueIdForApproval(DateTime validateDate)
        {
            // An empty exclusion list keeps every held item of type 'A'.
            return held("A", validateDate, new List<int>());
        }

        public List<int> getHoldedQueueIdForSubmit(DateTime validateDate, List<int> excludedQueueIds)
        {
            return held("S", validateDate, excludedQueueIds);
        }

        public ODWorkQueueDto getWorkQueueDto(int queueId)
        {
            return DaoSupport.query(SQL_GET_ITEM, reader => new ODWorkQueueDto
            {
                QueueId = Convert.ToInt32(reader["QUEUE_ID"]),
                Status = DaoSupport.text(reader, "STATUS"),
                PermitNo = DaoSupport.text(reader, "PERMIT_NBR"),
                OfficeId = DaoSupport.text(reader, "OFFICE_ID"),
                LastUpdUserId = DaoSupport.text(reader, "LAST_UPD_USERID"),
                LastUpdTs = Convert.ToDateTime(reader["LAST_UPD_TS"])
            }, "@QUEUE_ID", queueId).FirstOrDefault();
        }

        public void updateWorkQueue(ODWorkQueueDto dto)
        {
            DaoSupport.execute(SQL_UPDATE_ITEM, "@STATUS", dto.Status, "@OFFICE_ID", dto.OfficeId, "@LAST_UPD_USERID", dto.LastUpdUserId,
                "@LAST_UPD_TS", dto.LastUpdTs, "@QUEUE_ID", dto.QueueId);
        }

        public int insertWorkQueue(ODSupplementDto supplement, string queueType, string workGroup, bool hold, DateTime holdUntil, string userId,
            List<McsWorkQueueReasonsDto> reasons)
        {
            List<object> parameters = new List<object>(key(supplement));
            // The hold-until date loses its time of day; the status is H when held and S
            // otherwise, while the date is stored in both cases.
            parameters.AddRange(new object[] { "@HOLD_UNTIL_DT", holdUntil.Date, "@STATUS", hold ? "H" : "S", "@QUEUE_TYPE", queueType,
                "@WORK_GROUP", workGroup, "@LAST_UPD_USERID", userId });
            int queueId = Convert.ToInt32(DaoSupport.scalar(SQL_INSERT_QUEUE, parameters.ToArray()));
            // Reasons are inserted after the queue row so each can carry its new id; an empty list
            // adds none.
            foreach (McsWorkQueueReasonsDto reason in reasons)
            {
                DaoSupport.execute(SQL_INSERT_REASON, "@QUEUE_ID", queueId, "@REASON_EN_TEXT", reason.ReasonEnText,
                    "@REASON_FR_TEXT", reason.ReasonFrText, "@REASON_VALUE", reason.ReasonValue);
            }
            return queueId;
        }

        public void replaceTags(ODSupplementDto supplement, List<string> tags)
        {
            // Deleting first makes the call a replacement, so an empty list leaves the supplement
            // without tags.
            DaoSupport.execute(SQL_DELETE_TAGS, key(supplement));
            foreach (string tag in tags)
            {
                // The collection initializer appends the tag's name and value after the key pairs.
                List<object> parameters = new List<object>(key(supplement)) { "@TAG", tag };
                DaoSupport.execute(SQL_INSERT_TAG, parameters.ToArray());
            }
        }

        private static object[] key(ODSupplementDto supplement)
        {
            return new object[] { "@ACCOUNT_NBR", supplement.AccountNbr, "@PERMIT_CD", supplement.PermitCode, "@PERMIT_CCYY", supplement.PermitYear,
                "@PERMIT_MM", supplement.PermitMm, "@SEQ_NBR", supplement.SupplimentSeqNbr, "@SUP_NBR", supplement.SuppNbr };
        }

        private static List<int> held(string holdFor, DateTime validateDate, List<int> excludedQueueIds)
        {
            // validateDate.Date drops the time, so a call at 15:30 compares hold-until dates
            // against midnight of that day; the list is turned into an array for = ANY.
            return DaoSupport.query(SQL_GET_HELD, reader => Convert.ToInt32(reader["QUEUE_ID"]),
                "@HOLD_FOR", holdFor, "@VALIDATE_DT", validateDate.Date, "@EXCLUDED", excludedQueueIds.ToArray());
        }
    }
}
