/*
 * Builds a map from each function URL to its roles, joined with commas in the order the sorted
 * query returns them.
 */
using System.Collections.Generic;

namespace GenDataLayer.Dao.sql
{
    public class MvRoleFunctionDaoSql : MvRoleFunctionDao
    {
        private const string SQL_GET_ROLE_FUNCTIONS = "SELECT FUNCTION_URL, USER_ROLE FROM dbo.MV_ROLE_FUNCTION ORDER BY FUNCTION_URL, USER_ROLE";

        public Dictionary<string, string> getRolesByFunction()
        {
            Dictionary<string, string> rolesByFunction = new Dictionary<string, string>();
            foreach (string[] row in DaoSupport.query(SQL_GET_ROLE_FUNCTIONS, reader => new[] { DaoSupport.text(reader, "FUNCTION_URL"), DaoSupport.text(reader, "USER_ROLE") }))
            {
                string roles;
                // For rows (/a, ADMIN) then (/a, CLERK), the key /a becomes ADMIN and then
                // ADMIN,CLERK.
                rolesByFunction[row[0]] = rolesByFunction.TryGetValue(row[0], out roles) ? roles + "," + row[1] : row[1];
            }
            return rolesByFunction;
        }
    }
}
