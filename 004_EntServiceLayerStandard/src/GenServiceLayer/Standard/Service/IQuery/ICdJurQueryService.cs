using System.Collections.Generic;
using Utility.Standard.Vo;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface ICdJurQueryService
    {
        /// <summary>The jurisdictions as options, with a blank first one when addBlank is set.</summary>
        List<SelectListItemVo> getJur(bool addBlank);
    }
}
