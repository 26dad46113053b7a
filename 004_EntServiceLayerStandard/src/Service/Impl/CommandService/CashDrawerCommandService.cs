using System;
using System.Collections.Generic;
using System.Linq;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class CashDrawerCommandService : ICashDrawerCommandService
    {
        private readonly MvCdReconDao _mvCdReconDao;

        public CashDrawerCommandService(MvCdReconDao mvCdReconDao)
        {
            _mvCdReconDao = mvCdReconDao;
        }

        public AppErrors maintainCashDrawer(List<DenominationVo> denominationsCad, List<DenominationVo> denominations, string irpFunction, int cashDrId, string operationType, string userId, SessionContext context, List<MvCdReconPayTypeDto> payTypes, DateTime busDt, SessionContext sessionContext)
        {
            int sign = operationType == "R" ? -1 : 1;
            decimal changeUsd = sign * payTypes.Where(p => p.PayType == "UICSH").Sum(p => p.Amt);
            decimal changeCad = sign * payTypes.Where(p => p.PayType == "CICSH").Sum(p => p.Amt);
            int reconId = _mvCdReconDao.insertRecon(cashDrId, "M", null, changeUsd, changeCad, null, context.UserId,
                new List<MvCdReconPayTypeDto>(), denominations, denominationsCad, new List<CommentDtoVO>(), null);
            AppErrors messages = new AppErrors();
            messages.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages("ENTCASH66", cashDrId.ToString(), _mvCdReconDao.getFloatAmt(reconId, true).ToString("0.00")).getMessage(), false));
            return messages;
        }

        public AppErrors reconcileCashDrawer(int cashDrId, List<MvCdReconPayTypeDto> payTypes, decimal closingFloatUsd, decimal closingFloatCad, string bankCode, List<DenominationVo> denominations, List<DenominationVo> denominationsCad, List<CommentDtoVO> comments, SessionContext context)
        {
            MvCdReconDto latest = _mvCdReconDao.getMaxReconDto(cashDrId);
            decimal changeUsd = closingFloatUsd - _mvCdReconDao.getFloatAmt(latest.ReconId, true);
            decimal changeCad = closingFloatCad - _mvCdReconDao.getFloatAmt(latest.ReconId, false);
            _mvCdReconDao.insertRecon(cashDrId, "R", bankCode, changeUsd, changeCad, null, context.UserId, payTypes, denominations, denominationsCad, comments, "R");
            AppErrors messages = new AppErrors();
            messages.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages("ENTCASH92", cashDrId.ToString(), _mvCdReconDao.getRecon(latest.ReconId).UserId).getMessage(), false));
            return messages;
        }

        public AppErrors holdCashDrawer(List<DenominationVo> denominationsCad, List<DenominationVo> denominations, int cashDrId, string irpFunction, string userId, SessionContext context, List<MvCdReconPayTypeDto> payTypes, DateTime busDt, List<CommentDtoVO> comments, string bankCode, string checkDetailFilePath, string locId)
        {
            _mvCdReconDao.insertRecon(cashDrId, "H", bankCode, 0, 0, checkDetailFilePath, context.UserId, payTypes, denominations, denominationsCad, comments, "H");
            AppErrors messages = new AppErrors();
            messages.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages("ENTCASH17", cashDrId.ToString(), userId).getMessage(), false));
            return messages;
        }
    }
}
