/*
 * Pairs a supplement's special-field values with their field names by reading the field
 * definitions and the values, then matching them on FieldId.
 */
using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class PermitSpecialFieldValueServiceImpl
    {
        public List<McsPermitSpecialFieldValueDtoVo> getPermitSpecialFieldValueVo(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr,
            int screenId, int userControlId, short permitMm, int permitDefSeqNbr)
        {
            // The definitions use permitDefSeqNbr as the version, while the values come from the
            // supplement keys.
            List<McsPermitSpecialFieldDto> fields = odowDaoFactory.getPermitSpecialFieldDao().getPermitSpecialFieldList(permitCd, permitDefSeqNbr, screenId, userControlId);
            List<McsPermitSpecialFieldValueDtoVo> values = new List<McsPermitSpecialFieldValueDtoVo>();
            foreach (McsPermitSpecialFieldValueDto value in getPermitSpecialFieldValueList(accountNbr, permitCd, permitCcyy, seqNbr, supNbr, screenId, userControlId, permitMm))
            {
                McsPermitSpecialFieldDto field = fields.Find(f => f.FieldId == value.FieldId);
                // A value with no matching definition is still returned, with a null name.
                // FieldNameF gets the same name as FieldName.
                string name = field == null ? null : field.FieldName;
                values.Add(new McsPermitSpecialFieldValueDtoVo { FieldName = name, FieldNameF = name, FieldValue = value.FieldValue });
            }
            return values;
        }
    }
}
