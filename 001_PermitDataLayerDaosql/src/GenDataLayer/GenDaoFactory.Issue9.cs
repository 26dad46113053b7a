namespace GenDataLayer.Dao
{
    public partial class GenDaoFactory
    {
        public static CodeTableDao getCodeTableDao()
        {
            return new sql.CodeTableDaoSql();
        }
    }
}
