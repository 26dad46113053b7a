using EntDataLayer.Standard.Dao;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Util
{
    /// <summary>Writes the activity log.</summary>
    public class ActivityLog
    {
        private readonly ActivityLogDao _activityLogDao;

        public ActivityLog(ActivityLogDao activityLogDao)
        {
            _activityLogDao = activityLogDao;
        }

        /// <summary>type E: an event of an account's fleet and supplement.</summary>
        public void addActivityToLog(char type, string userId, string workstationId, string activity, int accountNbr, int fleetNbr, int fltExpCcyy, int fltExpMm, int suppNbr,
            string text, short seq, bool isInternal, SessionContext context)
        {
            _activityLogDao.insertActivity(type.ToString(), userId, workstationId, activity, accountNbr, fleetNbr, fltExpCcyy, fltExpMm, suppNbr, text, isInternal);
        }
    }
}
