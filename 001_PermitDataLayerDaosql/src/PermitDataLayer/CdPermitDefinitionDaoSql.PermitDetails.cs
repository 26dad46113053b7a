/*
 * Reads every property row of one permit type version in a jurisdiction, mapping each row to a
 * CdPermitDefinitionDto.
 */
using System;
using System.Collections.Generic;
using GenDataLayer.Dao.sql;
using GenUtil.Util.OO;

namespace PermitDataLayer.Dao.sql
{
    public partial class CdPermitDefinitionDaoSql
    {
        /// <summary>
        /// Ordered by PROPERTY_ID so the list comes back in a fixed order; a version with no
        /// properties gives an empty list.
        /// </summary>
        private const string SQL_GET_PROPERTIES =
            "SELECT BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, PROPERTY_ID, PROPERTY_VALUE FROM coo.CD_PERMIT_DEFINITION "
            + "WHERE BASE_JUR = @BASE_JUR AND PERMIT_CD = @PERMIT_CD AND PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR ORDER BY PROPERTY_ID";

        public List<CdPermitDefinitionDto> getCdPermitDefinitionDtoList(string baseJuris, string permitCd, int permitSeqNbr)
        {
            // The mapper is the same as the one in getCdPermitDefinitionDto, so a change to the
            // DTO mapping belongs in both.
            return DaoSupport.query(SQL_GET_PROPERTIES, reader => new CdPermitDefinitionDto
            {
                BaseJur = DaoSupport.text(reader, "BASE_JUR"),
                PermitCd = DaoSupport.text(reader, "PERMIT_CD"),
                PermitSeqNbr = Convert.ToInt32(reader["PERMIT_SEQ_NBR"]),
                PropertyId = Convert.ToInt32(reader["PROPERTY_ID"]),
                PropertyValue = DaoSupport.text(reader, "PROPERTY_VALUE")
            }, "@BASE_JUR", baseJuris, "@PERMIT_CD", permitCd, "@PERMIT_SEQ_NBR", permitSeqNbr);
        }
    }
}
