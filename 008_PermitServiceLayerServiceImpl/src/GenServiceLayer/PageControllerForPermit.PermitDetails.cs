using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;

namespace GenServiceLayer.Util
{
    public partial class PageControllerForPermit
    {
        /// <summary>
        /// Makes the permit code the permit in hand: its version in force today and its category;
        /// no permit of it is saved yet and none is copied.
        /// </summary>
        private static void startPermit(SessionContext context, string permitCd)
        {
            CdPermitTypesDto permitType = odowServiceLocator.getCdPermitTypesService().getCdPermitTypesDtoCompleteStatusInCurrentDate(ODOWSettings.BaseJuris, permitCd);
            context.CurrentAction = context.IrpFunction;
            context.PermitCd = permitCd;
            context.PermitSeqNbr = permitType.PermitSeqNbr;
            context.PermitCategory = odowServiceLocator.getCdPermitDefinitionService()
                .getCdPermitDefinitionDto(ODOWSettings.BaseJuris, permitCd, 101, permitType.PermitSeqNbr).PropertyValue;
            context.PermitCcYy = 0;
            context.PermitMm = 0;
            context.PermitSupSeqNo = 0;
            context.SupplementNbr = 0;
            context.CopyFrmPermitCd = null;
            context.CopyFrmPermitYear = 0;
            context.CopyFrmPermitMm = 0;
            context.CopyFrmPermitSupSeqNbr = -1;
            context.CopyFrmPermitSupNbr = 0;
        }

        /// <summary>
        /// Makes the renewal of the permit number (its latest supplement) the work in hand: a new
        /// permit of the same code and account, copied from that supplement.
        /// </summary>
        private static void startRenewal(SessionContext context, string permitNbr)
        {
            ODSupplementDto previous = odowServiceLocator.getODSupplementService().getPermitDtoByPermitNbr(permitNbr);
            context.IrpFunction = ODOWConstants.PermitSupplementType.RENEW_PERMIT;
            startPermit(context, previous.PermitCode);
            context.Can = previous.AccountNbr;
            context.PermitAccountNo = previous.AccountNbr;
            context.CopyFrmPermitCd = previous.PermitCode;
            context.CopyFrmPermitYear = previous.PermitYear;
            context.CopyFrmPermitMm = previous.PermitMm;
            context.CopyFrmPermitSupSeqNbr = previous.SupplimentSeqNbr;
            context.CopyFrmPermitSupNbr = previous.SuppNbr;
        }
    }
}
