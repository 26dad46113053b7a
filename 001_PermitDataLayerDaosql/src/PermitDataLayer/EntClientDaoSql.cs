using System;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.Enterprise;
using BusinessClientDto = Utility.Standard.Dto.Enterprise.BusinessClientDto;

namespace PermitDataLayer.Dao.sql
{
    public class EntClientDaoSql : EntClientDao
    {
        private const string SQL_GET_CLIENT_BY_CAN =
            "SELECT C.CAN, C.CLIENT_STATUS, COALESCE(C.TIN, 0) AS TIN, C.RIN_COVR_IND, COALESCE(C.PARENT_RIN, 0) AS PARENT_RIN, C.NSC_NBR, "
            + "COALESCE(C.NSC_EXEMP_CD, 'N') AS NSC_EXEMP_CD, (SELECT B.BUS_NAME FROM dbo.MCS_BUS_CLIENT B WHERE B.CAN = C.CAN ORDER BY B.UID1 DESC LIMIT 1) AS BUS_NAME "
            + "FROM dbo.MCS_CLIENT C WHERE C.CAN = @CAN ORDER BY C.UID1 DESC";

        public EntClientDto getEntClientDtoByCan(int can)
        {
            return DaoSupport.query(SQL_GET_CLIENT_BY_CAN, reader => new EntClientDto
            {
                can = Convert.ToInt32(reader["CAN"]),
                clientStatus = DaoSupport.text(reader, "CLIENT_STATUS"),
                tin = Convert.ToInt32(reader["TIN"]),
                RinCoveInd = DaoSupport.text(reader, "RIN_COVR_IND"),
                ParentRin = Convert.ToInt32(reader["PARENT_RIN"]),
                NscNo = DaoSupport.text(reader, "NSC_NBR"),
                NscExempCode = DaoSupport.text(reader, "NSC_EXEMP_CD"),
                bussClient = new BusinessClientDto { BussName = DaoSupport.text(reader, "BUS_NAME") }
            }, "@CAN", can).FirstOrDefault();
        }
    }
}
