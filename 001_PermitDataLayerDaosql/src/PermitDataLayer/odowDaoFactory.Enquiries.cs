/*
 * Supplies the route and ruleset data access objects, each newly created per call.
 */
namespace PermitDataLayer.Dao
{
    public partial class odowDaoFactory
    {
        public static McsPermitRouteDao getMcsPermitRouteDao()
        {
            return new sql.McsPermitRouteDaoSql();
        }

        public static McsPermitRulesetDao getMcsPermitRulesetDao()
        {
            return new sql.McsPermitRulesetDaoSql();
        }
    }
}
