/*
 * Reads every office row of dbo.CD_LOCATION, ordered by LOC_ID, into a list of CdLocationDto. The
 * query takes no parameters, and each of the seven columns is read as text through DaoSupport.text
 * into its matching property.
 */
using System.Collections.Generic;
using GenUtil.Dto.Enterprise;

namespace GenDataLayer.Dao.sql
{
    public class CdLocationDaoSql : CdLocationDao
    {
        private const string SQL_GET_LOCATIONS =
            "SELECT LOC_ID, LOC_NAME, OFF_TYPE, ADDRESS, CITY, JUR, POST_CD FROM dbo.CD_LOCATION ORDER BY LOC_ID";

        public List<CdLocationDto> getCdLocationDtoList()
        {
            return DaoSupport.query(SQL_GET_LOCATIONS, reader => new CdLocationDto
            {
                LocId = DaoSupport.text(reader, "LOC_ID"),
                LocName = DaoSupport.text(reader, "LOC_NAME"),
                OffType = DaoSupport.text(reader, "OFF_TYPE"),
                Address = DaoSupport.text(reader, "ADDRESS"),
                City = DaoSupport.text(reader, "CITY"),
                Jur = DaoSupport.text(reader, "JUR"),
                PostCd = DaoSupport.text(reader, "POST_CD")
            });
        }
    }
}
