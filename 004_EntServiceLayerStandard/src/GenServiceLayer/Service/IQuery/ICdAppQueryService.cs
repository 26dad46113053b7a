/*
 * Declares the single lookup that lists applications as CdAppDto objects.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    /// <summary>The applications (program areas).</summary>
    public interface ICdAppQueryService
    {
        List<CdAppDto> getCdAppDtoList();
    }
}
