using System.Collections.Generic;
using Utility.Standard.Vo;

namespace GenServiceLayer.Standard.Service.IQuery
{
    /// <summary>Jurisdictions as drop-down options (value: the code); a service of the self-registration pages and the report builder (EntGenerateReport).</summary>
    public interface ICdJurQueryService
    {
        /// <summary>All jurisdictions, a blank option first when addBlank.</summary>
        List<SelectListItemVo> getJur(bool addBlank);

        /// <summary>The jurisdictions a physical address may be in.</summary>
        List<SelectListItemVo> getPhyJur();
    }
}
