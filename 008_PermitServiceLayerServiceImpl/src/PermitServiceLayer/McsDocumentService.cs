using System.Collections.Generic;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Util;

namespace PermitServiceLayer.Service
{
    public interface McsDocumentService
    {
        /// <summary>
        /// What the module filed documents for, for the context's permit supplement (PermitAccountNo,
        /// PermitCd, PermitCcYy, PermitMm, PermitSupSeqNo, SupplementNbr).
        /// </summary>
        List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoList(SessionContext context, string moduleName);

        /// <summary>What documents were filed for, for all of the account's permits.</summary>
        List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoListByAccountNbr(int accountNbr);

        /// <summary>The document; null when none.</summary>
        McsDocumentDto getMcsDocumentDto(int docNbr);

        void updateMcsDocumentDto(McsDocumentDto document);
    }
}
