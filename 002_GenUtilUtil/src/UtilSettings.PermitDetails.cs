using System.Configuration;
using AppError = Utility.Standard.Util.AppError;

namespace GenUtil.Util
{
    public static partial class UtilSettings
    {
        /// <summary>
        /// The same catalog as IrpSettings.ApplicationMessages.
        /// </summary>
        public static AppError ApplicationMessages(string code, params string[] args)
        {
            return IrpSettings.ApplicationMessages(code, args);
        }

        /// <summary>
        /// The roles (dbo.MV_USER.USER_ROLE) whose users may override errors (comma list).
        /// </summary>
        public static string SupervisorRoles
        {
            get { return ConfigurationManager.AppSettings["SupervisorRoles"]; }
        }
    }
}
