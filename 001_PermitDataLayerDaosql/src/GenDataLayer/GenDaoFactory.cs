namespace GenDataLayer.Dao
{
    public class GenDaoFactory
    {
        public static ExceptionLogsDao getExceptionLogsDao()
        {
            return new sql.ExceptionLogsDaoSql();
        }
    }
}
