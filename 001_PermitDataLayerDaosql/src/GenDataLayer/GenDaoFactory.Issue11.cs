namespace GenDataLayer.Dao
{
    public partial class GenDaoFactory
    {

        public static LetterTemplateDao getLetterTemplateDao()
        {
            return new sql.LetterTemplateDaoSql();
        }
    }
}
