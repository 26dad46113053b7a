/*
 * Reads and writes the single web-processing row of a supplement, identified by the six-part
 * supplement key. A read returns the first matching row, or a fresh DTO when none exists. A save
 * inserts when WebProcessId is 0 and otherwise updates by that id. The private key helper supplies
 * the same key parameters to the read and the insert.
 */
using System;
using System.Linq;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    public partial class WebProcessingDaoSql
    {
        /// <summary>
        /// Shared key condition; its parameter names match the pairs that key() builds.
        /// </summary>
        private const string SUP_KEY =
            "ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD AND PERMIT_CCYY = @PERMIT_CCYY AND PERMIT_MM = @PERMIT_MM"
            + " AND SEQ_NBR = @SEQ_NBR AND SUP_NBR = @SUP_NBR";
        private const string SQL_GET_WEB_PROCESS =
            "SELECT WEB_PROCESS_ID, STATUS_IND, SRVC_LOCATION FROM coo.MCS_PERMIT_WEB_PROCESS WHERE " + SUP_KEY;
        private const string SQL_INSERT_WEB_PROCESS =
            "INSERT INTO coo.MCS_PERMIT_WEB_PROCESS (STATUS_IND, SRVC_LOCATION, ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR)"
            + " VALUES (@STATUS_IND, @SRVC_LOCATION, @ACCOUNT_NBR, @PERMIT_CD, @PERMIT_CCYY, @PERMIT_MM, @SEQ_NBR, @SUP_NBR)";
        private const string SQL_UPDATE_WEB_PROCESS =
            "UPDATE coo.MCS_PERMIT_WEB_PROCESS SET STATUS_IND = @STATUS_IND, SRVC_LOCATION = @SRVC_LOCATION WHERE WEB_PROCESS_ID = @WEB_PROCESS_ID";

        public PermitWebProcessDto getMcsPermitWebProcessDto(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm)
        {
            // Without ORDER BY, when several rows match, the one that comes back first from the
            // reader is used and the rest are ignored.
            return GenDataLayer.Dao.sql.DaoSupport.query(SQL_GET_WEB_PROCESS, reader => new PermitWebProcessDto
            {
                WebProcessId = Convert.ToInt32(reader["WEB_PROCESS_ID"]),
                StatusInd = GenDataLayer.Dao.sql.DaoSupport.text(reader, "STATUS_IND"),
                SrvcLocation = GenDataLayer.Dao.sql.DaoSupport.text(reader, "SRVC_LOCATION")
            }, key(accountNbr, permitCd, permitCcyy, seqNbr, supNbr, permitMm)).FirstOrDefault() ?? new PermitWebProcessDto();
        }

        public void saveMcsPermitWebProcessDto(PermitWebProcessDto dto, int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm)
        {
            // The insert does not put the new id back into dto, so saving the same new DTO a
            // second time inserts another row.
            if (dto.WebProcessId == 0)
            {
                // Joins the status and location pairs with the key pairs into one flat name/value
                // array for DaoSupport.execute.
                object[] parameters = new object[] { "@STATUS_IND", dto.StatusInd, "@SRVC_LOCATION", dto.SrvcLocation }
                    .Concat(key(accountNbr, permitCd, permitCcyy, seqNbr, supNbr, permitMm)).ToArray();
                GenDataLayer.Dao.sql.DaoSupport.execute(SQL_INSERT_WEB_PROCESS, parameters);
            }
            else
            {
                // Only WebProcessId locates the row, so the key arguments are not used on this
                // path.
                GenDataLayer.Dao.sql.DaoSupport.execute(SQL_UPDATE_WEB_PROCESS, "@STATUS_IND", dto.StatusInd, "@SRVC_LOCATION", dto.SrvcLocation,
                    "@WEB_PROCESS_ID", dto.WebProcessId);
            }
        }

        /// <summary>
        /// Parameters are bound by name, so the order of the pairs does not need to follow the
        /// column order in the SQL.
        /// </summary>
        private static object[] key(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm)
        {
            return new object[] { "@ACCOUNT_NBR", accountNbr, "@PERMIT_CD", permitCd, "@PERMIT_CCYY", permitCcyy, "@PERMIT_MM", permitMm,
                "@SEQ_NBR", seqNbr, "@SUP_NBR", supNbr };
        }
    }
}
