/*
 * Reads and writes the fee rows of permit type versions and the fee-type code rows. Every method
 * is one parameterized DaoSupport call, except the replace, which deletes and then inserts. Fee
 * rows are read through readFee and fee types through readFeeType, so the column lists in
 * SELECT_FEE and SELECT_FEE_TYPE must match those mappers. A missing expiry date is
 * DateTime.MinValue in the DTO and NULL in the table, and the code converts it both ways. The
 * five-argument list overload serves the fee engine, with its own column set and inline mapper.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    public class PermitDefFeeDaoSql : PermitDefFeeDao
    {
        private const string SELECT_FEE =
            "SELECT BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, FEE_TYPE, FEE_OPERATION, FEE_CATEGORY, ADMIN_FEE, FEE_CAL_LOGIC, "
            + "DEF_FEE_EFF_DT, DEF_FEE_EXP_DT FROM coo.CD_PERMIT_DEF_FEE ";
        private const string SQL_GET_FEES = SELECT_FEE
            + "WHERE BASE_JUR = @BASE_JUR AND PERMIT_CD = @PERMIT_CD AND PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR ORDER BY FEE_TYPE";
        /// <summary>
        /// Descending PERMIT_SEQ_NBR with LIMIT 1 picks the highest version number that has a row
        /// of this fee type, so versions without the fee type are skipped rather than counted as a
        /// miss.
        /// </summary>
        private const string SQL_GET_LATEST_FEE = SELECT_FEE
            + "WHERE BASE_JUR = @BASE_JUR AND PERMIT_CD = @PERMIT_CD AND FEE_TYPE = @FEE_TYPE ORDER BY PERMIT_SEQ_NBR DESC LIMIT 1";
        private const string SELECT_FEE_TYPE =
            "SELECT FEE_TYPE, FEE_OPERATION, FEE_CAT, FEE_DESC_E, FEE_DESC_F, GL_AC_NBR FROM coo.CD_PERMIT_FEE_TYPE ";
        private const string SQL_GET_FEE_TYPES = SELECT_FEE_TYPE + "WHERE FEE_OPERATION = @FEE_OPERATION ORDER BY FEE_DESC_E";
        private const string SQL_GET_FEE_TYPE = SELECT_FEE_TYPE + "WHERE FEE_TYPE = @FEE_TYPE";
        private const string SQL_DELETE_FEES =
            "DELETE FROM coo.CD_PERMIT_DEF_FEE WHERE BASE_JUR = @BASE_JUR AND PERMIT_CD = @PERMIT_CD AND PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR";
        private const string SQL_INSERT_FEE =
            "INSERT INTO coo.CD_PERMIT_DEF_FEE (BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, FEE_TYPE, FEE_OPERATION, FEE_CATEGORY, ADMIN_FEE, "
            + "FEE_CAL_LOGIC, DEF_FEE_EFF_DT, DEF_FEE_EXP_DT) VALUES (@BASE_JUR, @PERMIT_CD, @PERMIT_SEQ_NBR, @FEE_TYPE, @FEE_OPERATION, "
            + "@FEE_CATEGORY, @ADMIN_FEE, @FEE_CAL_LOGIC, @DEF_FEE_EFF_DT, @DEF_FEE_EXP_DT)";

        public List<PermitDefFeeDto> getPermitDefFeeDtoList(string baseJuris, string permitCd, int permitSeqNbr)
        {
            return DaoSupport.query(SQL_GET_FEES, readFee, "@BASE_JUR", baseJuris, "@PERMIT_CD", permitCd, "@PERMIT_SEQ_NBR", permitSeqNbr);
        }

        public PermitDefFeeDto getLatestPermitDefFee(string baseJuris, string permitCd, string feeType)
        {
            // FirstOrDefault turns an empty result into null, which the interface documents as the
            // no-fee case.
            return DaoSupport.query(SQL_GET_LATEST_FEE, readFee, "@BASE_JUR", baseJuris, "@PERMIT_CD", permitCd, "@FEE_TYPE", feeType).FirstOrDefault();
        }

        public List<CdPermitFeeTypeDto> getCdPermitFeeTypeDtosByFeeOperation(string feeOperation)
        {
            return DaoSupport.query(SQL_GET_FEE_TYPES, readFeeType, "@FEE_OPERATION", feeOperation);
        }

        public CdPermitFeeTypeDto getCdPermitFeeTypeDto(string feeType)
        {
            return DaoSupport.query(SQL_GET_FEE_TYPE, readFeeType, "@FEE_TYPE", feeType).FirstOrDefault();
        }

        /// <summary>
        /// Delete-then-insert replaces the whole set, so a fee of the version that is missing from
        /// fees is removed, and an empty list leaves the version with no fees. The key comes from
        /// the arguments, so BaseJur, PermitCd and PermitSeqNbr on each DTO are ignored.
        /// </summary>
        public void replacePermitDefFees(string baseJuris, string permitCd, int permitSeqNbr, List<PermitDefFeeDto> fees)
        {
            deletePermitDefFees(baseJuris, permitCd, permitSeqNbr);
            foreach (PermitDefFeeDto fee in fees)
            {
                // Dates are stored without their time part. A DefFeeExpDt of DateTime.MinValue is
                // written as NULL, the reverse of what readFee does when reading.
                DaoSupport.execute(SQL_INSERT_FEE, "@BASE_JUR", baseJuris, "@PERMIT_CD", permitCd, "@PERMIT_SEQ_NBR", permitSeqNbr,
                    "@FEE_TYPE", fee.FeeType, "@FEE_OPERATION", fee.FeeOperation, "@FEE_CATEGORY", fee.FeeCategory, "@ADMIN_FEE", fee.AdminFee,
                    "@FEE_CAL_LOGIC", fee.FeeCalLogic, "@DEF_FEE_EFF_DT", fee.DefFeeEffDt.Date,
                    "@DEF_FEE_EXP_DT", fee.DefFeeExpDt == DateTime.MinValue ? (object)null : fee.DefFeeExpDt.Date);
            }
        }

        public void deletePermitDefFees(string baseJuris, string permitCd, int permitSeqNbr)
        {
            DaoSupport.execute(SQL_DELETE_FEES, "@BASE_JUR", baseJuris, "@PERMIT_CD", permitCd, "@PERMIT_SEQ_NBR", permitSeqNbr);
        }

        private static PermitDefFeeDto readFee(DbDataReader reader)
        {
            // PERMIT_SEQ_NBR, ADMIN_FEE and DEF_FEE_EFF_DT go through Convert, which throws on
            // DBNull, so those columns must be filled; only the expiry date has a null case.
            return new PermitDefFeeDto
            {
                BaseJur = DaoSupport.text(reader, "BASE_JUR"),
                PermitCd = DaoSupport.text(reader, "PERMIT_CD"),
                PermitSeqNbr = Convert.ToInt32(reader["PERMIT_SEQ_NBR"]),
                FeeType = DaoSupport.text(reader, "FEE_TYPE"),
                FeeOperation = DaoSupport.text(reader, "FEE_OPERATION"),
                FeeCategory = DaoSupport.text(reader, "FEE_CATEGORY"),
                AdminFee = Convert.ToDecimal(reader["ADMIN_FEE"]),
                FeeCalLogic = DaoSupport.text(reader, "FEE_CAL_LOGIC"),
                DefFeeEffDt = Convert.ToDateTime(reader["DEF_FEE_EFF_DT"]),
                DefFeeExpDt = reader["DEF_FEE_EXP_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(reader["DEF_FEE_EXP_DT"])
            };
        }

        private static CdPermitFeeTypeDto readFeeType(DbDataReader reader)
        {
            return new CdPermitFeeTypeDto
            {
                FeeType = DaoSupport.text(reader, "FEE_TYPE"),
                FeeOperation = DaoSupport.text(reader, "FEE_OPERATION"),
                FeeCat = DaoSupport.text(reader, "FEE_CAT"),
                FeeDescE = DaoSupport.text(reader, "FEE_DESC_E"),
                FeeDescF = DaoSupport.text(reader, "FEE_DESC_F"),
                GlAcNbr = DaoSupport.text(reader, "GL_AC_NBR")
            };
        }

        /// <summary>The OD fee engine's rows: those of the function or of all functions, in force on the date.</summary>
        private const string SQL_GET_BILLING_FEES =
            "SELECT FEE_TYPE, FUNCTION_CD, COALESCE(FEE_BASIS, 'P') AS FEE_BASIS, COALESCE(FEE_AMT, ADMIN_FEE) AS FEE_AMT, WEIGHT_CLASS"
            + " FROM coo.CD_PERMIT_DEF_FEE WHERE BASE_JUR = @BASE_JUR AND PERMIT_CD = @PERMIT_CD AND PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR"
            + " AND (FUNCTION_CD IS NULL OR UPPER(FUNCTION_CD) = UPPER(@FUNCTION_CD))"
            + " AND DEF_FEE_EFF_DT <= @FEE_DT AND (DEF_FEE_EXP_DT IS NULL OR DEF_FEE_EXP_DT >= @FEE_DT) ORDER BY FEE_TYPE";
        /// <summary>
        /// Every fee type, ordered by code rather than by English description as in the
        /// by-operation list.
        /// </summary>
        private const string SQL_GET_ALL_FEE_TYPES = SELECT_FEE_TYPE + "ORDER BY FEE_TYPE";

        /// <summary>
        /// A row applies when its FUNCTION_CD is NULL or matches the function ignoring case, and
        /// when the fee date falls inside its effective period with both ends inclusive, so a row
        /// expiring on that date still counts. A null function is sent as an empty string, so only
        /// rows with no function code, or an empty one, match. FEE_BASIS falls back to 'P' and
        /// FEE_AMT to ADMIN_FEE. Only the five selected properties are filled.
        /// </summary>
        public List<PermitDefFeeDto> getPermitDefFeeDtoList(string baseJuris, string permitCd, int permitSeqNbr, string function, DateTime feeEffDt)
        {
            return DaoSupport.query(SQL_GET_BILLING_FEES, reader => new PermitDefFeeDto
            {
                FeeType = DaoSupport.text(reader, "FEE_TYPE"),
                FunctionCd = DaoSupport.text(reader, "FUNCTION_CD"),
                FeeBasis = DaoSupport.text(reader, "FEE_BASIS"),
                FeeAmt = Convert.ToDecimal(reader["FEE_AMT"]),
                WeightClass = DaoSupport.text(reader, "WEIGHT_CLASS")
            }, "@BASE_JUR", baseJuris, "@PERMIT_CD", permitCd, "@PERMIT_SEQ_NBR", permitSeqNbr,
               "@FUNCTION_CD", function ?? "", "@FEE_DT", feeEffDt.Date);
        }

        public List<CdPermitFeeTypeDto> getCdPermitFeeTypeDtoList()
        {
            return DaoSupport.query(SQL_GET_ALL_FEE_TYPES, readFeeType);
        }
    }
}
