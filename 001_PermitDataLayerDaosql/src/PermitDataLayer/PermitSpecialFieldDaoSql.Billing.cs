/*
 * Supplies the special-field values of one supplement as rule parameters, each paired with the
 * field name and data type of its definition.
 */
using System.Collections.Generic;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO.Vo;

namespace PermitDataLayer.Dao.sql
{
    public partial class PermitSpecialFieldDaoSql
    {
        /// <summary>
        /// The supplement row supplies PERMIT_DEF_SEQ_NBR, the permit type version whose field
        /// definitions are joined on screen, control and field id. The inner joins drop values that
        /// have no matching definition.
        /// </summary>
        private const string SQL_GET_RULE_PARAMS =
            "SELECT F.FIELD_NAME, V.FIELD_VALUE, F.DATA_TYPE FROM coo.MCS_PERMIT_SPECIAL_FIELD_VALUE V"
            + " INNER JOIN coo.MCS_PERMIT_ODOW_SUP S ON S.ACCOUNT_NBR = V.ACCOUNT_NBR AND S.PERMIT_CD = V.PERMIT_CD AND S.PERMIT_CCYY = V.PERMIT_CCYY"
            + " AND S.PERMIT_MM = V.PERMIT_MM AND S.SEQ_NBR = V.SEQ_NBR AND S.SUP_NBR = V.SUP_NBR"
            + " INNER JOIN coo.CD_PERMIT_SPECIAL_FIELD F ON F.PERMIT_CD = V.PERMIT_CD AND F.PERMIT_SEQ_NBR = S.PERMIT_DEF_SEQ_NBR"
            + " AND F.SCREEN_ID = V.SCREEN_ID AND F.USER_CONTROL_ID = V.USER_CONTROL_ID AND F.FIELD_ID = V.FIELD_ID"
            + " WHERE V.ACCOUNT_NBR = @ACCOUNT_NBR AND V.PERMIT_CD = @PERMIT_CD AND V.PERMIT_CCYY = @PERMIT_CCYY AND V.PERMIT_MM = @PERMIT_MM"
            + " AND V.SEQ_NBR = @SEQ_NBR AND V.SUP_NBR = @SUP_NBR ORDER BY F.FIELD_NAME";

        /// <summary>
        /// permitMm is the last parameter here, after supNbr, although the query binds it by name,
        /// so callers must pass arguments in this order.
        /// </summary>
        public List<PermitRuleParamVo> getPermitRuleParamVoList(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm)
        {
            return DaoSupport.query(SQL_GET_RULE_PARAMS, reader => new PermitRuleParamVo
            {
                ParamName = DaoSupport.text(reader, "FIELD_NAME"),
                ParamValue = DaoSupport.text(reader, "FIELD_VALUE"),
                DataType = DaoSupport.text(reader, "DATA_TYPE")
            }, "@ACCOUNT_NBR", accountNbr, "@PERMIT_CD", permitCd, "@PERMIT_CCYY", permitCcyy, "@PERMIT_MM", permitMm,
               "@SEQ_NBR", seqNbr, "@SUP_NBR", supNbr);
        }
    }
}
