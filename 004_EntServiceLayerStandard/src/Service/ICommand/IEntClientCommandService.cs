using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.ICommand
{
    /// <summary>Saves Enterprise clients.</summary>
    public interface IEntClientCommandService
    {
        /// <summary>Creates the client with its addresses, comments and documents; returns its new account number.</summary>
        int setAccount(EntClientDto client, List<CommentDtoVO> comments, List<DocumentsVo> documents, AppErrors errors, string scanDocumentNowOrLater, SessionContext context, object transLog, bool isSelfRegistration);

        /// <summary>Creates a service provider with its contacts as well.</summary>
        int setAccount(EntClientDto client, List<CommentDtoVO> comments, List<DocumentsVo> documents, AppErrors errors, string scanDocumentNowOrLater, SessionContext context, List<McsPermitContactsDto> contacts, object transLog, bool isSelfRegistration);

        /// <summary>Updates the client; returns 4 (customer updated).</summary>
        int UpdateAccount(EntClientDto client, SessionContext context, List<CommentDtoVO> comments, List<DocumentsVo> documents, AppErrors errors, string scanDocumentNowOrLater, object transLog, bool isSelfRegistration);
    }
}
