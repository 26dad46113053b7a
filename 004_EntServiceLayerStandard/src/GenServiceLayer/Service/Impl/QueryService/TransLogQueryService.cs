/*
 * Finds a session's latest active service transaction with its own SQL, and fetches a
 * transaction-log entry through the injected data-access object.
 */
using System.Collections.Generic;
using System.Linq;
using EntDataLayer.Common;
using EntDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class TransLogQueryService : ITransLogQueryService
    {
        private readonly TransLogDao _transLogDao;

        public TransLogQueryService(TransLogDao transLogDao)
        {
            _transLogDao = transLogDao;
        }

        private const string SQL_LATEST_ACTIVE =
            "SELECT SRVC_TRANS_ID FROM dbo.MV_SRVC_TRANS WHERE SESSION_NBR = @SESSION_NBR AND TRANS_STATUS = 'A' ORDER BY SRVC_TRANS_ID DESC LIMIT 1";

        /// <summary>
        /// Takes the highest SRVC_TRANS_ID with status A for the session; when there is none,
        /// FirstOrDefault returns 0.
        /// </summary>
        public int getOldServiceTransId(int sessionNbr)
        {
            return SqlHelper.Query(SQL_LATEST_ACTIVE, new Dictionary<string, object> { ["SESSION_NBR"] = sessionNbr }, r => r.GetInt("SRVC_TRANS_ID")).FirstOrDefault();
        }

        /// <summary>
        /// Passes both ids straight through.
        /// </summary>
        public TransLogDto getTanslogDto(long transLogUid, long srvcTransId)
        {
            return _transLogDao.getTanslogDtobyUID(transLogUid, srvcTransId);
        }
    }
}
