namespace PermitDataLayer.Dao
{
    public partial class odowDaoFactory
    {
        public static PermitLedgerDao getPermitLedgerDao()
        {
            return new sql.PermitLedgerDaoSql();
        }
    }
}
