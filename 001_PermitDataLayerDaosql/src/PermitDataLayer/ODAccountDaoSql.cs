using System;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    public class ODAccountDaoSql : ODAccountDao
    {
        private const string SQL_GET_ACCOUNT =
            "SELECT ACCOUNT_NBR, ACCOUNT_UID, SRVC_LOCATION FROM coo.MCS_PERMIT_ACCOUNT WHERE ACCOUNT_NBR = @ACCOUNT_NBR";

        public ODAccountDto getODAccountDtoByAccountNbr(int accountNbr)
        {
            return DaoSupport.query(SQL_GET_ACCOUNT, reader => new ODAccountDto
            {
                AccountNbr = Convert.ToInt32(reader["ACCOUNT_NBR"]),
                AccountUID = Convert.ToInt32(reader["ACCOUNT_UID"]),
                ServiceLocation = DaoSupport.text(reader, "SRVC_LOCATION") ?? ""
            }, "@ACCOUNT_NBR", accountNbr).FirstOrDefault();
        }
    }
}
