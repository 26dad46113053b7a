using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.ICommand
{
    /// <summary>Records and backs out service transactions.</summary>
    public interface ITransLogCommandService
    {
        /// <summary>
        /// Records a permit supplement's service transaction with its fees and owner addresses (the
        /// addresses replace the supplement's); a context without a session number gets one. The
        /// transaction's id.
        /// </summary>
        int insertPermitSrvcTrans(SessionContext sessionContext, int can, short fleetExpCcyy, short supNbr, string permitNbr,
            List<MvSrvcTransFeeDto> fees, List<McsPmtOwnerAddrDto> ownerAddresses);

        /// <summary>
        /// Backs out a service transaction: it is marked backed out and its fees removed. An
        /// information message when done, an error when there is no such active transaction.
        /// </summary>
        AppErrors permitBackOut(int srvcTransId, string backOutReason, SessionContext sessionContext, string comments, string baseJuris, AppErrors previousErrors);

        /// <summary>Replaces the row image of a trans-log row (MCS_TRANS_LOG).</summary>
        void updateTransLogDto(TransLogDto dto);

        /// <summary>Marks a trans-log row as belonging to a call that failed.</summary>
        void UpdateTranlogForError(long srvcTransId, long transLogUid, string userId, string rowImage);
    }
}
