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
        private const string SQL_GET_QUEUE = "SELECT QUEUE_ID, STATUS FROM coo.MCS_WORK_QUEUE WHERE QUEUE_ID = @QUEUE_ID";
        private const string SQL_INSERT_QUEUE =
            "INSERT INTO coo.MCS_WORK_QUEUE (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, QUEUE_TYPE, WORK_GROUP, STATUS,"
            + " HOLD_F, CREATE_USERID) VALUES (@ACCOUNT_NBR, @PERMIT_CD, @PERMIT_CCYY, @PERMIT_MM, @SEQ_NBR, @SUP_NBR, @QUEUE_TYPE, @WORK_GROUP,"
            + " 'S', @HOLD_F, @CREATE_USERID) RETURNING QUEUE_ID";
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

        public ODWorkQueueDto getWorkQueueDto(int queueId)
        {
            return DaoSupport.query(SQL_GET_QUEUE, reader => new ODWorkQueueDto
            {
                QueueId = Convert.ToInt32(reader["QUEUE_ID"]),
                Status = DaoSupport.text(reader, "STATUS")
            }, "@QUEUE_ID", queueId).FirstOrDefault();
        }

        public int insertWorkQueue(ODSupplementDto supplement, string queueType, string workGroup, string holdF, string userId, List<McsWorkQueueReasonsDto> reasons)
        {
            List<object> parameters = new List<object>(key(supplement));
            parameters.AddRange(new object[] { "@QUEUE_TYPE", queueType, "@WORK_GROUP", workGroup, "@HOLD_F", holdF, "@CREATE_USERID", userId });
            int queueId = Convert.ToInt32(DaoSupport.scalar(SQL_INSERT_QUEUE, parameters.ToArray()));
            foreach (McsWorkQueueReasonsDto reason in reasons)
            {
                DaoSupport.execute(SQL_INSERT_REASON, "@QUEUE_ID", queueId, "@REASON_EN_TEXT", reason.ReasonEnText,
                    "@REASON_FR_TEXT", reason.ReasonFrText, "@REASON_VALUE", reason.ReasonValue);
            }
            return queueId;
        }

        public void replaceTags(ODSupplementDto supplement, List<string> tags)
        {
            DaoSupport.execute(SQL_DELETE_TAGS, key(supplement));
            foreach (string tag in tags)
            {
                List<object> parameters = new List<object>(key(supplement)) { "@TAG", tag };
                DaoSupport.execute(SQL_INSERT_TAG, parameters.ToArray());
            }
        }

        private static object[] key(ODSupplementDto supplement)
        {
            return new object[] { "@ACCOUNT_NBR", supplement.AccountNbr, "@PERMIT_CD", supplement.PermitCode, "@PERMIT_CCYY", supplement.PermitYear,
                "@PERMIT_MM", supplement.PermitMm, "@SEQ_NBR", supplement.SupplimentSeqNbr, "@SUP_NBR", supplement.SuppNbr };
        }
    }
}
