using System;
using System.Collections.Generic;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    public partial class PermitDaoSql : PermitDao
    {
        private const string SQL_GET_PERMITS_BY_REQUEST_NBR =
            "SELECT ODOW.SUP_NBR FROM coo.MCS_PERMIT_ODOW ODOW WHERE EXISTS (SELECT 1 FROM coo.MCS_PERMIT_ODOW_SUP SUP"
            + " WHERE SUP.APPLICATION_NBR = @APPLICATION_NBR AND SUP.ACCOUNT_NBR = ODOW.ACCOUNT_NBR AND SUP.PERMIT_CD = ODOW.PERMIT_CD"
            + " AND SUP.PERMIT_CCYY = ODOW.PERMIT_CCYY AND SUP.PERMIT_MM = ODOW.PERMIT_MM AND SUP.SEQ_NBR = ODOW.SEQ_NBR)";

        public List<ODPermitDto> getPermitDtoListByRequestNbr(int applNbr)
        {
            return DaoSupport.query(SQL_GET_PERMITS_BY_REQUEST_NBR,
                reader => new ODPermitDto { SuppNbr = Convert.ToInt16(reader["SUP_NBR"]) }, "@APPLICATION_NBR", applNbr);
        }
    }
}
