using System;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    public partial class ODSupplementDaoSql
    {
        private const string SQL_GET_SUPPLEMENT =
            "SELECT ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, APPLICATION_NBR, PERMIT_NBR, "
            + "COALESCE(TOW_TRUCK_CERTIFICATE_PATH, '') AS TOW_TRUCK_CERTIFICATE_PATH, COALESCE(QUEUE_ID, 0) AS QUEUE_ID FROM coo.MCS_PERMIT_ODOW_SUP "
            + "WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD AND PERMIT_CCYY = @PERMIT_CCYY AND SEQ_NBR = @SEQ_NBR "
            + "AND SUP_NBR = @SUP_NBR AND PERMIT_MM = @PERMIT_MM";
        private const string SQL_UPDATE_CERTIFICATE_PATH =
            "UPDATE coo.MCS_PERMIT_ODOW_SUP SET TOW_TRUCK_CERTIFICATE_PATH = @TOW_TRUCK_CERTIFICATE_PATH "
            + "WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD AND PERMIT_CCYY = @PERMIT_CCYY AND SEQ_NBR = @SEQ_NBR "
            + "AND SUP_NBR = @SUP_NBR AND PERMIT_MM = @PERMIT_MM";

        public ODSupplementDto getSupplement(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm)
        {
            return DaoSupport.query(SQL_GET_SUPPLEMENT, reader => new ODSupplementDto
            {
                AccountNbr = Convert.ToInt32(reader["ACCOUNT_NBR"]),
                PermitCode = DaoSupport.text(reader, "PERMIT_CD"),
                PermitYear = Convert.ToInt16(reader["PERMIT_CCYY"]),
                PermitMm = Convert.ToInt16(reader["PERMIT_MM"]),
                SupplimentSeqNbr = Convert.ToInt32(reader["SEQ_NBR"]),
                SuppNbr = Convert.ToInt16(reader["SUP_NBR"]),
                ApplicationNbr = Convert.ToInt32(reader["APPLICATION_NBR"]),
                PermitNbr = DaoSupport.text(reader, "PERMIT_NBR"),
                TowTruckCertificatePath = DaoSupport.text(reader, "TOW_TRUCK_CERTIFICATE_PATH"),
                QueueId = Convert.ToInt32(reader["QUEUE_ID"])
            }, "@ACCOUNT_NBR", accountNbr, "@PERMIT_CD", permitCd, "@PERMIT_CCYY", permitCcyy, "@SEQ_NBR", seqNbr, "@SUP_NBR", supNbr,
                "@PERMIT_MM", permitMm).FirstOrDefault();
        }

        public void updateTowTruckCertificatePath(ODSupplementDto supplementDto)
        {
            DaoSupport.execute(SQL_UPDATE_CERTIFICATE_PATH, "@TOW_TRUCK_CERTIFICATE_PATH", supplementDto.TowTruckCertificatePath,
                "@ACCOUNT_NBR", supplementDto.AccountNbr, "@PERMIT_CD", supplementDto.PermitCode, "@PERMIT_CCYY", supplementDto.PermitYear,
                "@SEQ_NBR", supplementDto.SupplimentSeqNbr, "@SUP_NBR", supplementDto.SuppNbr, "@PERMIT_MM", supplementDto.PermitMm);
        }
    }
}
