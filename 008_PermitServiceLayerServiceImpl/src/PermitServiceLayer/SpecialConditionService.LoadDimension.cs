using System.Collections.Generic;
using System.Xml.Linq;

namespace PermitServiceLayer.Service
{
    public partial interface SpecialConditionService
    {
        /// <summary>The permit type's rule sets of a collection that run at the execution type (screenId: of that screen only, when given).</summary>
        List<XElement> GetRulsetCollectionByPermit(string collection, string executionType, string permitCd, string screenId, bool isInternal);
    }
}
