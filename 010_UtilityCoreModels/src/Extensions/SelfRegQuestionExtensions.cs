/*
 * Maps the stored security questions to the self-registration page's question models, one per
 * stored question and in the same order.
 */
using System.Collections.Generic;
using System.Linq;
using Utility.Core.Models.SelfRegistration;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Extensions
{
    public static class SelfRegQuestionExtensions
    {
        /// <summary>The stored answers as the page's questions.</summary>
        public static List<SelfRegQuestionVM> ToVMs(this List<SelfRegQuestionVO> questions)
        {
            // Copies the question, its input count, the match flag and all five user and expected
            // answers; DataType is not copied and keeps its default.
            return questions.Select(q => new SelfRegQuestionVM
            {
                QuestionID = q.QuestionID, QuestionDesc = q.QuestionDesc, NoOfInput = q.NoOfInput, IsBothMatch = q.IsBothMatch,
                UserAnswer1 = q.UserAnswer1, UserAnswer2 = q.UserAnswer2, UserAnswer3 = q.UserAnswer3, UserAnswer4 = q.UserAnswer4, UserAnswer5 = q.UserAnswer5,
                ActualAnswer1 = q.ActualAnswer1, ActualAnswer2 = q.ActualAnswer2, ActualAnswer3 = q.ActualAnswer3, ActualAnswer4 = q.ActualAnswer4, ActualAnswer5 = q.ActualAnswer5,
            }).ToList();
        }
    }
}
