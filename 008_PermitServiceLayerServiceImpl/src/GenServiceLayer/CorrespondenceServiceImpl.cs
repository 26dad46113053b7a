/*
 * Reads letter templates from the DAO, then filters them in memory to one file name when one is
 * given.
 */
using System.Collections.Generic;
using System.Linq;
using GenDataLayer.Dao;
using GenUtil.Dto.Enterprise;

namespace GenServiceLayer.service.Impl
{
    public class CorrespondenceServiceImpl : CorrespondenceService
    {
        public List<LetterTemplateDto> getLetterTemplateDtos(string templateCd, string fileName, string languageCd, string appType)
        {
            // A null fileName keeps every template the DAO returned, in its order.
            return GenDaoFactory.getLetterTemplateDao().getLetterTemplateDtos(templateCd, languageCd, appType)
                .Where(template => fileName == null || template.FileName == fileName).ToList();
        }
    }
}
