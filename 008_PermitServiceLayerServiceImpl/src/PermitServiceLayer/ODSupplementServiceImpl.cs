/*
 * Supplement service: most lookups pass straight to the supplement DAO. doInsertForRenewal fills
 * the new supplement from the previous one, then hands the insert to the permit service's
 * insertPermitDetails, which numbers the rows and updates the context. GetPercentageValue measures
 * the growth of an account's permit count, and CheckPermitCountVariance compares that growth with
 * the allowed variance. Exemption codes are checked against a code table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;
using GenServiceLayer.service;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class ODSupplementServiceImpl : ODSupplementService
    {
        public ODSupplementDto getSupplement(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm)
        {
            return odowDaoFactory.getODSupplementDao().getSupplement(accountNbr, permitCd, permitCcyy, seqNbr, supNbr, permitMm);
        }

        public ODSupplementDto getSupplemetDetailsByQueueId(int accountNbr, int queueId)
        {
            return odowDaoFactory.getODSupplementDao().getSupplementByQueueId(accountNbr, queueId);
        }

        public ODSupplementDto getPrevsupplement(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short permitMm, short supNbr)
        {
            return odowDaoFactory.getODSupplementDao().getPrevsupplement(accountNbr, permitCd, permitCcyy, seqNbr, permitMm, supNbr);
        }

        public ODSupplementDto getPermitDtoByPermitNbr(string permitNbr)
        {
            return odowDaoFactory.getODSupplementDao().getPermitDtoByPermitNbr(permitNbr);
        }

        public DataSet getDataForBulkSupplimentSelectionByApplicationNbr(int applNbr)
        {
            return odowDaoFactory.getODSupplementDao().getDataForBulkSupplimentSelectionByApplicationNbr(applNbr);
        }

        public void doInsertForRenewal(ODSupplementDto prevSupplementDto, ODSupplementDto supplementDto, ODPermitDto permitDto,
            List<McsPermitSpecialFieldValueDto> specialFieldValues, SessionContext context, string ipAddress, bool isFromGeneralPage)
        {
            // The load dimension id is always taken from the previous supplement, replacing any on
            // the form. The service provider is taken only when the form's is null, so an empty
            // string is kept.
            supplementDto.LdUid = prevSupplementDto.LdUid;
            if (supplementDto.SrvcProviderCan == null)
            {
                supplementDto.SrvcProviderCan = prevSupplementDto.SrvcProviderCan;
            }
            // The renewal is saved with no comments, as not batch and with a blank trans log
            // program; insertPermitDetails sets the key, status, session and context.
            odowServiceLocator.getPermitService().insertPermitDetails(context, permitDto, ipAddress, new List<GenUtil.Dto.vo.CommentDtoVO>(),
                specialFieldValues, false, GenServiceLayer.Util.TransLog.BLANK, supplementDto);
        }

        /// <summary>
        /// The permit types' edit rules (the rule sets of SpecialConditionService) are not part of
        /// the first commit, so no rule adds a message.
        /// </summary>
        public void validateEditsForGeneralPage(AppErrors appErrors, AppErrors appWarnings, AppErrors overridableErrors, SessionContext context,
            List<PermitRuleParamVo> ruleParams, string billingFormat, string weekendTravelRequested, string servicePermitName, DateTime permitEffDT, bool isRenewal)
        {
        }

        public bool validateExamptionCode(string exemptionCode)
        {
            // The code is valid when the OEXMPTYP code table has a description for it.
            return GenServiceFactory.getCodeTableService().getCodeTableDesc("OEXMPTYP", exemptionCode) != null;
        }

        public int GetPercentageValue(short previousNbrOfPermits, short requestedNbrOfPermits, short activeNbrOfPermits)
        {
            // This guard keeps the division below from dividing by zero: with no earlier purchases
            // the result is 0, so CheckPermitCountVariance is false for any allowed variance of 0
            // or more.
            if (previousNbrOfPermits <= 0)
            {
                return 0;
            }
            // The arithmetic is decimal, and Math.Round rounds halves to even: previous 8, active
            // 4 and requested 5 give 100/8 = 12.5, which becomes 12. Previous 10, active 3 and
            // requested 2 give -50.
            return (int)Math.Round((activeNbrOfPermits + requestedNbrOfPermits - previousNbrOfPermits) * 100m / previousNbrOfPermits);
        }

        public bool CheckPermitCountVariance(short previousNbrOfPermits, short requestedNbrOfPermits, short allowedVariance, short months, short activeNbrOfPermits)
        {
            // Only a percentage strictly above the allowance fails: with an allowance of 20, 20
            // passes and 21 fails.
            return GetPercentageValue(previousNbrOfPermits, requestedNbrOfPermits, activeNbrOfPermits) > allowedVariance;
        }

        public DataSet getSupplementsForCancelPayment(int accountNbr, short permitCcYy, string permitNbr, string permitCd, short suppNbr,
            ref int totalCount, int pageNbr, string sortExpression, SortDirection sortDirection, int blockSize, string language, string baseJuris)
        {
            // totalCount is passed by reference, so the DAO sets the caller's count.
            return odowDaoFactory.getODSupplementDao().getSupplementsForCancelPayment(accountNbr, permitCcYy, permitNbr, permitCd, suppNbr,
                ref totalCount, pageNbr, sortExpression, sortDirection, blockSize, language, baseJuris);
        }
    }
}
