using Utility.Standard.Util;

namespace Utility.Core.Models
{
    /// <summary>
    /// A supervisor's approval of overridable errors: the user id and password posted with the
    /// page (overrideAuthenticatorVM.OUserName, .Password) and whether they were accepted.
    /// </summary>
    public class OverrideAuthenticatorVM
    {
        public string OUserName { get; set; }
        public string Password { get; set; }
        public bool IsAuthenticated { get; set; }
        public string ErrorMsg { get; set; }
        public AppErrors Errors { get; set; }
    }
}
