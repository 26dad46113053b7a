/*
 * Reads distribution rows by payment, GL code and fee type, or collects the unpaid rows of a list
 * of sessions, and inserts new rows. The session lookups send the whole list as one array
 * parameter.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>The GL distribution of fees and payments (MV_TRANS_FEE_DIST); FIN_TRANS_ID 0: a session's fee not yet paid.</summary>
    public class MvTransFeeDistDao : DaoBase
    {
        public MvTransFeeDistDto getMvTransFeeDistDto(int finTransId, string glCd, string srvcFeeType)
        {
            // All three values must match for a row to be returned.
            return QueryOne<MvTransFeeDistDto>("SELECT * FROM dbo.MV_TRANS_FEE_DIST WHERE FIN_TRANS_ID = @finTransId AND GL_CD = @glCd AND SRVC_FEE_TYPE = @srvcFeeType",
                "finTransId", finTransId, "glCd", glCd, "srvcFeeType", srvcFeeType);
        }

        /// <summary>The unpaid fees of the sessions.</summary>
        public List<MvTransFeeDistDto> getMvTransFeeDtobySessionIds(List<int> sessionNbrs)
        {
            // The list becomes an array bound to a single parameter, and ANY matches any session
            // number in it. An empty list gives no rows; a null list throws on ToArray.
            return Query<MvTransFeeDistDto>("SELECT * FROM dbo.MV_TRANS_FEE_DIST WHERE FIN_TRANS_ID = 0 AND SESSION_NBR = ANY(@sessionNbrs)", "sessionNbrs", sessionNbrs.ToArray());
        }

        /// <summary>The unpaid USD rounding fees (RUS) of the sessions.</summary>
        public List<MvTransFeeDistDto> getMvTransFeeDistDtobySessionIdsRUS(List<int> sessionNbrs)
        {
            // Same as getMvTransFeeDtobySessionIds, but limited to the RUS fee type, which is
            // written into the SQL text.
            return Query<MvTransFeeDistDto>("SELECT * FROM dbo.MV_TRANS_FEE_DIST WHERE FIN_TRANS_ID = 0 AND SRVC_FEE_TYPE = 'RUS' AND SESSION_NBR = ANY(@sessionNbrs)", "sessionNbrs", sessionNbrs.ToArray());
        }

        public void insertMvTransFeeDistDto(MvTransFeeDistDto dto)
        {
            // Every column, timestamps included, is written from the dto, so the caller fills
            // CreateTs and LastUpdTs. A row inserted with FinTransId 0 counts as unpaid to the
            // session queries.
            Execute("INSERT INTO dbo.MV_TRANS_FEE_DIST (FIN_TRANS_ID, GL_CD, SRVC_FEE_TYPE, SRVC_FEE_AMT, SRVC_FEE_PAID, SESSION_NBR, SRVC_TRANS_ID, OFFICE_ID, WORKSTATION_ID, " +
                "CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@FinTransId, @GlCd, @SrvcFeeType, @SrvcFeeAmt, @SrvcFeePaid, @SessionNbr, @SrvcTransId, @OfficeId, " +
                "@WorkstationId, @CreateTs, @CreateUserid, @LastUpdTs, @LastUpdUserid)", dto);
        }
    }
}
