/*
 * Loads the drivers of one pilot vehicle service account, sorted by name, through one
 * parameterized query with an inline row mapper.
 */
using System;
using System.Collections.Generic;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    public class PermitPilotDaoSql : PermitPilotDao
    {
        private const string SQL_GET_DRIVERS =
            "SELECT DRIVER_ID, ACCOUNT_NBR, DRIVER_NAME FROM coo.MCS_PERMIT_PILOT_DRIVER WHERE ACCOUNT_NBR = @ACCOUNT_NBR ORDER BY DRIVER_NAME";

        public List<McsPermitPilotDriverDto> getDriversByAccount(int accountNbr)
        {
            // DRIVER_ID and ACCOUNT_NBR go through Convert.ToInt32, which throws on DBNull, so
            // both columns must be filled.
            return DaoSupport.query(SQL_GET_DRIVERS, reader => new McsPermitPilotDriverDto
            {
                DriverId = Convert.ToInt32(reader["DRIVER_ID"]),
                AccountNbr = Convert.ToInt32(reader["ACCOUNT_NBR"]),
                DriverName = DaoSupport.text(reader, "DRIVER_NAME")
            }, "@ACCOUNT_NBR", accountNbr);
        }
    }
}
