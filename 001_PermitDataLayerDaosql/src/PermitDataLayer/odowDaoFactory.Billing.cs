/*
 * Supplies the billing data access object, a new ODBillingDaoSql per call.
 */
namespace PermitDataLayer.Dao
{
    public partial class odowDaoFactory
    {
        public static ODBillingDao getODBillingDao()
        {
            return new sql.ODBillingDaoSql();
        }
    }
}
