using System;
using System.Collections.Generic;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;

namespace PermitDataLayer.Dao.sql
{
    public class ODLoadDimensionDaoSql : ODLoadDimensionDao
    {
        private const string SQL_GET_LOAD_DIM =
            "SELECT LD_UID, LOAD_CHART_UID, AXLE_UID, NBR_OF_AXLE_PWR_UNIT, GROSS_WEIGHT_HTA_F, VCE_WEIGHT_TYPE,"
            + " GROUP_WEIGHT, OVER_ALL_WIDTH, OVER_ALL_HEIGHT, OVER_ALL_LENGTH, RAR_OVERHANG, VEH_LENGTH, TRAILER_WIDTH, TRAILER_LENGTH,"
            + " MFG_RATING, BILL_LADING_NBR, LOAD_LENGTH, LOAD_HEIGHT, LOAD_WIDTH, LD_WEIGHT FROM coo.MCS_PERMIT_ODOW_LOAD_DIM WHERE LD_UID = @LD_UID";
        /// <summary>The load type in French (LOAD_TYPE_F) for French users when there is one.</summary>
        private const string SQL_GET_LOAD_CHART =
            "SELECT LOAD_CHART_UID, CASE WHEN @LANGUAGE = 'F' AND LOAD_TYPE_F IS NOT NULL THEN LOAD_TYPE_F ELSE LOAD_TYPE END AS LOAD_TYPE,"
            + " LOAD_TYPE_QTY, AXLE_UID, NBR_OF_AXLE_PWR_UNIT, VCE_FILE_NBR, WEIGHT_SPC_ONLY,"
            + " ALLWD_WIDTH_TWO_LANE, ALLWD_WIDTH_MULTI_LANE, ALLWD_HEIGHT, ALLWD_LENGTH, WIDTH_HTA_ONLY, HEIGHT_HTA_ONLY, LENGTH_HTA_ONLY"
            + " FROM coo.MCS_PERMIT_LOAD_CHART_VAL"
            + " WHERE BASE_JUR = @BASE_JUR AND PERMIT_CD = @PERMIT_CD AND PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR AND LOAD_CHART_UID = @LOAD_CHART_UID";
        private const string SQL_GET_AXLE_WEIGHTS =
            "SELECT AXLE_UID, AXLE_NBR, WEIGHT FROM coo.MCS_PERMIT_AXLE_WGT WHERE AXLE_UID = @AXLE_UID ORDER BY AXLE_NBR";

        public McsPermitOdowLoadDimDto fetchLoadDimensionRecord(int ldUid)
        {
            return DaoSupport.query(SQL_GET_LOAD_DIM, reader => new McsPermitOdowLoadDimDto
            {
                LdUid = Convert.ToInt32(reader["LD_UID"]),
                LoadChartUid = reader["LOAD_CHART_UID"] == DBNull.Value ? 0 : Convert.ToInt32(reader["LOAD_CHART_UID"]),
                AxleUid = reader["AXLE_UID"] == DBNull.Value ? 0 : Convert.ToInt32(reader["AXLE_UID"]),
                NbrOfAxlePwrUnit = reader["NBR_OF_AXLE_PWR_UNIT"] == DBNull.Value ? 0 : Convert.ToInt32(reader["NBR_OF_AXLE_PWR_UNIT"]),
                GrossWeightHtaF = DaoSupport.text(reader, "GROSS_WEIGHT_HTA_F"),
                VceWeightType = DaoSupport.text(reader, "VCE_WEIGHT_TYPE"),
                GroupWeight = reader["GROUP_WEIGHT"] == DBNull.Value ? 0 : Convert.ToDouble(reader["GROUP_WEIGHT"]),
                OverAllWidth = reader["OVER_ALL_WIDTH"] == DBNull.Value ? 0 : Convert.ToDecimal(reader["OVER_ALL_WIDTH"]),
                OverAllHeight = reader["OVER_ALL_HEIGHT"] == DBNull.Value ? 0 : Convert.ToDecimal(reader["OVER_ALL_HEIGHT"]),
                OverAllLength = reader["OVER_ALL_LENGTH"] == DBNull.Value ? 0 : Convert.ToDecimal(reader["OVER_ALL_LENGTH"]),
                RAROverhang = reader["RAR_OVERHANG"] == DBNull.Value ? -1 : Convert.ToDouble(reader["RAR_OVERHANG"]),
                VehLength = reader["VEH_LENGTH"] == DBNull.Value ? -1 : Convert.ToDecimal(reader["VEH_LENGTH"]),
                TrailerWidth = reader["TRAILER_WIDTH"] == DBNull.Value ? -1 : Convert.ToDecimal(reader["TRAILER_WIDTH"]),
                TrailerLength = reader["TRAILER_LENGTH"] == DBNull.Value ? -1 : Convert.ToDecimal(reader["TRAILER_LENGTH"]),
                MfgRating = reader["MFG_RATING"] == DBNull.Value ? -1 : Convert.ToInt32(reader["MFG_RATING"]),
                BillLadingNbr = DaoSupport.text(reader, "BILL_LADING_NBR"),
                LoadLength = reader["LOAD_LENGTH"] == DBNull.Value ? -1 : Convert.ToDouble(reader["LOAD_LENGTH"]),
                LoadHeight = reader["LOAD_HEIGHT"] == DBNull.Value ? -1 : Convert.ToDouble(reader["LOAD_HEIGHT"]),
                LoadWidth = reader["LOAD_WIDTH"] == DBNull.Value ? -1 : Convert.ToDouble(reader["LOAD_WIDTH"]),
                LdWeigth = reader["LD_WEIGHT"] == DBNull.Value ? -1 : Convert.ToInt32(reader["LD_WEIGHT"])
            }, "@LD_UID", ldUid).FirstOrDefault();
        }

