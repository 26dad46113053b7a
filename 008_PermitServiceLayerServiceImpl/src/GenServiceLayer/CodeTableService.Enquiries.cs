using System.Collections.Generic;
using GenUtil.Dto;

namespace GenServiceLayer.service
{
    public partial interface CodeTableService
    {
        /// <summary>
        /// The codes of the table that the permit type version's definition property lists (a comma
        /// list of codes, e.g. property 132: the load types of a project permit); none when it lists none.
        /// </summary>
        IList<CodeTableDto> getLoadTypesforSingleTripFromPermitDef(string baseJuris, string permitCd, int propertyId, int permitSeqNbr, string tableName);
    }
}
