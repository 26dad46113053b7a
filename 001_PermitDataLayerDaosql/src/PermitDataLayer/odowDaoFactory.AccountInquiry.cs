/*
 * Supplies a permit-pilot data access object, a new PermitPilotDaoSql on each call.
 */
namespace PermitDataLayer.Dao
{
    public partial class odowDaoFactory
    {
        public static PermitPilotDao getPermitPilotDao()
        {
            return new sql.PermitPilotDaoSql();
        }
    }
}
