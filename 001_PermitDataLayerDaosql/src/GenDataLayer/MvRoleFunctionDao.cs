using System.Collections.Generic;

namespace GenDataLayer.Dao
{
    public interface MvRoleFunctionDao
    {
        /// <summary>
        /// Each function (dbo.MV_ROLE_FUNCTION.FUNCTION_URL) with the roles that may use it,
        /// comma-separated.
        /// </summary>
        Dictionary<string, string> getRolesByFunction();
    }
}
