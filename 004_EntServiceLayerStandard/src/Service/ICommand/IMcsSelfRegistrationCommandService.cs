using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface IMcsSelfRegistrationCommandService
    {
        /// <summary>
        /// Stores a request (a new one, or the request's own SelfRegUid1 updated) with its addresses,
        /// documents (moved from the upload folder into the request's own), service providers, answers
        /// and comments, in one transaction. True when stored.
        /// </summary>
        bool InsertSelfRegistrationDetails(McsSelfRegistrationDto request, List<McsSelfRegAddrDto> addresses, List<McsSelfRegDocDto> documents,
            List<McsSelfRegSrvcProviderDto> serviceProviders, List<MvSelfRegQuestionDtoVO> answers, List<CommentDtoVO> comments, SessionContext context);

        /// <summary>
        /// Approves a pending request, creating the customer from it (a new CAN for a new carrier), or
        /// rejects it. The messages tell the outcome; an error when the request is not pending.
        /// </summary>
        AppErrors CreateNewCustomer(SessionContext context, bool isApprove, int selfRegUid1, List<CommentDtoVO> comments);
    }
}
