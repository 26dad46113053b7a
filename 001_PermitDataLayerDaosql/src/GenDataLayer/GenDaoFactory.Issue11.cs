namespace GenDataLayer.Dao
{
    public partial class GenDaoFactory
    {
        public static CodeTableDao getCodeTableDao()
        {
            return new sql.CodeTableDaoSql();
        }

        public static CdLocationDao getCdLocationDao()
        {
            return new sql.CdLocationDaoSql();
        }

        public static LetterTemplateDao getLetterTemplateDao()
        {
            return new sql.LetterTemplateDaoSql();
        }
    }
}
