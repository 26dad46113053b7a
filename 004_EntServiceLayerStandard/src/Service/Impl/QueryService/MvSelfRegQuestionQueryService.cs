/*
 * Reads the self-registration security questions and checks stored answers against live data. Each
 * question row carries its own SQL text and a '#'-separated list of parameter names.
 * getMvSelfregQuestionAnswerById loads an applicant's stored answers together with the TIN and
 * USDOT number, runs each question's SQL with those values bound, and compares the two answer
 * sets. getMvSelfRegUserAnswerDto runs that SQL and reads up to five answers from its first row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EntDataLayer.Common;
using EntServiceLayer.Standard.Service.IQuery;
using Npgsql;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class MvSelfRegQuestionQueryService : IMvSelfRegQuestionQueryService
    {
        private const string SQL_QUESTIONS = "SELECT QUES_ID, QUES_DESC, QUES_SQL, PARAMITERS, NO_OF_INPUT, DATA_TYPE FROM dbo.MV_SELF_REG_QUESTION";

        private const string SQL_ANSWERS =
            "SELECT A.QUES_ID, A.USER_ANSWER1, A.USER_ANSWER2, A.USER_ANSWER3, A.USER_ANSWER4, A.USER_ANSWER5, R.TIN, R.USDOT_NBR"
            + " FROM dbo.MV_SELF_REG_ANSWER A JOIN dbo.MCS_SELF_REGISTRATION R ON R.SELF_REG_UID1 = A.SELF_REG_UID1"
            + " WHERE A.SELF_REG_UID1 = @SELF_REG_UID1 ORDER BY A.QUES_ID";

        public List<MvSelfRegQuestionDto> getMvSelfRegQuestionDtos()
        {
            return SqlHelper.Query(SQL_QUESTIONS + " ORDER BY QUES_ID", null, ToQuestion);
        }

        public MvSelfRegQuestionDto getMvSelfRegQuestionDtos(int quesId)
        {
            return SqlHelper.Query(SQL_QUESTIONS + " WHERE QUES_ID = @QUES_ID", new Dictionary<string, object> { { "QUES_ID", quesId } }, ToQuestion).FirstOrDefault();
        }

        public MvSelfRegQuestionDtoVO getMvSelfRegUserAnswerDto(string quesSql, Dictionary<string, object> parameters)
        {
            // Answers are read by position, not by name: column 0 is answer 1, and at most five
            // are read. A query with two columns leaves answers 3 to 5 null, and a query with no
            // rows gives null.
            return SqlHelper.Query(quesSql, parameters, r =>
            {
                string[] answers = new string[5];
                for (int i = 0; i < Math.Min(r.FieldCount, 5); i++)
                    answers[i] = r.IsDBNull(i) ? null : Convert.ToString(r.GetValue(i));
                return new MvSelfRegQuestionDtoVO { UserAnswer1 = answers[0], UserAnswer2 = answers[1], UserAnswer3 = answers[2], UserAnswer4 = answers[3], UserAnswer5 = answers[4] };
            }).FirstOrDefault();
        }

        public IEnumerable<SelfRegQuestionVO> getMvSelfregQuestionAnswerById(int selfRegUid1)
        {
            // The TIN is padded to nine digits before it is bound, so 12345 becomes "000012345".
            var stored = SqlHelper.Query(SQL_ANSWERS, new Dictionary<string, object> { { "SELF_REG_UID1", selfRegUid1 } }, r => new
            {
                QuesId = r.GetInt("QUES_ID"),
                Answers = new[] { r.GetString("USER_ANSWER1"), r.GetString("USER_ANSWER2"), r.GetString("USER_ANSWER3"), r.GetString("USER_ANSWER4"), r.GetString("USER_ANSWER5") },
                Tin = r.GetInt("TIN").ToString("000000000"),
                Usdot = r.GetInt("USDOT_NBR").ToString(),
            });
            // The method is an iterator, so nothing runs until the result is enumerated. Each
            // stored answer then costs two more queries: one for the question and one for that
            // question's SQL.
            foreach (var answer in stored)
            {
                MvSelfRegQuestionDto question = getMvSelfRegQuestionDtos(answer.QuesId);
                // Each parameter name becomes a key. The name equal to
                // BusinessConstants.IConstants.USDOT gets the USDOT number, and every other name
                // gets the padded TIN. A list such as "A#B" yields A and B, empty pieces are
                // dropped, and a name listed twice makes ToDictionary throw.
                Dictionary<string, object> parameters = question.Paramiters.Split(new[] { '#' }, StringSplitOptions.RemoveEmptyEntries)
                    .ToDictionary(p => p, p => (object)(p == BusinessConstants.IConstants.USDOT ? answer.Usdot : answer.Tin));
                MvSelfRegQuestionDtoVO actual = getMvSelfRegUserAnswerDto(question.QuesSql, parameters) ?? new MvSelfRegQuestionDtoVO();
                string[] expected = { actual.UserAnswer1, actual.UserAnswer2, actual.UserAnswer3, actual.UserAnswer4, actual.UserAnswer5 };
                yield return new SelfRegQuestionVO
                {
                    QuestionID = question.QuesId, QuestionDesc = question.QuesDesc, NoOfInput = question.NoOfInput,
                    IsBothMatch = Enumerable.Range(0, question.NoOfInput).All(i => StringUtil.equalsIgnoreCase(answer.Answers[i]?.Trim(), expected[i]?.Trim())),
                    UserAnswer1 = answer.Answers[0], UserAnswer2 = answer.Answers[1], UserAnswer3 = answer.Answers[2], UserAnswer4 = answer.Answers[3], UserAnswer5 = answer.Answers[4],
                    ActualAnswer1 = expected[0], ActualAnswer2 = expected[1], ActualAnswer3 = expected[2], ActualAnswer4 = expected[3], ActualAnswer5 = expected[4],
                };
            }
        }

        private static MvSelfRegQuestionDto ToQuestion(NpgsqlDataReader r)
        {
            return new MvSelfRegQuestionDto
            {
                QuesId = r.GetInt("QUES_ID"), QuesDesc = r.GetString("QUES_DESC"), QuesSql = r.GetString("QUES_SQL"),
                Paramiters = r.GetString("PARAMITERS"), NoOfInput = r.GetInt("NO_OF_INPUT"), DataType = r.GetString("DATA_TYPE"),
            };
        }
    }
}
