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
            + " MFG_RATING, BILL_LADING_NBR, LOAD_LENGTH, LOAD_HEIGHT, LOAD_WIDTH, LD_WEIGHT,"
            + " LD_DESC, MAKE, MODEL_NBR, SERIAL_NO, DISASSEMBLE_LOAD_F, CARRIERS_ID, VCE_AN_PERMIT_NBR, VCE_FILE_NBR,"
            + " UNIT_NBR_GROUP, VIN_GROUP, PLATE_NBR_GROUP, RGVW, BOOM_SCOPED FROM coo.MCS_PERMIT_ODOW_LOAD_DIM WHERE LD_UID = @LD_UID";
        /// <summary>The load type in French (LOAD_TYPE_F) for French users when there is one.</summary>
        private const string SQL_GET_LOAD_CHART =
            "SELECT LOAD_CHART_UID, CASE WHEN @LANGUAGE = 'F' AND LOAD_TYPE_F IS NOT NULL THEN LOAD_TYPE_F ELSE LOAD_TYPE END AS LOAD_TYPE,"
            + " LOAD_TYPE_QTY, AXLE_UID, NBR_OF_AXLE_PWR_UNIT, VCE_FILE_NBR, WEIGHT_SPC_ONLY,"
            + " ALLWD_WIDTH_TWO_LANE, ALLWD_WIDTH_MULTI_LANE, ALLWD_HEIGHT, ALLWD_LENGTH, WIDTH_HTA_ONLY, HEIGHT_HTA_ONLY, LENGTH_HTA_ONLY,"
            + " LOAD_ID, LOAD_CATEGORY, OTHER_LD_CAT, AUTH_LOAD_DESC_E, AUTH_LOAD_DESC_F, WEIGHT_HTA_ONLY, WEIGHT_STD_ONLY,"
            + " REAR_OVERHANG, VCE_WEIGHT_TYPE"
            + " FROM coo.MCS_PERMIT_LOAD_CHART_VAL"
            + " WHERE BASE_JUR = @BASE_JUR AND PERMIT_CD = @PERMIT_CD AND PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR AND LOAD_CHART_UID = @LOAD_CHART_UID";
        private const string SQL_GET_AXLE_WEIGHTS =
            "SELECT AXLE_UID, AXLE_NBR, WEIGHT, EQUIP_TYPE, NBR_OF_TIRES, TIRE_WIDTH, TIRE_RATING, MFG_RATING, NORMAL_LOAD, REDUCED_LOAD,"
            + " EXCEPTIONAL_LOAD, INTER_AXLE_SPACING FROM coo.MCS_PERMIT_AXLE_WGT WHERE AXLE_UID = @AXLE_UID ORDER BY AXLE_NBR";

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
                LdWeigth = reader["LD_WEIGHT"] == DBNull.Value ? -1 : Convert.ToInt32(reader["LD_WEIGHT"]),
                LdDesc = DaoSupport.text(reader, "LD_DESC"),
                Make = DaoSupport.text(reader, "MAKE"),
                ModelNbr = DaoSupport.text(reader, "MODEL_NBR"),
                SerialNo = DaoSupport.text(reader, "SERIAL_NO"),
                DisassembleLoadF = DaoSupport.text(reader, "DISASSEMBLE_LOAD_F"),
                CarrriersIdentification = DaoSupport.text(reader, "CARRIERS_ID"),
                VceAnPermitNbr = DaoSupport.text(reader, "VCE_AN_PERMIT_NBR"),
                VceFileNbr = DaoSupport.text(reader, "VCE_FILE_NBR"),
                UnitNbrGroup = DaoSupport.text(reader, "UNIT_NBR_GROUP"),
                VinGroup = DaoSupport.text(reader, "VIN_GROUP"),
                PlateNbrGroup = DaoSupport.text(reader, "PLATE_NBR_GROUP"),
                Rgvw = reader["RGVW"] == DBNull.Value ? -1 : Convert.ToInt32(reader["RGVW"]),
                BoomScoped = DaoSupport.text(reader, "BOOM_SCOPED")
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
                LengthHtaOnly = DaoSupport.text(reader, "LENGTH_HTA_ONLY"),
                LoadId = reader["LOAD_ID"] == DBNull.Value ? 0 : Convert.ToInt32(reader["LOAD_ID"]),
                LoadCategory = DaoSupport.text(reader, "LOAD_CATEGORY"),
                OtherLdCat = DaoSupport.text(reader, "OTHER_LD_CAT"),
                AuthorizingLoadDescE = DaoSupport.text(reader, "AUTH_LOAD_DESC_E"),
                AuthorizingLoadDescF = DaoSupport.text(reader, "AUTH_LOAD_DESC_F"),
                WeightHtaOnly = DaoSupport.text(reader, "WEIGHT_HTA_ONLY"),
                WeightStdOnly = DaoSupport.text(reader, "WEIGHT_STD_ONLY"),
                RearOverhang = reader["REAR_OVERHANG"] == DBNull.Value ? (decimal?)null : Convert.ToDecimal(reader["REAR_OVERHANG"]),
                VceWeightType = DaoSupport.text(reader, "VCE_WEIGHT_TYPE")
            }, "@LANGUAGE", languagePref, "@BASE_JUR", baseJuris, "@PERMIT_CD", permitCd, "@PERMIT_SEQ_NBR", permitSeqNbr, "@LOAD_CHART_UID", loadChartUid);
        }

        public List<PermitAxleWgtDtoVo> getMcsPermitAxleWgtDtos(int axleUid)
        {
            return DaoSupport.query(SQL_GET_AXLE_WEIGHTS, reader => new PermitAxleWgtDtoVo
            {
                AxleUid = Convert.ToInt32(reader["AXLE_UID"]),
                AxleNbr = Convert.ToInt32(reader["AXLE_NBR"]),
                Weight = Convert.ToInt32(reader["WEIGHT"]),
                ReqWgtPerAxle = Convert.ToInt32(reader["WEIGHT"]),
                EquipType = DaoSupport.text(reader, "EQUIP_TYPE"),
                NbrOfTires = reader["NBR_OF_TIRES"] == DBNull.Value ? -1 : Convert.ToInt32(reader["NBR_OF_TIRES"]),
                TireWidth = number(reader, "TIRE_WIDTH"),
                TireRating = number(reader, "TIRE_RATING"),
                MfgRating = number(reader, "MFG_RATING"),
                NormalLoad = number(reader, "NORMAL_LOAD"),
                ReducedLoad = number(reader, "REDUCED_LOAD"),
                ExceptionalLoad = number(reader, "EXCEPTIONAL_LOAD"),
                InterAxleSpacing = number(reader, "INTER_AXLE_SPACING")
            }, "@AXLE_UID", axleUid);
        }

        /// <summary>An axle's value; -1 when not entered (NULL).</summary>
        private static decimal number(System.Data.IDataRecord reader, string column)
        {
            return reader[column] == DBNull.Value ? -1 : Convert.ToDecimal(reader[column]);
        }
    }
}
