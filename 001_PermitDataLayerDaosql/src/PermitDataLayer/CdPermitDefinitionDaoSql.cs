/*
 * Looks up a single property of a permit type version in a jurisdiction by its property id, and
 * returns null when the definition has no such row.
 */
using System;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Util.OO;

namespace PermitDataLayer.Dao.sql
{
    public partial class CdPermitDefinitionDaoSql : CdPermitDefinitionDao
    {
        /// <summary>
        /// Same columns as SQL_GET_PROPERTIES, with PROPERTY_ID added to the filter.
        /// </summary>
        private const string SQL_GET_PROPERTY =
            "SELECT BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, PROPERTY_ID, PROPERTY_VALUE FROM coo.CD_PERMIT_DEFINITION "
            + "WHERE BASE_JUR = @BASE_JUR AND PERMIT_CD = @PERMIT_CD AND PROPERTY_ID = @PROPERTY_ID AND PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR";

        public CdPermitDefinitionDto getCdPermitDefinitionDto(string baseJuris, string permitCd, int propertyId, int permitSeqNbr)
        {
            // FirstOrDefault takes the first row if several match and null when none does.
            // PERMIT_SEQ_NBR and PROPERTY_ID must be non-null for the Convert calls.
            return DaoSupport.query(SQL_GET_PROPERTY, reader => new CdPermitDefinitionDto
            {
                BaseJur = DaoSupport.text(reader, "BASE_JUR"),
                PermitCd = DaoSupport.text(reader, "PERMIT_CD"),
                PermitSeqNbr = Convert.ToInt32(reader["PERMIT_SEQ_NBR"]),
                PropertyId = Convert.ToInt32(reader["PROPERTY_ID"]),
                PropertyValue = DaoSupport.text(reader, "PROPERTY_VALUE")
            }, "@BASE_JUR", baseJuris, "@PERMIT_CD", permitCd, "@PROPERTY_ID", propertyId, "@PERMIT_SEQ_NBR", permitSeqNbr).FirstOrDefault();
        }
    }
}
