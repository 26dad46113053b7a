namespace PermitDataLayer.Dao
{
    public partial class odowDaoFactory
    {
        public static PermitDao getPermitDao()
        {
            return new sql.PermitDaoSql();
        }

        public static PaymentDao getPaymentDao()
        {
            return new sql.PaymentDaoSql();
        }

        public static TransLogDao getTransLogDao()
        {
            return new sql.TransLogDaoSql();
        }
    }
}
