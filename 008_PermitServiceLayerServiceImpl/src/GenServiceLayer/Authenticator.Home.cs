using System.Collections.Generic;
using System.Linq;
using GenDataLayer.Dao;
using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;

namespace GenServiceLayer.Util
{
    /// <summary>
    /// Checks of a user signing in (the permit app's own sign-in page, MCSLogin.aspx) and of what the
    /// signed-in user may reach (the accessible menu, ADACMenu).
    /// </summary>
    public static partial class Authenticator
    {
        /// <summary>
        /// True when the password is the user's (dbo.MV_USER_SECURITY).
        /// </summary>
        public static bool ValidateUser(string userId, string password)
        {
            MvUserSecurityDto security = GenDaoFactory.getMvUserSecurityDao().getMvUserSecurityDtoByUserId(userId);
            return security != null && security.UserPassword == password;
        }

        /// <summary>
        /// True when the user is a user of the permit app (dbo.MV_USER), internal or external.
        /// </summary>
        public static bool VerifyInternalExternal(string userId, ProfileItem profileItem)
        {
            return GenServiceFactory.getMvUserService().getMvUserDto(userId) != null;
        }
    
        /// <summary>
        /// The functions whose use is limited to some roles (dbo.MV_ROLE_FUNCTION), each with
        /// those roles, comma-separated. The application's code (e.g. ODOWOutter) does not narrow
        /// them: the table holds the functions of every application.
        /// </summary>
        public static Dictionary<string, string> GiveAllActions(string applicationCode)
        {
            return GenDaoFactory.getMvRoleFunctionDao().getRolesByFunction();
        }

        /// <summary>
        /// True when the signed-in user may reach the target: one not limited to roles
        /// (allActionRoles, from GiveAllActions), or one limited to roles that include the user's.
        /// </summary>
        public static bool CanClientAccess(string target, Dictionary<string, string> allActionRoles)
        {
            string roles;
            return !allActionRoles.TryGetValue(target, out roles) || roles.Split(',').Contains(UtilSettings.SessionContext.Role);
        }

        /// <summary>
        /// True when the signed-in user is internal (ministry staff).
        /// </summary>
        public static bool IsInternal()
        {
            return UtilSettings.SessionContext.IsInternal;
        }
    }

    /// <summary>
    /// Roles (dbo.MV_USER.USER_ROLE) that the accessible menu treats apart.
    /// </summary>
    public static partial class CustomRoles
    {
        /// <summary>A service provider, who works on a carrier's account once one is selected.</summary>
        public const string ProcessingAgent = "SRVC_PRVDR";
        /// <summary>A correspondent, who may not use the IRP, IFTA and permit functions.</summary>
        public const string CorrespondAgent = "CORRESPOND_AGENT";
    }
}
