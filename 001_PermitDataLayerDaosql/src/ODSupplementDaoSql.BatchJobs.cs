/*
 * Reads supplements through the work-queue rows that point at them, joining queue row and
 * supplement on all six key columns: account, permit code, year, month, sequence and supplement
 * number. One method returns the full supplement of a single queue item. The other returns a light
 * PermitVo, with the account's business name, for each of a list of queue ids in one round trip.
 * Both run through DaoSupport.query with a row mapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;

namespace PermitDataLayer.Dao.sql
{
    public partial class ODSupplementDaoSql
    {
        /// <summary>
        /// The account is checked as well as the queue id, so a queue id of another account yields
        /// no row, and getSupplementByQueueId then returns null through FirstOrDefault.
        /// </summary>
        private const string SQL_GET_SUPPLEMENT_BY_QUEUE_ID = SUPPLEMENT_COLUMNS
            + " INNER JOIN coo.MCS_PERMIT_WORK_QUEUE WQ ON WQ.ACCOUNT_NBR = SUP.ACCOUNT_NBR AND WQ.PERMIT_CD = SUP.PERMIT_CD"
            + " AND WQ.PERMIT_CCYY = SUP.PERMIT_CCYY AND WQ.PERMIT_MM = SUP.PERMIT_MM AND WQ.SEQ_NBR = SUP.SEQ_NBR AND WQ.SUP_NBR = SUP.SUP_NBR"
            + " WHERE WQ.ACCOUNT_NBR = @ACCOUNT_NBR AND WQ.QUEUE_ID = @QUEUE_ID";
        private const string SQL_GET_PERMIT_VOS_BY_QUEUE_ID =
            "SELECT WQ.QUEUE_ID, WQ.CONTACT_UID, SUP.ACCOUNT_NBR, SUP.APPLICATION_NBR, SUP.PERMIT_CD, SUP.PERMIT_CCYY, SUP.PERMIT_MM,"
            + " SUP.SEQ_NBR, SUP.SUP_NBR, SUP.SUP_TYPE_IND,"
            + " (SELECT BC.BUS_NAME FROM dbo.MCS_BUS_CLIENT BC WHERE BC.CAN = SUP.ACCOUNT_NBR ORDER BY BC.UID1 DESC LIMIT 1) AS BUS_NAME"
            + " FROM coo.MCS_PERMIT_WORK_QUEUE WQ"
            + " INNER JOIN coo.MCS_PERMIT_ODOW_SUP SUP ON SUP.ACCOUNT_NBR = WQ.ACCOUNT_NBR AND SUP.PERMIT_CD = WQ.PERMIT_CD"
            + " AND SUP.PERMIT_CCYY = WQ.PERMIT_CCYY AND SUP.PERMIT_MM = WQ.PERMIT_MM AND SUP.SEQ_NBR = WQ.SEQ_NBR AND SUP.SUP_NBR = WQ.SUP_NBR"
            + " WHERE WQ.QUEUE_ID = ANY (@QUEUE_IDS) ORDER BY WQ.QUEUE_ID";

        public ODSupplementDto getSupplementByQueueId(int accountNbr, int queueId)
        {
            return DaoSupport.query(SQL_GET_SUPPLEMENT_BY_QUEUE_ID, rsToDto, "@ACCOUNT_NBR", accountNbr, "@QUEUE_ID", queueId).FirstOrDefault();
        }

        public List<PermitVo> getPermitVosByQueueId(List<int> queueIds)
        {
            // Convert throws on DBNull, so QUEUE_ID, CONTACT_UID and the numeric key columns must
            // be non-null. The text columns go through DaoSupport.text instead.
            return DaoSupport.query(SQL_GET_PERMIT_VOS_BY_QUEUE_ID, reader => new PermitVo
            {
                QueueId = Convert.ToInt32(reader["QUEUE_ID"]),
                ContactUid = Convert.ToInt32(reader["CONTACT_UID"]),
                AccountNbr = Convert.ToInt32(reader["ACCOUNT_NBR"]),
                ApplicationNbr = Convert.ToInt32(reader["APPLICATION_NBR"]),
                LegalName = DaoSupport.text(reader, "BUS_NAME"),
                PermitCD = DaoSupport.text(reader, "PERMIT_CD"),
                PermitCCYY = Convert.ToInt16(reader["PERMIT_CCYY"]),
                PermitMm = Convert.ToInt16(reader["PERMIT_MM"]),
                SeqNbr = Convert.ToInt32(reader["SEQ_NBR"]),
                SuppNbr = Convert.ToInt16(reader["SUP_NBR"]),
                SupTypeInd = DaoSupport.text(reader, "SUP_TYPE_IND")
            }, "@QUEUE_IDS", queueIds.ToArray());
        }
    }
}
