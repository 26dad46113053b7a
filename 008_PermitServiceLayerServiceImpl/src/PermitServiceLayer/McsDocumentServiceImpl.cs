/*
 * Serves document enquiries and updates by passing each call to the document data-access object
 * that odowDaoFactory supplies, with no logic of its own between caller and DAO.
 */
using System.Collections.Generic;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Util;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class McsDocumentServiceImpl : McsDocumentService
    {
        public List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoList(SessionContext context, string moduleName)
        {
            // The context's permit key goes in the DAO's order, with the month before the
            // supplement sequence number. A null context throws here, before any query runs.
            return odowDaoFactory.getMcsDocumentDao().getMcsDocumentRelCparsDtoList(context.PermitAccountNo, context.PermitCd, context.PermitCcYy,
                context.PermitMm, context.PermitSupSeqNo, context.SupplementNbr, moduleName);
        }

        public List<McsDocumentRelCparsDto> getMcsDocumentRelCparsDtoListByAccountNbr(int accountNbr)
        {
            return odowDaoFactory.getMcsDocumentDao().getMcsDocumentRelCparsDtoListByAccountNbr(accountNbr);
        }

        public McsDocumentDto getMcsDocumentDto(int docNbr)
        {
            return odowDaoFactory.getMcsDocumentDao().getMcsDocumentDto(docNbr);
        }

        public void updateMcsDocumentDto(McsDocumentDto document)
        {
            // Nothing is returned, so the caller sees only what the DAO throws.
            odowDaoFactory.getMcsDocumentDao().updateMcsDocumentDto(document);
        }
    }
}
