using System.Collections.Generic;
using System.Xml.Linq;

namespace GenUtil.Dto.OO.Vo
{
    /// <summary>
    /// An edit rule of a rule set: its conditions (Condition elements: param, operator GT/GE/LT/LE/EQ/NE,
    /// value), all of which must hold, and what it then does (XMLValCommonVOObj).
    /// </summary>
    public class XMLEditBusinessRuleVO
    {
        public List<XElement> Conditions { get; set; }
        public XMLValCommonVO XMLValCommonVOObj { get; set; }
        public XMLBussinessRuleVO XMLBussinessRuleVOObj { get; set; }
    }
}
