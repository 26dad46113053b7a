using System.Collections.Generic;

namespace PermitGenUtil.Util
{
    /// <summary>The workflow table (WorkFlowEditMatrix.xml): the work groups and the default assignment of each queue type.</summary>
    public class WorkFlowEditMatrix
    {
        public List<WorkGroup> WorkGroups { get; set; }
        public List<Assignment> DefaultAssignments { get; set; }
    }
}
