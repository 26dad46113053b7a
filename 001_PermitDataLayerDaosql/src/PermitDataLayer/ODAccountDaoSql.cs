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
        private const string SQL_GET_ACCOUNT_CLIENT =
            "SELECT BC.CAN, BC.BUS_NAME, BC.EMAIL_ID FROM dbo.MCS_BUS_CLIENT BC WHERE BC.CAN = @CAN ORDER BY BC.UID1 DESC LIMIT 1";

        public ODAccountDto getODAccountDtoByAccountNbr(int accountNbr)
        {
            return DaoSupport.query(SQL_GET_ACCOUNT, reader => new ODAccountDto
            {
                AccountNbr = Convert.ToInt32(reader["ACCOUNT_NBR"]),
                AccountUID = Convert.ToInt32(reader["ACCOUNT_UID"]),
                ServiceLocation = DaoSupport.text(reader, "SRVC_LOCATION") ?? ""
            }, "@ACCOUNT_NBR", accountNbr).FirstOrDefault();
        }

        public ODAccountDto getAccountDetailsByAccountNbr(int accountNbr)
        {
            return DaoSupport.query(SQL_GET_ACCOUNT_CLIENT, reader => new ODAccountDto
            {
                AccountNbr = Convert.ToInt32(reader["CAN"]),
                ODBusClientDto = new ODBusClientDto
                {
                    BussName = DaoSupport.text(reader, "BUS_NAME"),
                    emailId = DaoSupport.text(reader, "EMAIL_ID")
                }
            }, "@CAN", accountNbr).FirstOrDefault();
        }
    }
}
