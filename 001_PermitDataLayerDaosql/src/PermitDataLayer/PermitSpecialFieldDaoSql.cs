using System;
using System.Collections.Generic;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    public class PermitSpecialFieldDaoSql : PermitSpecialFieldDao
    {
        private const string SQL_GET_FIELDS =
            "SELECT FIELD_ID, FIELD_NAME, MANDATORY_F, DATA_TYPE FROM coo.CD_PERMIT_SPECIAL_FIELD WHERE PERMIT_CD = @PERMIT_CD"
            + " AND PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR AND SCREEN_ID = @SCREEN_ID AND USER_CONTROL_ID = @USER_CONTROL_ID ORDER BY FIELD_ID";
        private const string VALUE_KEY =
            " WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD AND PERMIT_CCYY = @PERMIT_CCYY AND PERMIT_MM = @PERMIT_MM"
            + " AND SEQ_NBR = @SEQ_NBR AND SUP_NBR = @SUP_NBR AND SCREEN_ID = @SCREEN_ID AND USER_CONTROL_ID = @USER_CONTROL_ID";
        private const string SQL_GET_VALUES =
            "SELECT ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, SCREEN_ID, USER_CONTROL_ID, FIELD_ID, FIELD_VALUE"
            + " FROM coo.MCS_PERMIT_SPECIAL_FIELD_VALUE" + VALUE_KEY + " ORDER BY FIELD_ID";
        private const string SQL_DELETE_VALUES = "DELETE FROM coo.MCS_PERMIT_SPECIAL_FIELD_VALUE" + VALUE_KEY;
        private const string SQL_INSERT_VALUE =
            "INSERT INTO coo.MCS_PERMIT_SPECIAL_FIELD_VALUE (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, SCREEN_ID,"
            + " USER_CONTROL_ID, FIELD_ID, FIELD_VALUE) VALUES (@ACCOUNT_NBR, @PERMIT_CD, @PERMIT_CCYY, @PERMIT_MM, @SEQ_NBR, @SUP_NBR,"
            + " @SCREEN_ID, @USER_CONTROL_ID, @FIELD_ID, @FIELD_VALUE)";

        public List<McsPermitSpecialFieldDto> getPermitSpecialFieldList(string permitCd, int permitSeqNbr, int screenId, int userControlId)
        {
            return DaoSupport.query(SQL_GET_FIELDS, reader => new McsPermitSpecialFieldDto
            {
                FieldId = Convert.ToInt32(reader["FIELD_ID"]),
                FieldName = DaoSupport.text(reader, "FIELD_NAME"),
                MandatoryF = DaoSupport.text(reader, "MANDATORY_F"),
                DataType = DaoSupport.text(reader, "DATA_TYPE")
            }, "@PERMIT_CD", permitCd, "@PERMIT_SEQ_NBR", permitSeqNbr, "@SCREEN_ID", screenId, "@USER_CONTROL_ID", userControlId);
        }

        public List<McsPermitSpecialFieldValueDto> getPermitSpecialFieldValueList(int accountNbr, string permitCd, short permitCcyy, int seqNbr,
            short supNbr, int screenId, int userControlId, short permitMm)
        {
            return DaoSupport.query(SQL_GET_VALUES, reader => new McsPermitSpecialFieldValueDto
            {
                AccountNbr = Convert.ToInt32(reader["ACCOUNT_NBR"]),
                PermitCd = DaoSupport.text(reader, "PERMIT_CD"),
                PermitCcyy = Convert.ToInt16(reader["PERMIT_CCYY"]),
                PermitMm = Convert.ToInt16(reader["PERMIT_MM"]),
                SeqNbr = Convert.ToInt32(reader["SEQ_NBR"]),
                SupNbr = Convert.ToInt16(reader["SUP_NBR"]),
                ScreenId = Convert.ToInt32(reader["SCREEN_ID"]),
                UserControlId = Convert.ToInt32(reader["USER_CONTROL_ID"]),
                FieldId = Convert.ToInt32(reader["FIELD_ID"]),
                FieldValue = DaoSupport.text(reader, "FIELD_VALUE")
            }, "@ACCOUNT_NBR", accountNbr, "@PERMIT_CD", permitCd, "@PERMIT_CCYY", permitCcyy, "@PERMIT_MM", permitMm, "@SEQ_NBR", seqNbr,
                "@SUP_NBR", supNbr, "@SCREEN_ID", screenId, "@USER_CONTROL_ID", userControlId);
        }

        public void savePermitSpecialFieldValues(int accountNbr, string permitCd, short permitCcyy, short permitMm, int seqNbr, short supNbr,
            List<McsPermitSpecialFieldValueDto> values)
        {
            HashSet<string> cleared = new HashSet<string>();
            foreach (McsPermitSpecialFieldValueDto value in values)
            {
                object[] key = { "@ACCOUNT_NBR", accountNbr, "@PERMIT_CD", permitCd, "@PERMIT_CCYY", permitCcyy, "@PERMIT_MM", permitMm,
                    "@SEQ_NBR", seqNbr, "@SUP_NBR", supNbr, "@SCREEN_ID", value.ScreenId, "@USER_CONTROL_ID", value.UserControlId };
                if (cleared.Add(value.ScreenId + "/" + value.UserControlId))
                {
                    DaoSupport.execute(SQL_DELETE_VALUES, key);
                }
                List<object> parameters = new List<object>(key) { "@FIELD_ID", value.FieldId, "@FIELD_VALUE", value.FieldValue };
                DaoSupport.execute(SQL_INSERT_VALUE, parameters.ToArray());
            }
        }
    }
}
