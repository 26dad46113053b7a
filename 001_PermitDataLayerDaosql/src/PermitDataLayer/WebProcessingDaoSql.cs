using System;
using GenDataLayer.Dao.sql;

namespace PermitDataLayer.Dao.sql
{
    public class WebProcessingDaoSql : WebProcessingDao
    {
        private const string SQL_COUNT_WEB_PROCESS =
            "SELECT COUNT(*) AS CNT FROM coo.MCS_PERMIT_WEB_PROCESS WHERE STATUS_IND = @STATUS_IND AND SRVC_LOCATION = @SRVC_LOCATION";

        public bool checkWebInformation(string statusInd, string officeId)
        {
            return DaoSupport.query(SQL_COUNT_WEB_PROCESS, reader => Convert.ToInt32(reader["CNT"]),
                "@STATUS_IND", statusInd, "@SRVC_LOCATION", officeId)[0] > 0;
        }
    }
}
