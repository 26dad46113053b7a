using System;
using System.Collections.Generic;
using System.Data;
using GenUtil.Dto.OO;
using GenUtil.Dto.vo;
using GenUtil.Util;

namespace PermitServiceLayer.Service
{
    public partial interface ODPermitService
    {
        /// <summary>The permit; null when there is none.</summary>
        ODPermitDto getPermitDto(int accountNbr, string permitCd, int permitCcyy, int seqNbr, short permitMm);

        /// <summary>The account's permit of the code that took effect last, other than the one in hand (seqNbr, supNbr).</summary>
        ODPermitDto getPrevPermitDtoMaxEffDT(int accountNbr, string permitCd, int seqNbr, short supNbr);

        /// <summary>The account's permit with the number; null when there is none.</summary>
        ODPermitDto getPermitDtoByAnnualPermitNbr(string permitNbr, int accountNbr);

        /// <summary>
        /// Saves a new permit of the context's account and code with its first supplement (this
        /// month's permit, the next sequence number, a new application number and session), its
        /// special field values and comments, and makes it the permit in hand of the context.
        /// </summary>
        void insertPermitDetails(SessionContext context, ODPermitDto permitDto, string ipAddress, List<CommentDtoVO> comments,
            List<McsPermitSpecialFieldValueDto> specialFieldValues, bool isBatch, string transLogProgram, ODSupplementDto supplementDto);

        /// <summary>Saves the permit's details and the new comments.</summary>
        void updatePermit(ODPermitDto permitDto, List<CommentDtoVO> comments);

        /// <summary>
        /// Saves the permit, its supplement, the special field values, the new comments and the
        /// permits the supplement takes along in a bulk transaction.
        /// </summary>
        void updateMcsPermitOdowDto(ODPermitDto permitDto, List<CommentDtoVO> comments, List<McsPermitSpecialFieldValueDto> specialFieldValues,
            ODSupplementDto supplementDto, List<McsOdowBulkTransactionDto> bulkTransactions);

        /// <summary>The checks of an SVC permit for vehicles of 9 or more axles.</summary>
        AppErrors SVC9AxlePermitValidation(SessionContext context, int nbrOfPermits, DateTime permitEffDT);

        /// <summary>The permits of the code the account bought that took effect in the months (ODOWConstants.No_Of_Month_Back) before the date.</summary>
        short getPreviousNbrOfPermitPurchased(string permitCd, int accountNbr, DateTime date);

        /// <summary>The account's active permits of the code issued in the 12 months before the date.</summary>
        short getNbrOfActivePermitsCreatedInPrev12Months(string permitCd, int accountNbr, DateTime date);

        /// <summary>The active permits that expired before the date.</summary>
        DataSet getExpiredPermitDataSet(SessionContext context, DateTime processDate);

        /// <summary>The permits whose open application's effective date passed before the date.</summary>
        DataSet getStaleDatedPermitDataSet(SessionContext context, DateTime processDate);

        /// <summary>The active permits expiring in the month of the year, of the account (all when -1).</summary>
        DataSet getRenewalNoticeDataSet(SessionContext context, int month, int year, int accountNo);

        /// <summary>A history copy of the permit, stamped now.</summary>
        ODPermitHistDto convertToPermitHistDto(ODPermitDto permitDto);

        /// <summary>Starts a new service transaction (TransectionId) in the context for the supplement's change.</summary>
        void setSessionNbrAndTransectionIdInContext(SessionContext context, ODSupplementDto supplementDto);

        /// <summary>
        /// The permits that the application (request) has supplements of.
        /// </summary>
        List<ODPermitDto> getPermitDtoListByRequestNbr(int applNbr);
    }
}
