/*
 * Supplies the payment data access object, a new PaymentDaoSql per call.
 */
namespace PermitDataLayer.Dao
{
    public partial class odowDaoFactory
    {
        public static PaymentDao getPaymentDao()
        {
            return new sql.PaymentDaoSql();
        }
    }
}
