/*
 * Looks up letter templates in dbo.LETTER_TEMPLATE by file name, by id, or by code, language and
 * application type. All three methods share one SELECT and the read mapper, adding only their own
 * WHERE clause.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using GenUtil.Dto.Enterprise;

namespace GenDataLayer.Dao.sql
{
    public class LetterTemplateDaoSql : LetterTemplateDao
    {
        private const string SELECT_TEMPLATE = "SELECT TEMPLATE_ID, TEMPLATE_CD, FILE_NAME FROM dbo.LETTER_TEMPLATE";

        public string getLetterTemplateId(string fileName)
        {
            // With no ORDER BY, two templates under one file name give whichever row the database
            // returns first; no match gives null.
            return DaoSupport.query(SELECT_TEMPLATE + " WHERE FILE_NAME = @FILE_NAME", read, "@FILE_NAME", fileName)
                .Select(template => template.TemplateId).FirstOrDefault();
        }

        public string getLetterTemplateFileName(string templateId)
        {
            return DaoSupport.query(SELECT_TEMPLATE + " WHERE TEMPLATE_ID = @TEMPLATE_ID", read, "@TEMPLATE_ID", templateId)
                .Select(template => template.FileName).FirstOrDefault();
        }

        public List<LetterTemplateDto> getLetterTemplateDtos(string templateCd, string languageCd, string appType)
        {
            // A null appType is sent as "", which the OR clause treats as any type.
            return DaoSupport.query(SELECT_TEMPLATE + " WHERE TEMPLATE_CD = @TEMPLATE_CD AND LANGUAGE_CD = @LANGUAGE_CD"
                + " AND (@APP_TYPE = '' OR APP_TYPE = @APP_TYPE) ORDER BY TEMPLATE_ID", read,
                "@TEMPLATE_CD", templateCd, "@LANGUAGE_CD", languageCd, "@APP_TYPE", appType ?? string.Empty);
        }

        /// <summary>
        /// Fills only the three selected columns; language and application type are filtered on but
        /// not read.
        /// </summary>
        private static LetterTemplateDto read(DbDataReader reader)
        {
            return new LetterTemplateDto
            {
                TemplateId = DaoSupport.text(reader, "TEMPLATE_ID"),
                TemplateCd = DaoSupport.text(reader, "TEMPLATE_CD"),
                FileName = DaoSupport.text(reader, "FILE_NAME")
            };
        }
    }
}
