/*
 * Supplies four data access objects, account, restriction notification, work queue and Cds, each a
 * new SQL implementation on every call.
 */
namespace PermitDataLayer.Dao
{
    public partial class odowDaoFactory
    {
        /// <summary>
        /// Returns the same class as getODAccountDao.
        /// </summary>
        public static ODAccountDao getAccountDao()
        {
            return new sql.ODAccountDaoSql();
        }

        public static McsPermitRestrictionNotificationDao getMcsPermitRestrictionNotificationDao()
        {
            return new sql.McsPermitRestrictionNotificationDaoSql();
        }

        public static ODWorkQueueDao getODWorkQueueDao()
        {
            return new sql.ODWorkQueueDaoSql();
        }

        public static CdsDao getCdsDao()
        {
            return new sql.CdsDaoSql();
        }
    }
}
