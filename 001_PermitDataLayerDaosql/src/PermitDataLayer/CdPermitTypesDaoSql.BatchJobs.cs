/*
 * Looks up the name of a permit code's highest-numbered version in any jurisdiction, since no
 * BASE_JUR filter applies; returns null when the code has no rows.
 */
using System.Linq;
using GenDataLayer.Dao.sql;

namespace PermitDataLayer.Dao.sql
{
    public partial class CdPermitTypesDaoSql
    {
        private const string SQL_GET_PERMIT_NAME =
            "SELECT PERMIT_NAME FROM coo.CD_PERMIT_TYPE WHERE PERMIT_CD = @PERMIT_CD ORDER BY PERMIT_SEQ_NBR DESC LIMIT 1";

        public string getcdPermitType(string permitCd)
        {
            return DaoSupport.query(SQL_GET_PERMIT_NAME, reader => DaoSupport.text(reader, "PERMIT_NAME"), "@PERMIT_CD", permitCd).FirstOrDefault();
        }
    }
}
