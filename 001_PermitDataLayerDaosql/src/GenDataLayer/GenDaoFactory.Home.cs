/*
 * GenDaoFactory's methods for the user, role-function and web-notification DAOs; each returns a
 * newly constructed SQL implementation on every call, with no caching.
 */
namespace GenDataLayer.Dao
{
    public partial class GenDaoFactory
    {
        public static MvUserDao getMvUserDao()
        {
            return new sql.MvUserDaoSql();
        }

        public static MvRoleFunctionDao getMvRoleFunctionDao()
        {
            return new sql.MvRoleFunctionDaoSql();
        }

        public static McsWebNotificationDao getMcsWebNotificationDao()
        {
            return new sql.McsWebNotificationDaoSql();
        }
    }
}
