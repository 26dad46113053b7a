using Utility.Standard.Util;

namespace Utility.Core.Models
{
    /// <summary>A supervisor's override of the overridable errors of a page (see OverrideAuthenticatorFilter).</summary>
    public class OverrideAuthenticatorVM
    {
        public bool IsAuthenticated { get; set; }
        public AppErrors Errors { get; set; }
    }
}
