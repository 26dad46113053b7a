/*
 * Reads and writes a supplement's web-processing row through the web-processing DAO. The row is
 * keyed by account, permit code, year, sequence, supplement and month.
 */
using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Dto.vo;
using GenUtil.Util;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class WebProcessingServiceImpl
    {
        public PermitWebProcessDto getMcsPermitWebProcessDto(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm)
        {
            return odowDaoFactory.getWebProcessingDao().getMcsPermitWebProcessDto(accountNbr, permitCd, permitCcyy, seqNbr, supNbr, permitMm);
        }

        public void updateMcsPermitWebProcessDto(SessionContext context, PermitWebProcessDto webProcess, List<CommentDtoVO> comments)
        {
            // The key comes from the session context, not from the row passed in, in the order the
            // read takes its parameters: PermitSupSeqNo is the sequence and SupplementNbr the
            // supplement.
            odowDaoFactory.getWebProcessingDao().saveMcsPermitWebProcessDto(webProcess, context.PermitAccountNo, context.PermitCd, context.PermitCcYy,
                context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);
        }
    }
}
