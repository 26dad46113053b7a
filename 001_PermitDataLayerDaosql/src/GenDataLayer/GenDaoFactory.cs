/*
 * GenDaoFactory's exception-log method; each call creates a new ExceptionLogsDaoSql.
 */
namespace GenDataLayer.Dao
{
    public partial class GenDaoFactory
    {
        public static ExceptionLogsDao getExceptionLogsDao()
        {
            return new sql.ExceptionLogsDaoSql();
        }
    }
}
