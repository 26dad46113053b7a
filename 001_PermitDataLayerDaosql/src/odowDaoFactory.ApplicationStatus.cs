/*
 * Supplies the supplement and service-provider data access objects, each a new SQL implementation
 * per call.
 */
namespace PermitDataLayer.Dao
{
    public partial class odowDaoFactory
    {
        public static ODSupplementDao getODSupplementDao()
        {
            return new sql.ODSupplementDaoSql();
        }

        public static McsPermitSrvcProviderDao getMcsPermitSrvcProviderDao()
        {
            return new sql.McsPermitSrvcProviderDaoSql();
        }
    }
}
