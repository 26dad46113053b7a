/*
 * Reads and updates document rows by delegating to the document DAO from odowDaoFactory, the
 * permit-side factory rather than GenDaoFactory.
 */
using GenUtil.Dto;
using PermitDataLayer.Dao;

namespace GenServiceLayer.service.Impl
{
    public class DocumentServiceImpl : DocumentService
    {
        public McsDocumentDto getMcsDocumentDto(int docNbr)
        {
            return odowDaoFactory.getMcsDocumentDao().getMcsDocumentDto(docNbr);
        }

        public void updateMcsDocumentDto(McsDocumentDto documentDto)
        {
            odowDaoFactory.getMcsDocumentDao().updateMcsDocumentDto(documentDto);
        }
    }
}
