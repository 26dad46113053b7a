/*
 * Writes a supplement's load and dimension record, the rows of its load chart and its axle
 * weights, and reads a permit type's load chart with code descriptions in the user's language.
 * Chart rows and axle rows are grouped by a LOAD_CHART_UID and an AXLE_UID. nextLoadChartUid and
 * nextAxleUid compute each as one more than the current maximum, so a number must be taken before
 * the rows that carry it are inserted. insertLoadDimension stores both numbers on the record.
 * Negative measures and a zero axle number are written as NULL, the reverse of how
 * fetchLoadDimensionRecord turns NULL into -1 or 0. Both chart reads share one SELECT and one row
 * mapper, loadChart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;

namespace PermitDataLayer.Dao.sql
{
    public partial class ODLoadDimensionDaoSql
    {
        /// <summary>
        /// RETURNING LD_UID makes the insert yield the new record's key, the number
        /// fetchLoadDimensionRecord later takes.
        /// </summary>
        private const string SQL_INSERT_LOAD_DIM =
            "INSERT INTO coo.MCS_PERMIT_ODOW_LOAD_DIM (LOAD_CHART_UID, AXLE_UID, NBR_OF_AXLE_PWR_UNIT, GROSS_WEIGHT_HTA_F, VCE_WEIGHT_TYPE, GROUP_WEIGHT,"
            + " OVER_ALL_WIDTH, OVER_ALL_HEIGHT, OVER_ALL_LENGTH, RAR_OVERHANG, VEH_LENGTH, TRAILER_WIDTH, TRAILER_LENGTH, MFG_RATING, BILL_LADING_NBR,"
            + " LOAD_LENGTH, LOAD_HEIGHT, LOAD_WIDTH, LD_WEIGHT, VCE_FILE_NBR, LD_DESC, MAKE, MODEL_NBR, SERIAL_NO, DISASSEMBLE_LOAD_F, UNIT_NBR_GROUP,"
            + " VIN_GROUP, PLATE_NBR_GROUP, CARRIERS_ID, VCE_AN_PERMIT_NBR, CODE_TYPE, SPECIAL_WGT_F, BRIDGE_FORMULA_F, REDUCED_LOAD_F, EXCEPTIONAL_LOAD_F, RGVW, BOOM_SCOPED)"
            + " VALUES (@LOAD_CHART_UID, @AXLE_UID, @NBR_OF_AXLE_PWR_UNIT, @GROSS_WEIGHT_HTA_F, @VCE_WEIGHT_TYPE, @GROUP_WEIGHT, @OVER_ALL_WIDTH,"
            + " @OVER_ALL_HEIGHT, @OVER_ALL_LENGTH, @RAR_OVERHANG, @VEH_LENGTH, @TRAILER_WIDTH, @TRAILER_LENGTH, @MFG_RATING, @BILL_LADING_NBR,"
            + " @LOAD_LENGTH, @LOAD_HEIGHT, @LOAD_WIDTH, @LD_WEIGHT, @VCE_FILE_NBR, @LD_DESC, @MAKE, @MODEL_NBR, @SERIAL_NO, @DISASSEMBLE_LOAD_F,"
            + " @UNIT_NBR_GROUP, @VIN_GROUP, @PLATE_NBR_GROUP, @CARRIERS_ID, @VCE_AN_PERMIT_NBR, @CODE_TYPE, @SPECIAL_WGT_F, @BRIDGE_FORMULA_F,"
            + " @REDUCED_LOAD_F, @EXCEPTIONAL_LOAD_F, @RGVW, @BOOM_SCOPED) RETURNING LD_UID";
        /// <summary>
        /// Each row carries the chart number, its permit and the axle group number. All rows of one
        /// chart are found again by LOAD_CHART_UID together with BASE_JUR, PERMIT_CD and
        /// PERMIT_SEQ_NBR.
        /// </summary>
        private const string SQL_INSERT_LOAD_CHART_VAL =
            "INSERT INTO coo.MCS_PERMIT_LOAD_CHART_VAL (LOAD_CHART_UID, BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, LOAD_TYPE, LOAD_TYPE_QTY, AXLE_UID,"
            + " NBR_OF_AXLE_PWR_UNIT, VCE_FILE_NBR, WEIGHT_SPC_ONLY, ALLWD_WIDTH_TWO_LANE, ALLWD_WIDTH_MULTI_LANE, ALLWD_HEIGHT, ALLWD_LENGTH,"
            + " WIDTH_HTA_ONLY, HEIGHT_HTA_ONLY, LENGTH_HTA_ONLY, LOAD_ID, LOAD_CATEGORY, LOAD_SUB_CATEGORY, A_LOAD_TYPE, EQUIP_TYPE, OTHER_LD_CAT,"
            + " VEHICLE_TYPE, AUTH_LOAD_DESC_E, AUTH_LOAD_DESC_F, WEIGHT_HTA_ONLY, WEIGHT_STD_ONLY, WEIGHT_ENH_ONLY, MAKE, MODEL_NBR, SERIAL_NBR,"
            + " UNIT_NBR, VIN, NBR_OF_AXLE, NBR_OF_AXLE_BOOM_DLY, REAR_OVERHANG, VCE_WEIGHT_TYPE, SPC_WGT_NBR, COMMERCIAL_VEHICLE_F)"
            + " VALUES (@LOAD_CHART_UID, @BASE_JUR, @PERMIT_CD, @PERMIT_SEQ_NBR, @LOAD_TYPE, @LOAD_TYPE_QTY, @AXLE_UID, @NBR_OF_AXLE_PWR_UNIT,"
            + " @VCE_FILE_NBR, @WEIGHT_SPC_ONLY, @ALLWD_WIDTH_TWO_LANE, @ALLWD_WIDTH_MULTI_LANE, @ALLWD_HEIGHT, @ALLWD_LENGTH, @WIDTH_HTA_ONLY,"
            + " @HEIGHT_HTA_ONLY, @LENGTH_HTA_ONLY, @LOAD_ID, @LOAD_CATEGORY, @LOAD_SUB_CATEGORY, @A_LOAD_TYPE, @EQUIP_TYPE, @OTHER_LD_CAT,"
            + " @VEHICLE_TYPE, @AUTH_LOAD_DESC_E, @AUTH_LOAD_DESC_F, @WEIGHT_HTA_ONLY, @WEIGHT_STD_ONLY, @WEIGHT_ENH_ONLY, @MAKE, @MODEL_NBR,"
            + " @SERIAL_NBR, @UNIT_NBR, @VIN, @NBR_OF_AXLE, @NBR_OF_AXLE_BOOM_DLY, @REAR_OVERHANG, @VCE_WEIGHT_TYPE, @SPC_WGT_NBR, @COMMERCIAL_VEHICLE_F)";
        private const string SQL_INSERT_AXLE_WGT =
            "INSERT INTO coo.MCS_PERMIT_AXLE_WGT (AXLE_UID, AXLE_NBR, WEIGHT, EQUIP_TYPE, NBR_OF_TIRES, TIRE_WIDTH, TIRE_RATING, MFG_RATING,"
            + " NORMAL_LOAD, REDUCED_LOAD, EXCEPTIONAL_LOAD, INTER_AXLE_SPACING) VALUES (@AXLE_UID, @AXLE_NBR, @WEIGHT, @EQUIP_TYPE, @NBR_OF_TIRES,"
            + " @TIRE_WIDTH, @TIRE_RATING, @MFG_RATING, @NORMAL_LOAD, @REDUCED_LOAD, @EXCEPTIONAL_LOAD, @INTER_AXLE_SPACING)";
        /// <summary>The chart's choices as the code tables describe them in the language (F: French).</summary>
        private const string SQL_GET_PERMIT_LOAD_CHART =
            "SELECT C.LOAD_ID, CAT.DESCRIPTION AS LOAD_CATEGORY, SUB.DESCRIPTION AS LOAD_SUB_CATEGORY, TYP.DESCRIPTION AS LOAD_TYPE,"
            + " EQP.DESCRIPTION AS EQUIP_TYPE, C.WIDTH_FILLABLE_F, C.HEIGHT_FILLABLE_F, C.LENGTH_FILLABLE_F, C.AUTH_LOAD_DESC_E, C.AUTH_LOAD_DESC_F"
            + " FROM coo.MCS_PERMIT_LOAD_CHART C"
            + " JOIN dbo.CD_CODE_TABLE CAT ON CAT.TABLE_NM = 'ALOADCAT' AND CAT.CODE = C.LOAD_CATEGORY AND CAT.LANG_PREF = @LANGUAGE"
            + " JOIN dbo.CD_CODE_TABLE SUB ON SUB.TABLE_NM = 'ALOADSCT' AND SUB.CODE = C.LOAD_SUB_CATEGORY AND SUB.LANG_PREF = @LANGUAGE"
            + " JOIN dbo.CD_CODE_TABLE TYP ON TYP.TABLE_NM IN ('ALOADTYP', 'PLOADTYP') AND TYP.CODE = C.LOAD_TYPE AND TYP.LANG_PREF = @LANGUAGE"
            + " JOIN dbo.CD_CODE_TABLE EQP ON EQP.TABLE_NM IN ('OEQUPTYP', 'PLOADETP') AND EQP.CODE = C.EQUIP_TYPE AND EQP.LANG_PREF = @LANGUAGE";

        /// <summary>
        /// Mirrors fetchLoadDimensionRecord. An AxleUid of 0 goes in as NULL, and so do negative
        /// values for the overhang, vehicle, trailer and load measures, MfgRating, LdWeigth and
        /// Rgvw; that read turns each NULL back into 0 or -1. The decimal vehicle and trailer
        /// measures are cast to double so they can pass through unset. GroupWeight and the overall
        /// sizes go in as they are, so a 0 stays 0 rather than becoming NULL.
        /// </summary>
        public int insertLoadDimension(McsPermitOdowLoadDimDto dto)
        {
            return Convert.ToInt32(DaoSupport.scalar(SQL_INSERT_LOAD_DIM,
                "@LOAD_CHART_UID", dto.LoadChartUid, "@AXLE_UID", dto.AxleUid == 0 ? (object)null : dto.AxleUid,
                "@NBR_OF_AXLE_PWR_UNIT", dto.NbrOfAxlePwrUnit, "@GROSS_WEIGHT_HTA_F", dto.GrossWeightHtaF, "@VCE_WEIGHT_TYPE", dto.VceWeightType,
                "@GROUP_WEIGHT", dto.GroupWeight, "@OVER_ALL_WIDTH", dto.OverAllWidth, "@OVER_ALL_HEIGHT", dto.OverAllHeight,
                "@OVER_ALL_LENGTH", dto.OverAllLength, "@RAR_OVERHANG", unset(dto.RAROverhang), "@VEH_LENGTH", unset((double)dto.VehLength),
                "@TRAILER_WIDTH", unset((double)dto.TrailerWidth), "@TRAILER_LENGTH", unset((double)dto.TrailerLength),
                "@MFG_RATING", dto.MfgRating < 0 ? (object)null : dto.MfgRating, "@BILL_LADING_NBR", dto.BillLadingNbr,
                "@LOAD_LENGTH", unset(dto.LoadLength), "@LOAD_HEIGHT", unset(dto.LoadHeight), "@LOAD_WIDTH", unset(dto.LoadWidth),
                "@LD_WEIGHT", dto.LdWeigth < 0 ? (object)null : dto.LdWeigth, "@VCE_FILE_NBR", dto.VceFileNbr, "@LD_DESC", dto.LdDesc,
                "@MAKE", dto.Make, "@MODEL_NBR", dto.ModelNbr, "@SERIAL_NO", dto.SerialNo, "@DISASSEMBLE_LOAD_F", dto.DisassembleLoadF,
                "@UNIT_NBR_GROUP", dto.UnitNbrGroup, "@VIN_GROUP", dto.VinGroup, "@PLATE_NBR_GROUP", dto.PlateNbrGroup,
                "@CARRIERS_ID", dto.CarrriersIdentification, "@VCE_AN_PERMIT_NBR", dto.VceAnPermitNbr, "@CODE_TYPE", dto.CodeType,
                "@SPECIAL_WGT_F", dto.SpecialWgtF, "@BRIDGE_FORMULA_F", dto.BridgeFormulaF, "@REDUCED_LOAD_F", dto.ReducedLoadF,
                "@EXCEPTIONAL_LOAD_F", dto.ExceptionalLoadF, "@RGVW", dto.Rgvw < 0 ? (object)null : dto.Rgvw, "@BOOM_SCOPED", dto.BoomScoped));
        }

        /// <summary>
        /// One more than the highest chart number in use, or 1 on an empty table: with 41 as the
        /// maximum it gives 42. Nothing is written here; the number is in use only once
        /// insertLoadChartVal stores a row with it.
        /// </summary>
        public int nextLoadChartUid()
        {
            return Convert.ToInt32(DaoSupport.scalar("SELECT COALESCE(MAX(LOAD_CHART_UID), 0) + 1 FROM coo.MCS_PERMIT_LOAD_CHART_VAL"));
        }

        /// <summary>
        /// LOAD_TYPE falls back to ALoadType and then to an empty string when LoadType is null. The
        /// axle group comes from the axleUid argument, not from row.AxleUid, and 0 is written as
        /// NULL as in insertLoadDimension.
        /// </summary>
        public void insertLoadChartVal(string baseJuris, string permitCd, int permitSeqNbr, int loadChartUid, int axleUid, PermitLoadChartValDtoVo row)
        {
            DaoSupport.execute(SQL_INSERT_LOAD_CHART_VAL, "@LOAD_CHART_UID", loadChartUid, "@BASE_JUR", baseJuris, "@PERMIT_CD", permitCd,
                "@PERMIT_SEQ_NBR", permitSeqNbr, "@LOAD_TYPE", row.LoadType ?? row.ALoadType ?? "", "@LOAD_TYPE_QTY", row.LoadTypeQuantity,
                "@AXLE_UID", axleUid == 0 ? (object)null : axleUid, "@NBR_OF_AXLE_PWR_UNIT", row.NbrOfAxlePwrUnit, "@VCE_FILE_NBR", row.VceFileNbr,
                "@WEIGHT_SPC_ONLY", row.WeightSpcOnly, "@ALLWD_WIDTH_TWO_LANE", row.AllwdWidthTwoLane, "@ALLWD_WIDTH_MULTI_LANE", row.AllwdWidthMultiLane,
                "@ALLWD_HEIGHT", row.AllwdHeight, "@ALLWD_LENGTH", row.AllwdLength, "@WIDTH_HTA_ONLY", row.WidthHtaOnly,
                "@HEIGHT_HTA_ONLY", row.HeightHtaOnly, "@LENGTH_HTA_ONLY", row.LengthHtaOnly, "@LOAD_ID", row.LoadId,
                "@LOAD_CATEGORY", row.LoadCategory, "@LOAD_SUB_CATEGORY", row.LoadSubCategory, "@A_LOAD_TYPE", row.ALoadType,
                "@EQUIP_TYPE", row.EquipType, "@OTHER_LD_CAT", row.OtherLdCat, "@VEHICLE_TYPE", row.VehicleType,
                "@AUTH_LOAD_DESC_E", row.AuthorizingLoadDescE, "@AUTH_LOAD_DESC_F", row.AuthorizingLoadDescF, "@WEIGHT_HTA_ONLY", row.WeightHtaOnly,
                "@WEIGHT_STD_ONLY", row.WeightStdOnly, "@WEIGHT_ENH_ONLY", row.WeightEnhOnly, "@MAKE", row.Make, "@MODEL_NBR", row.ModelNbr,
                "@SERIAL_NBR", row.SerialNbr, "@UNIT_NBR", row.UnitNbr, "@VIN", row.Vin, "@NBR_OF_AXLE", row.NbrOfAxle,
                "@NBR_OF_AXLE_BOOM_DLY", row.NbrOfAxleBoomDly, "@REAR_OVERHANG", row.RearOverhang, "@VCE_WEIGHT_TYPE", row.VceWeightType,
                "@SPC_WGT_NBR", row.SpcWgtNbr, "@COMMERCIAL_VEHICLE_F", row.IsCommercialVehicle);
        }

        /// <summary>
        /// Same rule as nextLoadChartUid, applied to AXLE_UID: the highest group number plus one,
        /// or 1 when no axle weight exists.
        /// </summary>
        public int nextAxleUid()
        {
            return Convert.ToInt32(DaoSupport.scalar("SELECT COALESCE(MAX(AXLE_UID), 0) + 1 FROM coo.MCS_PERMIT_AXLE_WGT"));
        }

        /// <summary>
        /// WEIGHT takes ReqWgtPerAxle, the field getMcsPermitAxleWgtDtos fills from WEIGHT.
        /// AXLE_NBR comes from the axleNbr argument, so the caller sets each axle's position in the
        /// group.
        /// </summary>
        public void insertAxleWgt(int axleUid, int axleNbr, PermitAxleWgtDtoVo axle)
        {
            DaoSupport.execute(SQL_INSERT_AXLE_WGT, "@AXLE_UID", axleUid, "@AXLE_NBR", axleNbr, "@WEIGHT", axle.ReqWgtPerAxle,
                "@EQUIP_TYPE", axle.EquipType, "@NBR_OF_TIRES", axle.NbrOfTires, "@TIRE_WIDTH", axle.TireWidth, "@TIRE_RATING", axle.TireRating,
                "@MFG_RATING", axle.MfgRating, "@NORMAL_LOAD", axle.NormalLoad, "@REDUCED_LOAD", axle.ReducedLoad,
                "@EXCEPTIONAL_LOAD", axle.ExceptionalLoad, "@INTER_AXLE_SPACING", axle.InterAxleSpacing);
        }

        /// <summary>
        /// Any languagePref other than exactly "F", including null or "f", reads English
        /// descriptions. The filters are appended after the joins of SQL_GET_PERMIT_LOAD_CHART. The
        /// inner joins drop any chart row whose category, sub-category, type or equipment code has
        /// no description in that language. autoSelectedOnly adds a fixed literal condition, not a
        /// parameter.
        /// </summary>
        public List<McsPermitLoadChartDto> getPermitLoadCharts(string baseJuris, string permitCd, int permitSeqNbr, string languagePref, bool autoSelectedOnly)
        {
            return DaoSupport.query(SQL_GET_PERMIT_LOAD_CHART + " WHERE C.BASE_JUR = @BASE_JUR AND C.PERMIT_CD = @PERMIT_CD AND C.PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR"
                + (autoSelectedOnly ? " AND C.AUTO_SELECT_F = 'Y'" : "") + " ORDER BY C.LOAD_ID", loadChart,
                "@LANGUAGE", languagePref == "F" ? "F" : "E", "@BASE_JUR", baseJuris, "@PERMIT_CD", permitCd, "@PERMIT_SEQ_NBR", permitSeqNbr);
        }

        /// <summary>
        /// Looks the chart row up by LOAD_ID alone. Gives null when the id is unknown or when a
        /// join drops the row for lack of a description.
        /// </summary>
        public McsPermitLoadChartDto getPermitLoadChart(int loadId, string languagePref)
        {
            return DaoSupport.query(SQL_GET_PERMIT_LOAD_CHART + " WHERE C.LOAD_ID = @LOAD_ID", loadChart,
                "@LANGUAGE", languagePref == "F" ? "F" : "E", "@LOAD_ID", loadId).FirstOrDefault();
        }

        /// <summary>
        /// Shared mapper for both chart reads. The category, sub-category, load type and equipment
        /// fields receive the code tables' descriptions, not the codes stored on the chart.
        /// </summary>
        private static McsPermitLoadChartDto loadChart(System.Data.Common.DbDataReader reader)
        {
            return new McsPermitLoadChartDto
            {
                LoadId = Convert.ToInt32(reader["LOAD_ID"]),
                LoadCategory = DaoSupport.text(reader, "LOAD_CATEGORY"),
                LoadSubCategory = DaoSupport.text(reader, "LOAD_SUB_CATEGORY"),
                LoadType = DaoSupport.text(reader, "LOAD_TYPE"),
                EquipType = DaoSupport.text(reader, "EQUIP_TYPE"),
                WidthFillableF = DaoSupport.text(reader, "WIDTH_FILLABLE_F"),
                HeightFillableF = DaoSupport.text(reader, "HEIGHT_FILLABLE_F"),
                LengthFillableF = DaoSupport.text(reader, "LENGTH_FILLABLE_F"),
                AuthorizingLoadDescE = DaoSupport.text(reader, "AUTH_LOAD_DESC_E"),
                AuthorizingLoadDescF = DaoSupport.text(reader, "AUTH_LOAD_DESC_F")
            };
        }

        /// <summary>A measure the record reads back as -1 when not entered is stored as NULL.</summary>
        private static object unset(double value)
        {
            // Any negative, not only -1, becomes NULL; 0 and 12.5 pass through as boxed doubles.
            return value < 0 ? (object)null : value;
        }
    }
}
