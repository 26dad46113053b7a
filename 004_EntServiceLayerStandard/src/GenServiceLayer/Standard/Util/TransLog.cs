using EntDataLayer.Standard.Dao;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Util
{
    /// <summary>Writes the before and after images of changed rows.</summary>
    public class TransLog
    {
        /// <summary>The processes a change is logged under; BLANK when none is named.</summary>
        public const string BLANK = "";
        public const string MICRO_PAYMENT_PROCESS = "MICRO PAYMENT PROCESS";

        private readonly TransLogDao _transLogDao;

        public TransLog(TransLogDao transLogDao)
        {
            _transLogDao = transLogDao;
        }

        /// <summary>action U/I/D, beforeAfter B/A; returns the new row's id.</summary>
        public long insertTransLog(SessionContext context, long srvcTransId, string tableName, string action, string beforeAfter, string process, string rowImage)
        {
            return _transLogDao.insertTransLog(srvcTransId, tableName, action, beforeAfter, process, rowImage, context.UserId);
        }
    }
}
