using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.ICommand
{
    /// <summary>Holds a cash drawer and changes its float.</summary>
    public interface ICashDrawerCommandService
    {
        /// <summary>Adds (operationType A) or removes (R) the cash amount of payTypes to or from the drawer's float.</summary>
        AppErrors maintainCashDrawer(List<DenominationVo> denominationsCad, List<DenominationVo> denominations, string irpFunction, int cashDrId, string operationType, string userId, SessionContext context, List<MvCdReconPayTypeDto> payTypes, DateTime busDt, SessionContext sessionContext);

        /// <summary>Records the reconciled amounts (corrected, with their differences and reasons), the closing floats, denominations, comments and bank, and marks the drawer reconciled.</summary>
        AppErrors reconcileCashDrawer(int cashDrId, List<MvCdReconPayTypeDto> payTypes, decimal closingFloatUsd, decimal closingFloatCad, string bankCode, List<DenominationVo> denominations, List<DenominationVo> denominationsCad, List<CommentDtoVO> comments, SessionContext context);

        /// <summary>Records the count (pay types, denominations, comments, bank) and puts the drawer on hold.</summary>
        /// <summary>
        /// Records the deposit of the reconciled drawers (their counts go into it and they are closed) with its pay types,
        /// bills and comments; sets deposit.DepId.
        /// </summary>
        AppErrors saveDepositCashDrawer(MvDepositDto deposit, List<ReconcileCashDrawerVO> drawers, bool overrideError, string userId, List<CommentDtoVO> comments, MvBusinessDayDto businessDay, List<MvDepositPayTypeDto> payTypes, List<DenominationVo> denominationsCad, List<DenominationVo> denominations, SessionContext context, string locId);

        /// <summary>Discards the deposit depId (button Discard: its drawers are reconciled again) or records its adjusted dates, floats, pay types and bills.</summary>
        AppErrors saveAdjustDiscardDeposit(string button, List<MvDepositPayTypeDto> payTypes, MvDepositDto deposit, List<CommentDtoVO> comments, int depId, bool overrideError, List<DenominationVo> denominationsCad, List<DenominationVo> denominations, SessionContext context);

        AppErrors holdCashDrawer(List<DenominationVo> denominationsCad, List<DenominationVo> denominations, int cashDrId, string irpFunction, string userId, SessionContext context, List<MvCdReconPayTypeDto> payTypes, DateTime busDt, List<CommentDtoVO> comments, string bankCode, string checkDetailFilePath, string locId);
    }
}
