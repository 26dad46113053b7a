using System;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.Enterprise;

namespace PermitDataLayer.Dao.sql
{
    public class EntClientDaoSql : EntClientDao
    {
        private const string SQL_GET_CLIENT_BY_CAN =
            "SELECT CAN, CLIENT_STATUS FROM dbo.MCS_CLIENT WHERE CAN = @CAN ORDER BY UID1 DESC";

        public EntClientDto getEntClientDtoByCan(int can)
        {
            return DaoSupport.query(SQL_GET_CLIENT_BY_CAN, reader => new EntClientDto
            {
                can = Convert.ToInt32(reader["CAN"]),
                clientStatus = DaoSupport.text(reader, "CLIENT_STATUS")
            }, "@CAN", can).FirstOrDefault();
        }
    }
}
