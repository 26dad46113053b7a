using System.Collections.Generic;

namespace PermitGenUtil.Util
{
    /// <summary>A work group (a role) and the groups it may assign work to.</summary>
    public class WorkGroup
    {
        public string GroupName { get; set; }
        [System.Xml.Serialization.XmlArrayItem("Group")]
        public List<string> AssignToGroups { get; set; }
    }
}
