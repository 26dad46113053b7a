/*
 * Reads and maintains the definition state of permit type versions in coo.CD_PERMIT_TYPE. The
 * latest-version read extends the shared row mapper read with TRANS_STATUS_IND. The max-code query
 * finds the highest code in a two-letter category. The update sets one version's state. The delete
 * removes a version and its coo.CD_PERMIT_DEFINITION rows only while that version is marked 'P'.
 */
using System;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Util.OO;

namespace PermitDataLayer.Dao.sql
{
    public partial class CdPermitTypesDaoSql
    {
        private const string SQL_GET_LATEST =
            "SELECT PERMIT_CD, PERMIT_SEQ_NBR, BASE_JUR, PERMIT_NAME, PERMIT_NAME_F, TRANS_STATUS_IND FROM coo.CD_PERMIT_TYPE "
            + "WHERE BASE_JUR = @BASE_JUR AND PERMIT_CD = @PERMIT_CD ORDER BY PERMIT_SEQ_NBR DESC LIMIT 1";
        /// <summary>
        /// The category is the first two characters of PERMIT_CD and MAX compares codes as text,
        /// e.g. among 'AB01' and 'AB12' it returns 'AB12'.
        /// </summary>
        private const string SQL_GET_MAX_PERMIT_CD =
            "SELECT MAX(PERMIT_CD) FROM coo.CD_PERMIT_TYPE WHERE BASE_JUR = @BASE_JUR AND SUBSTRING(PERMIT_CD, 1, 2) = @PERMIT_CATEGORY";
        private const string SQL_UPDATE_TRANS_STATUS =
            "UPDATE coo.CD_PERMIT_TYPE SET TRANS_STATUS_IND = @TRANS_STATUS_IND "
            + "WHERE BASE_JUR = @BASE_JUR AND PERMIT_CD = @PERMIT_CD AND PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR";
        /// <summary>
        /// Joins to the type row so that definition rows go only while their version is still
        /// marked 'P'; it must run before the type row is deleted, or the join finds nothing and
        /// the definitions stay behind.
        /// </summary>
        private const string SQL_DELETE_PENDING_DEFINITION =
            "DELETE FROM coo.CD_PERMIT_DEFINITION D USING coo.CD_PERMIT_TYPE T WHERE T.BASE_JUR = D.BASE_JUR AND T.PERMIT_CD = D.PERMIT_CD "
            + "AND T.PERMIT_SEQ_NBR = D.PERMIT_SEQ_NBR AND T.TRANS_STATUS_IND = 'P' "
            + "AND D.BASE_JUR = @BASE_JUR AND D.PERMIT_CD = @PERMIT_CD AND D.PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR";
        private const string SQL_DELETE_PENDING_TYPE =
            "DELETE FROM coo.CD_PERMIT_TYPE WHERE BASE_JUR = @BASE_JUR AND PERMIT_CD = @PERMIT_CD AND PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR "
            + "AND TRANS_STATUS_IND = 'P'";

        public CdPermitTypesDto getCdPermitTypesDtoLeatest(string baseJuris, string permitCd)
        {
            return DaoSupport.query(SQL_GET_LATEST, reader =>
            {
                CdPermitTypesDto dto = read(reader);
                // SecondSeqNbr is set to the same sequence number as the latest version read here.
                dto.SecondSeqNbr = dto.PermitSeqNbr;
                dto.TransStatusInd = DaoSupport.text(reader, "TRANS_STATUS_IND");
                return dto;
            }, "@BASE_JUR", baseJuris, "@PERMIT_CD", permitCd).FirstOrDefault();
        }

        public string getMaxPermitCode(string baseJuris, string permitCategory)
        {
            return (string)DaoSupport.scalar(SQL_GET_MAX_PERMIT_CD, "@BASE_JUR", baseJuris, "@PERMIT_CATEGORY", permitCategory);
        }

        /// <summary>
        /// Only the version matching jurisdiction, code and sequence number is changed; when none
        /// matches, nothing is changed.
        /// </summary>
        public void updateTransStatus(string baseJuris, string permitCd, int permitSeqNbr, string transStatusInd)
        {
            DaoSupport.execute(SQL_UPDATE_TRANS_STATUS, "@TRANS_STATUS_IND", transStatusInd, "@BASE_JUR", baseJuris,
                "@PERMIT_CD", permitCd, "@PERMIT_SEQ_NBR", permitSeqNbr);
        }

        public void deletePendingPermitType(string baseJuris, string permitCd, int permitSeqNbr)
        {
            // Definitions go first and the type row second, for the reason given at the definition
            // delete; a version not marked 'P' keeps both.
            DaoSupport.execute(SQL_DELETE_PENDING_DEFINITION, "@BASE_JUR", baseJuris, "@PERMIT_CD", permitCd, "@PERMIT_SEQ_NBR", permitSeqNbr);
            DaoSupport.execute(SQL_DELETE_PENDING_TYPE, "@BASE_JUR", baseJuris, "@PERMIT_CD", permitCd, "@PERMIT_SEQ_NBR", permitSeqNbr);
        }
    }
}
