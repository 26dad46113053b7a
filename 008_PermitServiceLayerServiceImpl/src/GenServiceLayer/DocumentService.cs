using GenUtil.Dto;

namespace GenServiceLayer.service
{
    /// <summary>
    /// The documents (dbo.MCS_DOCUMENT).
    /// </summary>
    public interface DocumentService
    {
        /// <summary>The document; null when none.</summary>
        McsDocumentDto getMcsDocumentDto(int docNbr);

        void updateMcsDocumentDto(McsDocumentDto documentDto);
    }
}
