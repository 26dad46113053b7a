using System.Collections.Generic;
using GenUtil.Dto.Enterprise;

namespace GenServiceLayer.service
{
    public interface CorrespondenceService
    {
        /// <summary>
        /// The templates of the code in the language (E/F) for the application type (any when
        /// empty), by id; only the one stored under fileName when that is given.
        /// </summary>
        List<LetterTemplateDto> getLetterTemplateDtos(string templateCd, string fileName, string languageCd, string appType);
    }
}
