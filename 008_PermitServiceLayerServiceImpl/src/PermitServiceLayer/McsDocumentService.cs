using System.Collections.Generic;
using GenUtil.Dto;
using GenUtil.Util;

namespace PermitServiceLayer.Service
{
    public interface McsDocumentService
    {
        /// <summary>The documents linked to the session's supplement by the module (e.g. "Billing").</summary>
        List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoList(SessionContext context, string moduleName);

        McsDocumentDto getMcsDocumentDto(int docNbr);

        void updateMcsDocumentDto(McsDocumentDto document);
    }
}
