using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    /// <summary>Service transactions (the translog).</summary>
    public interface ITransLogQueryService
    {
        /// <summary>The latest service transaction of the session that is not backed out; 0 when there is none.</summary>
        int getOldServiceTransId(int sessionNbr);

        /// <summary>A trans-log row (MCS_TRANS_LOG) of the service transaction.</summary>
        TransLogDto getTanslogDto(long transLogUid, long srvcTransId);
    }
}
