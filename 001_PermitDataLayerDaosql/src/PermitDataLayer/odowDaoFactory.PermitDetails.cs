/*
 * Supplies nine data access objects: permits, addresses, contacts, accounts, special fields, bulk
 * transactions, condition links, the transaction log and load dimensions. Each call creates a new
 * SQL implementation, so callers share no object state through this factory.
 */
namespace PermitDataLayer.Dao
{
    public partial class odowDaoFactory
    {
        public static PermitDao getPermitDao()
        {
            return new sql.PermitDaoSql();
        }

        public static McsPermitAddrDao getMcsPermitAddrDao()
        {
            return new sql.McsPermitAddrDaoSql();
        }

        public static McsPermitContactsDao getMcsPermitContactsDao()
        {
            return new sql.McsPermitContactsDaoSql();
        }

        /// <summary>
        /// Returns the same class as getAccountDao.
        /// </summary>
        public static ODAccountDao getODAccountDao()
        {
            return new sql.ODAccountDaoSql();
        }

        public static PermitSpecialFieldDao getPermitSpecialFieldDao()
        {
            return new sql.PermitSpecialFieldDaoSql();
        }

        public static McsOdowBulkTransactionDao getMcsOdowBulkTransactionDao()
        {
            return new sql.McsOdowBulkTransactionDaoSql();
        }

        public static McsPermitCondLnkDefDao getMcsPermitCondLnkDefDao()
        {
            return new sql.McsPermitCondLnkDefDaoSql();
        }

        /// <summary>
        /// Each TransLogDaoSql is independent; its backOutPayment opens its own connection and
        /// transaction.
        /// </summary>
        public static TransLogDao getTransLogDao()
        {
            return new sql.TransLogDaoSql();
        }

        public static ODLoadDimensionDao getODLoadDimensionDao()
        {
            return new sql.ODLoadDimensionDaoSql();
        }
    }
}
