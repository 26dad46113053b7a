namespace PermitDataLayer.Dao
{
    public partial class odowDaoFactory
    {
        public static PermitDefFeeDao getPermitDefFeeDao()
        {
            return new sql.PermitDefFeeDaoSql();
        }

        public static ODBillingDao getODBillingDao()
        {
            return new sql.ODBillingDaoSql();
        }
    }
}