        public List<PermitLoadChartValDtoVo> GetPermitLoadChartValDtoVos(string baseJuris, string permitCd, int permitSeqNbr, int loadChartUid, string languagePref)
        {
            return DaoSupport.query(SQL_GET_LOAD_CHART, reader => new PermitLoadChartValDtoVo
            {
                LoadChartUid = Convert.ToInt32(reader["LOAD_CHART_UID"]),
                LoadType = DaoSupport.text(reader, "LOAD_TYPE"),
                LoadTypeQuantity = reader["LOAD_TYPE_QTY"] == DBNull.Value ? 0 : Convert.ToInt32(reader["LOAD_TYPE_QTY"]),
                AxleUid = reader["AXLE_UID"] == DBNull.Value ? 0 : Convert.ToInt32(reader["AXLE_UID"]),
                NbrOfAxlePwrUnit = reader["NBR_OF_AXLE_PWR_UNIT"] == DBNull.Value ? 0 : Convert.ToInt32(reader["NBR_OF_AXLE_PWR_UNIT"]),
                VceFileNbr = DaoSupport.text(reader, "VCE_FILE_NBR"),
                WeightSpcOnly = DaoSupport.text(reader, "WEIGHT_SPC_ONLY"),
                AllwdWidthTwoLane = reader["ALLWD_WIDTH_TWO_LANE"] == DBNull.Value ? 0 : Convert.ToDecimal(reader["ALLWD_WIDTH_TWO_LANE"]),
                AllwdWidthMultiLane = reader["ALLWD_WIDTH_MULTI_LANE"] == DBNull.Value ? 0 : Convert.ToDecimal(reader["ALLWD_WIDTH_MULTI_LANE"]),
                AllwdHeight = reader["ALLWD_HEIGHT"] == DBNull.Value ? 0 : Convert.ToDecimal(reader["ALLWD_HEIGHT"]),
                AllwdLength = reader["ALLWD_LENGTH"] == DBNull.Value ? 0 : Convert.ToDecimal(reader["ALLWD_LENGTH"]),
                WidthHtaOnly = DaoSupport.text(reader, "WIDTH_HTA_ONLY"),
                HeightHtaOnly = DaoSupport.text(reader, "HEIGHT_HTA_ONLY"),
                LengthHtaOnly = DaoSupport.text(reader, "LENGTH_HTA_ONLY")
            }, "@LANGUAGE", languagePref, "@BASE_JUR", baseJuris, "@PERMIT_CD", permitCd, "@PERMIT_SEQ_NBR", permitSeqNbr, "@LOAD_CHART_UID", loadChartUid);
        }

        public List<PermitAxleWgtDtoVo> getMcsPermitAxleWgtDtos(int axleUid)
        {
            return DaoSupport.query(SQL_GET_AXLE_WEIGHTS, reader => new PermitAxleWgtDtoVo
            {
                AxleUid = Convert.ToInt32(reader["AXLE_UID"]),
                AxleNbr = Convert.ToInt32(reader["AXLE_NBR"]),
                Weight = Convert.ToInt32(reader["WEIGHT"])
            }, "@AXLE_UID", axleUid);
        }
    }
}
