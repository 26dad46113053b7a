using System.Collections.Generic;

namespace PermitGenUtil.Util
{
    /// <summary>
    /// The default assignment of a queue type (a permit category): its default work group, the groups
    /// that may work it, and the days before the permit's start within which it is not held (0: never held).
    /// </summary>
    public class Assignment
    {
        public string QueueType { get; set; }
        public string DefaultGroup { get; set; }
        [System.Xml.Serialization.XmlArrayItem("Group")]
        public List<string> WorkGroups { get; set; }
        public string QueueHoldDays { get; set; }
    }
}
