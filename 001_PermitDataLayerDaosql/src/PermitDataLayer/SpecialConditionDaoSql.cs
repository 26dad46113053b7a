/*
 * Reads the permit conditions flagged LOAD_F 'Y', ordered by CONDITION_ID, and maps each row to a
 * PermitConditionsDtoVo with its id and its English and French texts, read through
 * DaoSupport.text.
 */
using System;
using System.Collections.Generic;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO.Vo;

namespace PermitDataLayer.Dao.sql
{
    public class SpecialConditionDaoSql : SpecialConditionDao
    {
        private const string SQL_GET_FOR_LOAD =
            "SELECT CONDITION_ID, EN_TEXT, FR_TEXT FROM coo.MCS_PERMIT_CONDITION WHERE LOAD_F = 'Y' ORDER BY CONDITION_ID";

        public List<PermitConditionsDtoVo> getMcsPermitConditionsForLoad()
        {
            // Convert.ToInt32 throws InvalidCastException on a null CONDITION_ID (DBNull), so a
            // row without an id fails the whole load.
            return DaoSupport.query(SQL_GET_FOR_LOAD, reader => new PermitConditionsDtoVo
            {
                ConditionId = Convert.ToInt32(reader["CONDITION_ID"]),
                EnText = DaoSupport.text(reader, "EN_TEXT"),
                FrText = DaoSupport.text(reader, "FR_TEXT")
            });
        }
    }
}
