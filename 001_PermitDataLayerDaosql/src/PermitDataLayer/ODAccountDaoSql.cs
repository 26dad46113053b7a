using System;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    public class ODAccountDaoSql : ODAccountDao
    {
        private const string SQL_GET_ACCOUNT =
            "SELECT BC.CAN, BC.BUS_NAME, BC.EMAIL_ID FROM dbo.MCS_BUS_CLIENT BC WHERE BC.CAN = @CAN ORDER BY BC.UID1 DESC LIMIT 1";

        public ODAccountDto getAccountDetailsByAccountNbr(int accountNbr)
        {
            return DaoSupport.query(SQL_GET_ACCOUNT, reader => new ODAccountDto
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
