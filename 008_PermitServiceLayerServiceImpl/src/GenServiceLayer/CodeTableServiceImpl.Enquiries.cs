/*
 * Keeps the codes of a table that a permit definition property lists as comma-separated text,
 * filtering the full table in memory.
 */
using System.Collections.Generic;
using System.Linq;
using GenUtil.Dto;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;

namespace GenServiceLayer.service.Impl
{
    public partial class CodeTableServiceImpl
    {
        public IList<CodeTableDto> getLoadTypesforSingleTripFromPermitDef(string baseJuris, string permitCd, int propertyId, int permitSeqNbr, string tableName)
        {
            CdPermitDefinitionDto definition = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(baseJuris, permitCd, propertyId, permitSeqNbr);
            // Entries are trimmed, so "A, B" matches A and B; no definition or no value means an
            // empty result.
            string[] codes = definition == null || definition.PropertyValue == null ? new string[0] : definition.PropertyValue.Split(',').Select(code => code.Trim()).ToArray();
            return getAllCodeTable(tableName).Where(dto => codes.Contains(dto.TableCode)).ToList();
        }
    }
}
