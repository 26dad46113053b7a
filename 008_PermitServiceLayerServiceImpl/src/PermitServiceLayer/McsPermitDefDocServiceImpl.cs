/*
 * Lists the documents a permit type version requires for a transaction, using the document DAO.
 */
using System.Collections.Generic;
using GenUtil.Dto.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class McsPermitDefDocServiceImpl : McsPermitDefDocService
    {
        public List<McsPermitDefDocDto> getMcsPermitDefDocDtoMax(string baseJuris, string permitCd, int permitSeqNbr, string supTypeInd)
        {
            // The four arguments go to the document DAO's list query in the same order.
            return odowDaoFactory.getMcsDocumentDao().getMcsPermitDefDocDtoList(baseJuris, permitCd, permitSeqNbr, supTypeInd);
        }
    }
}
