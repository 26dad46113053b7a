using System;
using System.Collections.Generic;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    public class PermitDefFeeDaoSql : PermitDefFeeDao
    {
        private const string SQL_GET_FEES =
            "SELECT FEE_TYPE, FUNCTION_CD, FEE_BASIS, FEE_AMT, WEIGHT_CLASS FROM coo.CD_PERMIT_DEF_FEE "
            + "WHERE BASE_JUR = @BASE_JUR AND PERMIT_CD = @PERMIT_CD AND PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR "
            + "AND (FUNCTION_CD IS NULL OR UPPER(FUNCTION_CD) = UPPER(@FUNCTION_CD)) "
            + "AND EFF_DT <= @FEE_DT AND (EXP_DT IS NULL OR EXP_DT >= @FEE_DT) ORDER BY FEE_TYPE";

        private const string SQL_GET_FEE_TYPE =
            "SELECT FEE_TYPE, FEE_DESC_E, FEE_DESC_F, GL_AC_NBR FROM coo.CD_PERMIT_FEE_TYPE WHERE FEE_TYPE = @FEE_TYPE";

        private const string SQL_GET_FEE_TYPES =
            "SELECT FEE_TYPE, FEE_DESC_E, FEE_DESC_F, GL_AC_NBR FROM coo.CD_PERMIT_FEE_TYPE ORDER BY FEE_TYPE";

        public List<PermitDefFeeDto> getPermitDefFeeDtoList(string baseJuris, string permitCd, int permitSeqNbr, string function, DateTime feeEffDt)
        {
            return DaoSupport.query(SQL_GET_FEES, reader => new PermitDefFeeDto
            {
                FeeType = DaoSupport.text(reader, "FEE_TYPE"),
                FunctionCd = DaoSupport.text(reader, "FUNCTION_CD"),
                FeeBasis = DaoSupport.text(reader, "FEE_BASIS"),
                FeeAmt = Convert.ToDecimal(reader["FEE_AMT"]),
                WeightClass = DaoSupport.text(reader, "WEIGHT_CLASS")
            }, "@BASE_JUR", baseJuris, "@PERMIT_CD", permitCd, "@PERMIT_SEQ_NBR", permitSeqNbr,
               "@FUNCTION_CD", function ?? "", "@FEE_DT", feeEffDt.Date);
        }

        public CdPermitFeeTypeDto getCdPermitFeeTypeDto(string feeType)
        {
            return DaoSupport.query(SQL_GET_FEE_TYPE, readFeeType, "@FEE_TYPE", feeType).FirstOrDefault();
        }

        public List<CdPermitFeeTypeDto> getCdPermitFeeTypeDtoList()
        {
            return DaoSupport.query(SQL_GET_FEE_TYPES, readFeeType);
        }

        private static CdPermitFeeTypeDto readFeeType(System.Data.Common.DbDataReader reader)
        {
            return new CdPermitFeeTypeDto
            {
                FeeType = DaoSupport.text(reader, "FEE_TYPE"),
                FeeDescE = DaoSupport.text(reader, "FEE_DESC_E"),
                FeeDescF = DaoSupport.text(reader, "FEE_DESC_F"),
                GlAcNbr = DaoSupport.text(reader, "GL_AC_NBR")
            };
        }
    }
}
