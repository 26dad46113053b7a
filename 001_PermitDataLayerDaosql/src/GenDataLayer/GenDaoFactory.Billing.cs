/*
 * GenDaoFactory's methods for the cart, credit-escrow and payment DAOs; every call creates a new
 * SQL instance, nothing cached.
 */
namespace GenDataLayer.Dao
{
    public partial class GenDaoFactory
    {
        public static MvCartDao getMvCartDao()
        {
            return new sql.MvCartDaoSql();
        }

        public static MvCustCrEscrowDao getMvCustCrEscrowDao()
        {
            return new sql.MvCustCrEscrowDaoSql();
        }

        public static EntPaymentDao getEntPaymentDao()
        {
            return new sql.EntPaymentDaoSql();
        }
    }
}
