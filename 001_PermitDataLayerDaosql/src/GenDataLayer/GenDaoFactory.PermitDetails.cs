/*
 * GenDaoFactory's methods for the code-table, jurisdiction, location and comment DAOs; each call
 * constructs a new SQL implementation, so callers see only the interface.
 */
namespace GenDataLayer.Dao
{
    public partial class GenDaoFactory
    {
        public static CodeTableDao getCodeTableDao()
        {
            return new sql.CodeTableDaoSql();
        }

        public static JurisdictionDao getJurisdictionDao()
        {
            return new sql.JurisdictionDaoSql();
        }

        public static CdLocationDao getCdLocationDao()
        {
            return new sql.CdLocationDaoSql();
        }

        public static CommentDao getCommentDao()
        {
            return new sql.CommentDaoSql();
        }
    }
}
