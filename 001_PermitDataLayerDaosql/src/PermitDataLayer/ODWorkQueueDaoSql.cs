using System;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    public class ODWorkQueueDaoSql : ODWorkQueueDao
    {
        private const string SQL_GET_ITEM = "SELECT QUEUE_ID, STATUS, PERMIT_NBR FROM coo.MCS_PERMIT_WORK_QUEUE WHERE QUEUE_ID = @QUEUE_ID";

        public ODWorkQueueDto getWorkQueueDto(int queueId)
        {
            return DaoSupport.query(SQL_GET_ITEM, reader => new ODWorkQueueDto
            {
                QueueId = Convert.ToInt32(reader["QUEUE_ID"]),
                Status = DaoSupport.text(reader, "STATUS"),
                PermitNo = DaoSupport.text(reader, "PERMIT_NBR")
            }, "@QUEUE_ID", queueId).FirstOrDefault();
        }
    }
}
