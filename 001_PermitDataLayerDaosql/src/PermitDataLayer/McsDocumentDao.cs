using System.Collections.Generic;
using GenUtil.Dto;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The documents (dbo.MCS_DOCUMENT) and what they are kept for (coo.MCS_DOCUMENT_REL_CPARS).
    /// </summary>
    public interface McsDocumentDao
    {
        /// <summary>Adds the document; sets its new DocNbr.</summary>
        void insertMcsDocument(McsDocumentDto documentDto);

        void insertMcsDocumentRelCpars(McsDocumentRelCparsDto relCparsDto);

        /// <summary>What the module filed documents for, for the permit supplement.</summary>
        List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoList(int accountNbr, string permitCd, short permitCcyy, short permitMm, int seqNbr,
            short supNbr, string moduleName);

        /// <summary>What documents were filed for, for all of the account's permits.</summary>
        List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoListByAccountNbr(int accountNbr);

        /// <summary>The document; null when none.</summary>
        McsDocumentDto getMcsDocumentDto(int docNbr);

        void updateMcsDocumentDto(McsDocumentDto documentDto);

        List<McsPermitDefDocDto> getMcsPermitDefDocDtoList(string baseJuris, string permitCd, int permitSeqNbr, string supTypeInd);

        /// <summary>Writes the document and its link to the supplement.</summary>
        void insertMcsDocument(McsDocumentDto document, McsDocumentRelCparsDto link);
    }
}
