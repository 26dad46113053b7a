using System;

namespace PermitWebApp.UserControl
{
    /// <summary>
    /// The row a rule-editing control hands to its page: the permit type version and the row's rule
    /// group (serialized) or dynamic code.
    /// </summary>
    public class PermitArgument : EventArgs
    {
        public string PermitCode { get; set; }
        public int PermitSequence { get; set; }
        public string PermitRuleGroupVos { get; set; }
        public string ExcludeParamCategory { get; set; }
        public PermitDynamicRuleDtoVO PermitDynamicRuleDtoVOData { get; set; }
    }
}
