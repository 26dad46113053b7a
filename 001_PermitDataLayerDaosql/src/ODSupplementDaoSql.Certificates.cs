/*
 * Writes only the tow truck certificate path of one supplement, found by the six key columns taken
 * from the DTO.
 */
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    public partial class ODSupplementDaoSql
    {
        private const string SQL_UPDATE_CERTIFICATE_PATH =
            "UPDATE coo.MCS_PERMIT_ODOW_SUP SET TOW_TRUCK_CERTIFICATE_PATH = @TOW_TRUCK_CERTIFICATE_PATH "
            + "WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD AND PERMIT_CCYY = @PERMIT_CCYY AND SEQ_NBR = @SEQ_NBR "
            + "AND SUP_NBR = @SUP_NBR AND PERMIT_MM = @PERMIT_MM";

        public void updateTowTruckCertificatePath(ODSupplementDto supplementDto)
        {
            // The key comes from the same DTO properties that updateBilling and updateSupplement
            // use.
            DaoSupport.execute(SQL_UPDATE_CERTIFICATE_PATH, "@TOW_TRUCK_CERTIFICATE_PATH", supplementDto.TowTruckCertificatePath,
                "@ACCOUNT_NBR", supplementDto.AccountNbr, "@PERMIT_CD", supplementDto.PermitCode, "@PERMIT_CCYY", supplementDto.PermitYear,
                "@SEQ_NBR", supplementDto.SupplimentSeqNbr, "@SUP_NBR", supplementDto.SuppNbr, "@PERMIT_MM", supplementDto.PermitMm);
        }
    }
}
