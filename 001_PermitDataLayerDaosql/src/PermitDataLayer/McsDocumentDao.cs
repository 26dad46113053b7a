using System.Collections.Generic;
using GenUtil.Dto;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    /// <summary>The documents a permit type requires, and the documents collected for a supplement.</summary>
    public interface McsDocumentDao
    {
        List<McsPermitDefDocDto> getMcsPermitDefDocDtoList(string baseJuris, string permitCd, int permitSeqNbr, string supTypeInd);

        List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoList(int accountNbr, string permitCd, short permitCcyy, short permitMm, int seqNbr, short supNbr, string moduleName);

        McsDocumentDto getMcsDocumentDto(int docNbr);

        void updateMcsDocumentDto(McsDocumentDto document);

        /// <summary>Writes the document and its link to the supplement.</summary>
        void insertMcsDocument(McsDocumentDto document, McsDocumentRelCparsDto link);
    }
}
