using System;
using System.Data;
using GenUtil.Dto.OO;
using GenUtil.Util;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class PermitServiceImpl : PermitService
    {
        public DataSet getExpiredPermitDataSet(SessionContext context, DateTime processDate)
        {
            return odowDaoFactory.getPermitDao().getExpiredPermitDataSet(processDate);
        }

        public DataSet getStaleDatedPermitDataSet(SessionContext context, DateTime processDate)
        {
            return odowDaoFactory.getPermitDao().getStaleDatedPermitDataSet(processDate);
        }

        public DataSet getRenewalNoticeDataSet(SessionContext context, int month, int year, int accountNo)
        {
            return odowDaoFactory.getPermitDao().getRenewalNoticeDataSet(month, year, accountNo);
        }

        public ODPermitDto getPermitDto(int accountNbr, string permitCd, int permitCcyy, int seqNbr, short permitMm)
        {
            return odowDaoFactory.getPermitDao().getPermitDto(accountNbr, permitCd, permitCcyy, seqNbr, permitMm);
        }

        public ODPermitHistDto convertToPermitHistDto(ODPermitDto permitDto)
        {
            return new ODPermitHistDto
            {
                AccountNbr = permitDto.AccountNbr,
                PermitCD = permitDto.PermitCD,
                PermitCCYY = permitDto.PermitCCYY,
                PermitMm = permitDto.PermitMm,
                SeqNbr = permitDto.SeqNbr,
                SuppNbr = permitDto.SuppNbr,
                PermitNbr = permitDto.PermitNbr,
                PermitStatus = permitDto.PermitStatus,
                PermitStatusDT = permitDto.PermitStatusDT,
                PermitAppStatus = permitDto.PermitAppStatus,
                AppStatusDate = permitDto.AppStatusDate,
                PermitEffDT = permitDto.PermitEffDT,
                PermitExpDT = permitDto.PermitExpDT,
                OfficeId = permitDto.OfficeId,
                LastUpdUserId = permitDto.LastUpdUserId,
                LastUpdTs = permitDto.LastUpdTs,
                PermitTs = DateTime.Now
            };
        }

        public void setSessionNbrAndTransectionIdInContext(SessionContext context, ODSupplementDto supplementDto)
        {
            context.TransectionId = odowDaoFactory.getTransLogDao().getNewServiceTransId();
        }
    }
}
