/*
 * GenDaoFactory methods for the batch-process and letter-template DAOs; each call returns a fresh
 * SQL instance.
 */
namespace GenDataLayer.Dao
{
    public partial class GenDaoFactory
    {
        public static OnlineBatchProcessDao getOnlineBatchProcesDao()
        {
            return new sql.OnlineBatchProcessDaoSql();
        }

        public static LetterTemplateDao getLetterTemplateDao()
        {
            return new sql.LetterTemplateDaoSql();
        }
    }
}
