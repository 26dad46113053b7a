/*
 * Two GenDaoFactory methods; each call creates and returns a new SQL DAO, with nothing cached.
 */
namespace GenDataLayer.Dao
{
    public partial class GenDaoFactory
    {
        public static MvUserSecurityDao getMvUserSecurityDao()
        {
            return new sql.MvUserSecurityDaoSql();
        }

        public static UICMasterDao getUICMasterDao()
        {
            return new sql.UICMasterDaoSql();
        }
    }
}
