using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The special fields of the permit types (coo.CD_PERMIT_SPECIAL_FIELD) and their values on the
    /// supplements (coo.MCS_PERMIT_SPECIAL_FIELD_VALUE).
    /// </summary>
    public interface PermitSpecialFieldDao
    {
        List<McsPermitSpecialFieldDto> getPermitSpecialFieldList(string permitCd, int permitSeqNbr, int screenId, int userControlId);

        List<McsPermitSpecialFieldValueDto> getPermitSpecialFieldValueList(int accountNbr, string permitCd, short permitCcyy, int seqNbr,
            short supNbr, int screenId, int userControlId, short permitMm);

        /// <summary>Replaces the supplement's values of the values' screens and controls.</summary>
        void savePermitSpecialFieldValues(int accountNbr, string permitCd, short permitCcyy, short permitMm, int seqNbr, short supNbr,
            List<McsPermitSpecialFieldValueDto> values);
    }
}
