namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The service transactions (sessions of work on a supplement), dbo.MV_SERVICE_TRANS, and the
    /// backing out of a session's open supplement.
    /// </summary>
    public interface TransLogDao
    {
        /// <summary>A new session number with its service transaction.</summary>
        int createSession(string userId);

        /// <summary>The service transaction of the session; 0 when there is none.</summary>
        long getOldServiceTransId(int sessionNbr);

        /// <summary>
        /// Removes the open supplements of the transaction's session (with the permit row of a new
        /// permit, their special field values and comments) and
        /// marks the transaction backed out. The number of supplements removed.
        /// </summary>
        int backOut(int serviceTransId);
    }
}
