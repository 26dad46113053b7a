/*
 * Lists every jurisdiction of dbo.CD_JURISDICTION ordered by JURI_CODE, reading its code and name
 * as text through DaoSupport into JurisdictionDto; the query takes no parameters.
 */
using System.Collections.Generic;
using GenUtil.Dto;

namespace GenDataLayer.Dao.sql
{
    public class JurisdictionDaoSql : JurisdictionDao
    {
        private const string SQL_GET_ALL_JURISDICTION = "SELECT JURI_CODE, JURISDICTION FROM dbo.CD_JURISDICTION ORDER BY JURI_CODE";

        public List<JurisdictionDto> getAllJurisdiction()
        {
            return DaoSupport.query(SQL_GET_ALL_JURISDICTION, reader => new JurisdictionDto
            {
                JuriCode = DaoSupport.text(reader, "JURI_CODE"),
                Jurisdiction = DaoSupport.text(reader, "JURISDICTION")
            });
        }
    }
}
