using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>The security questions of self-registration and their answers.</summary>
    public interface IMvSelfRegQuestionQueryService
    {
        List<MvSelfRegQuestionDto> getMvSelfRegQuestionDtos();

        MvSelfRegQuestionDto getMvSelfRegQuestionDtos(int quesId);

        /// <summary>The expected answers: the first row of a question's SQL (columns in answer order), or null.</summary>
        MvSelfRegQuestionDtoVO getMvSelfRegUserAnswerDto(string quesSql, Dictionary<string, object> parameters);

        /// <summary>The answers stored with a request beside the expected ones.</summary>
        IEnumerable<SelfRegQuestionVO> getMvSelfregQuestionAnswerById(int selfRegUid1);
    }
}
