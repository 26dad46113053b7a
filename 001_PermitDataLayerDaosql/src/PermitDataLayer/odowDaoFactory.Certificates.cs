/*
 * Supplies the permit ledger, document and special-condition data access objects, each a new SQL
 * implementation on every call.
 */
namespace PermitDataLayer.Dao
{
    public partial class odowDaoFactory
    {
        public static PermitLedgerDao getPermitLedgerDao()
        {
            return new sql.PermitLedgerDaoSql();
        }


        public static McsDocumentDao getMcsDocumentDao()
        {
            return new sql.McsDocumentDaoSql();
        }

        public static SpecialConditionDao getSpecialConditionDao()
        {
            return new sql.SpecialConditionDaoSql();
        }

    }
}
