using System;
using System.Collections.Generic;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    public class ODWorkQueueDaoSql : ODWorkQueueDao
    {
        private const string SQL_GET_HELD =
            "SELECT QUEUE_ID FROM coo.MCS_PERMIT_WORK_QUEUE WHERE STATUS = 'H' AND HOLD_FOR = @HOLD_FOR AND HOLD_UNTIL_DT <= @VALIDATE_DT"
            + " AND NOT (QUEUE_ID = ANY (@EXCLUDED)) ORDER BY QUEUE_ID";
        private const string SQL_GET_ITEM =
            "SELECT QUEUE_ID, STATUS, PERMIT_NBR, OFFICE_ID, LAST_UPD_USERID, LAST_UPD_TS FROM coo.MCS_PERMIT_WORK_QUEUE WHERE QUEUE_ID = @QUEUE_ID";
        private const string SQL_UPDATE_ITEM =
            "UPDATE coo.MCS_PERMIT_WORK_QUEUE SET STATUS = @STATUS, OFFICE_ID = @OFFICE_ID, LAST_UPD_USERID = @LAST_UPD_USERID,"
            + " LAST_UPD_TS = @LAST_UPD_TS WHERE QUEUE_ID = @QUEUE_ID";

        public List<int> getHoldedQueueIdForApproval(DateTime validateDate)
        {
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

        private static List<int> held(string holdFor, DateTime validateDate, List<int> excludedQueueIds)
        {
            return DaoSupport.query(SQL_GET_HELD, reader => Convert.ToInt32(reader["QUEUE_ID"]),
                "@HOLD_FOR", holdFor, "@VALIDATE_DT", validateDate.Date, "@EXCLUDED", excludedQueueIds.ToArray());
        }
    }
}
