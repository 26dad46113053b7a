/*
 * Narrows a permit's rule sets of a collection and execution type to one screen, compared as text,
 * unless the screen id is null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace PermitServiceLayer.Service.Impl
{
    public partial class SpecialConditionServiceImpl
    {
        public List<XElement> GetRulsetCollectionByPermit(string collection, string executionType, string permitCd, string screenId, bool isInternal)
        {
            return GetRulsetCollectionByPermit(collection, executionType, permitCd).Where(r => screenId == null || attribute(r, "ScreenId") == screenId).ToList();
        }
    }
}
