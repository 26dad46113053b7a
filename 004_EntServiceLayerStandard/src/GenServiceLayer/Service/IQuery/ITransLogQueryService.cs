namespace GenServiceLayer.Standard.Service.IQuery
{
    /// <summary>Service transactions (the translog).</summary>
    public interface ITransLogQueryService
    {
        /// <summary>The latest service transaction of the session that is not backed out; 0 when there is none.</summary>
        int getOldServiceTransId(int sessionNbr);
    }
}
