using System.Collections.Generic;

namespace PermitGenUtil.Util.SpecConditionConstants
{
    /// <summary>A rule set naming the documents a transaction needs (its Code elements are document names).</summary>
    public class XMLDocBussinessRuleVO : XmlValBase
    {
        public List<string> DocumentCodeList
        {
            get { return CodeList; }
        }
    }
}
