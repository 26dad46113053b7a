using System.Collections.Generic;
using GenUtil.Dto.Enterprise;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// The e-mail templates (dbo.LETTER_TEMPLATE).
    /// </summary>
    public interface LetterTemplateDao
    {
        /// <summary>The id of the template stored under the file name; null when none.</summary>
        string getLetterTemplateId(string fileName);

        /// <summary>The file name of the template with the id; null when none.</summary>
        string getLetterTemplateFileName(string templateId);

        /// <summary>The templates of the code in the language, of the application type (any when empty), by id.</summary>
        List<LetterTemplateDto> getLetterTemplateDtos(string templateCd, string languageCd, string appType);
    }
}
