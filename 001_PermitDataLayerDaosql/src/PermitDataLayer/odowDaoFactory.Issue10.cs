namespace PermitDataLayer.Dao
{
    public partial class odowDaoFactory
    {
        public static McsPermitRouteDao getMcsPermitRouteDao()
        {
            return new sql.McsPermitRouteDaoSql();
        }
    }
}
