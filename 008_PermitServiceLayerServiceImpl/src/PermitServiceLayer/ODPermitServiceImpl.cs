using System;
using System.Collections.Generic;
using System.Data;
using GenDataLayer.Dao;
using GenUtil.Dto.OO;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class ODPermitServiceImpl : ODPermitService
    {
        public ODPermitDto getPermitDto(int accountNbr, string permitCd, int permitCcyy, int seqNbr, short permitMm)
        {
            return odowDaoFactory.getPermitDao().getPermitDto(accountNbr, permitCd, permitCcyy, seqNbr, permitMm);
        }

        public ODPermitDto getPrevPermitDtoMaxEffDT(int accountNbr, string permitCd, int seqNbr, short supNbr)
        {
            return odowDaoFactory.getPermitDao().getPrevPermitDtoMaxEffDT(accountNbr, permitCd, seqNbr, supNbr);
        }

        public ODPermitDto getPermitDtoByAnnualPermitNbr(string permitNbr, int accountNbr)
        {
            return odowDaoFactory.getPermitDao().getPermitDtoByAnnualPermitNbr(permitNbr, accountNbr);
        }

        public void insertPermitDetails(SessionContext context, ODPermitDto permitDto, string ipAddress, List<CommentDtoVO> comments,
            List<McsPermitSpecialFieldValueDto> specialFieldValues, bool isBatch, string transLogProgram, ODSupplementDto supplementDto)
        {
            ODSupplementDao supplementDao = odowDaoFactory.getODSupplementDao();
            short year = (short)DateTime.Today.Year;
            short month = (short)DateTime.Today.Month;
            int seqNbr = supplementDao.getNextSeqNbr(context.PermitAccountNo, context.PermitCd, year, month);

            supplementDto.AccountNbr = context.PermitAccountNo;
            supplementDto.PermitCode = context.PermitCd;
            supplementDto.PermitYear = year;
            supplementDto.PermitMm = month;
            supplementDto.SupplimentSeqNbr = seqNbr;
            supplementDto.SuppNbr = 0;
            supplementDto.ApplicationNbr = supplementDao.getNextApplicationNbr();
            supplementDto.PermitNbr = permitDto.PermitNbr;
            supplementDto.SuppTypeInd = StringUtil.equalsIgnoreCase(context.IrpFunction, ODOWConstants.PermitSupplementType.RENEW_PERMIT)
                ? ODOWConstants.PermitSupplementType.RENEW_PERMIT
                : context.PermitCategory == ODOWConstants.PermitCategory.VCE ? ODOWConstants.PermitSupplementType.NEW_REQUEST : ODOWConstants.PermitSupplementType.NEW_PERMIT;
            supplementDto.SuppStateInd = ODOWConstants.SupplementStatusCode.OPEN;
            supplementDto.CreateUserId = context.UserId;
            supplementDto.PermitDefSeqNbr = context.PermitSeqNbr;
            supplementDto.SessionNbr = odowDaoFactory.getTransLogDao().createSession(context.UserId, context.PermitAccountNo);
            supplementDao.insertSupplement(supplementDto);

            permitDto.AccountNbr = context.PermitAccountNo;
            permitDto.PermitCD = context.PermitCd;
            permitDto.PermitCCYY = year;
            permitDto.PermitMm = month;
            permitDto.SeqNbr = seqNbr;
            permitDto.SuppNbr = 0;
            odowDaoFactory.getPermitDao().insertPermit(permitDto);

            saveSpecialFieldValuesAndComments(permitDto, 0, specialFieldValues, comments);

            context.PermitCcYy = year;
            context.PermitMm = month;
            context.PermitSupSeqNo = seqNbr;
            context.SupplementNbr = 0;
        }

        public void updatePermit(ODPermitDto permitDto, List<CommentDtoVO> comments)
        {
            odowDaoFactory.getPermitDao().updateMcsPermitOdowDto(permitDto);
            saveSpecialFieldValuesAndComments(permitDto, permitDto.SuppNbr, new List<McsPermitSpecialFieldValueDto>(), comments);
        }

        public void updateMcsPermitOdowDto(ODPermitDto permitDto, List<CommentDtoVO> comments, List<McsPermitSpecialFieldValueDto> specialFieldValues,
            ODSupplementDto supplementDto, List<McsOdowBulkTransactionDto> bulkTransactions)
        {
            odowDaoFactory.getPermitDao().updateMcsPermitOdowDto(permitDto);
            odowDaoFactory.getODSupplementDao().updateSupplement(supplementDto);
            saveSpecialFieldValuesAndComments(permitDto, supplementDto.SuppNbr, specialFieldValues, comments);
            odowDaoFactory.getMcsOdowBulkTransactionDao().replaceBySource(supplementDto.AccountNbr, supplementDto.PermitCode, supplementDto.PermitYear,
                supplementDto.SupplimentSeqNbr, supplementDto.PermitMm, supplementDto.SuppNbr, bulkTransactions);
        }

        /// <summary>
        /// No 9-axle rules are defined for the permit types in the first commit, so none adds an
        /// error.
        /// </summary>
        public AppErrors SVC9AxlePermitValidation(SessionContext context, int nbrOfPermits, DateTime permitEffDT)
        {
            return new AppErrors();
        }

        public short getPreviousNbrOfPermitPurchased(string permitCd, int accountNbr, DateTime date)
        {
            return odowDaoFactory.getPermitDao().getPreviousNbrOfPermitPurchased(permitCd, accountNbr, date.Date.AddMonths(ODOWConstants.No_Of_Month_Back), date.Date);
        }

        public short getNbrOfActivePermitsCreatedInPrev12Months(string permitCd, int accountNbr, DateTime date)
        {
            return odowDaoFactory.getPermitDao().getNbrOfActivePermitsCreatedInPrev12Months(permitCd, accountNbr, date.Date.AddMonths(-12), date.Date.AddDays(1));
        }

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

        /// <summary>All the permit's values (the enquiry compares them with a history row's).</summary>
        public ODPermitHistDto convertToPermitHistDto(ODPermitDto permitDto)
        {
            ODPermitHistDto permitHistDto = Newtonsoft.Json.JsonConvert.DeserializeObject<ODPermitHistDto>(Newtonsoft.Json.JsonConvert.SerializeObject(permitDto));
            permitHistDto.PermitTs = DateTime.Now;
            return permitHistDto;
        }

        public void setSessionNbrAndTransectionIdInContext(SessionContext context, ODSupplementDto supplementDto)
        {
            context.TransectionId = odowDaoFactory.getTransLogDao().getNewServiceTransId();
        }

        /// <summary>
        /// The special field values replace the supplement's; only the comments not saved yet
        /// (CommentNbr 0) are added.
        /// </summary>
        private static void saveSpecialFieldValuesAndComments(ODPermitDto permitDto, short supNbr, List<McsPermitSpecialFieldValueDto> specialFieldValues,
            List<CommentDtoVO> comments)
        {
            odowDaoFactory.getPermitSpecialFieldDao().savePermitSpecialFieldValues(permitDto.AccountNbr, permitDto.PermitCD, permitDto.PermitCCYY,
                permitDto.PermitMm, permitDto.SeqNbr, supNbr, specialFieldValues);
            foreach (CommentDtoVO comment in comments.FindAll(c => c.CommentNbr == 0))
            {
                GenDaoFactory.getCommentDao().insertComment(permitDto.AccountNbr, permitDto.PermitCD, permitDto.PermitCCYY, permitDto.PermitMm,
                    permitDto.SeqNbr, supNbr, permitDto.PermitNbr, comment);
            }
        }

        public List<ODPermitDto> getPermitDtoListByRequestNbr(int applNbr)
        {
            return odowDaoFactory.getPermitDao().getPermitDtoListByRequestNbr(applNbr);
        }
    }
}
