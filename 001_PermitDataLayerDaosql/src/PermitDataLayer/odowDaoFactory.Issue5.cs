namespace PermitDataLayer.Dao
{
    public partial class odowDaoFactory
    {
        public static PermitDao getPermitDao()
        {
            return new sql.PermitDaoSql();
        }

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

        public static McsPermitContactsDao getMcsPermitContactsDao()
        {
            return new sql.McsPermitContactsDaoSql();
        }

        public static TransLogDao getTransLogDao()
        {
            return new sql.TransLogDaoSql();
        }

        public static CdsDao getCdsDao()
        {
            return new sql.CdsDaoSql();
        }
    }
}
