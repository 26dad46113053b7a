using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;

namespace PermitServiceLayer.Service
{
    /// <summary>
    /// The supplements (applications) of the permits. Partial: each job adds its members in a file
    /// of its own.
    /// </summary>
    public partial interface ODSupplementService
    {
        /// <summary>The supplement; null when there is none.</summary>
        ODSupplementDto getSupplement(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm);

        /// <summary>The supplement the work-queue item of the account holds; null when none.</summary>
        ODSupplementDto getSupplemetDetailsByQueueId(int accountNbr, int queueId);

        /// <summary>The supplement before supNbr of the permit; null when there is none.</summary>
        ODSupplementDto getPrevsupplement(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short permitMm, short supNbr);

        /// <summary>The latest supplement of the permit number; null when there is none.</summary>
        ODSupplementDto getPermitDtoByPermitNbr(string permitNbr);

        DataSet getDataForBulkSupplimentSelectionByApplicationNbr(int applNbr);

        /// <summary>
        /// Saves the renewal of the previous supplement's permit: a new permit and supplement from
        /// the form, which take the previous supplement's load and dimensions and service provider.
        /// </summary>
        void doInsertForRenewal(ODSupplementDto prevSupplementDto, ODSupplementDto supplementDto, ODPermitDto permitDto,
            List<McsPermitSpecialFieldValueDto> specialFieldValues, SessionContext context, string ipAddress, bool isFromGeneralPage);

        /// <summary>
        /// The general page's edits of the permit type (its edit rules).
        /// </summary>
        void validateEditsForGeneralPage(AppErrors appErrors, AppErrors appWarnings, AppErrors overridableErrors, SessionContext context,
            List<PermitRuleParamVo> ruleParams, string billingFormat, string weekendTravelRequested, string servicePermitName, DateTime permitEffDT, bool isRenewal);

        /// <summary>True when the exemption code is one of code table OEXMPTYP.</summary>
        bool validateExamptionCode(string exemptionCode);

        /// <summary>
        /// How far, in percent, the permits the account would hold (active plus requested) are above
        /// those it bought before; 0 when it bought none.
        /// </summary>
        int GetPercentageValue(short previousNbrOfPermits, short requestedNbrOfPermits, short activeNbrOfPermits);

        /// <summary>True when the percentage (GetPercentageValue) is above the allowed variance.</summary>
        bool CheckPermitCountVariance(short previousNbrOfPermits, short requestedNbrOfPermits, short allowedVariance, short months, short activeNbrOfPermits);

        /// <summary>
        /// One page (pageNbr, from 1) of the account's paid supplements that a payment can be
        /// cancelled for (PermitDataLayer ODSupplementDao.getSupplementsForCancelPayment).
        /// </summary>
        DataSet getSupplementsForCancelPayment(int accountNbr, short permitCcYy, string permitNbr, string permitCd, short suppNbr,
            ref int totalCount, int pageNbr, string sortExpression, SortDirection sortDirection, int blockSize, string language, string baseJuris);
    }
}
