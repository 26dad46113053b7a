using System;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>Service transactions of a session (MV_SRVC_TRANS).</summary>
    public class ServiceTransDao : DaoBase
    {
        /// <summary>The session's newest service transaction, 0 when it has none.</summary>
        public long getMaxServiceTransId(int sessionNbr)
        {
            return Convert.ToInt64(Scalar("SELECT COALESCE(MAX(SRVC_TRANS_ID), 0) FROM dbo.MV_SRVC_TRANS WHERE SESSION_NBR = @sessionNbr", "sessionNbr", sessionNbr));
        }
    }
}
