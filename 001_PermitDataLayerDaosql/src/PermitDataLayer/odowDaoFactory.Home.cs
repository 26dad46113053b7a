/*
 * Supplies five data access objects, permit types, permit definitions, web processing, clients and
 * invoices, each a new SQL implementation on every call.
 */
namespace PermitDataLayer.Dao
{
    public partial class odowDaoFactory
    {
        public static CdPermitTypesDao getCdPermitTypesDao()
        {
            return new sql.CdPermitTypesDaoSql();
        }

        public static CdPermitDefinitionDao getCdPermitDefinitionDao()
        {
            return new sql.CdPermitDefinitionDaoSql();
        }

        /// <summary>
        /// The one WebProcessingDaoSql object carries the members of all its partial files, both
        /// the count check and the per-supplement read and save.
        /// </summary>
        public static WebProcessingDao getWebProcessingDao()
        {
            return new sql.WebProcessingDaoSql();
        }

        public static EntClientDao getEntClientDao()
        {
            return new sql.EntClientDaoSql();
        }

        public static EntInvoiceDao getEntInvoiceDao()
        {
            return new sql.EntInvoiceDaoSql();
        }
    }
}
