using System;
using System.Collections.Generic;
using System.Data;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The permits, coo.MCS_PERMIT_ODOW (sql.PermitDaoSql), and their history (coo.MCS_PERMIT_ODOW_HIST).
    /// Partial: each job adds its members in a file of its own.
    /// </summary>
    public partial interface PermitDao
    {
        /// <summary>The permit with the key; null when none.</summary>
        ODPermitDto getPermitDto(int accountNbr, string permitCd, int permitCcyy, int seqNbr, short permitMm);

        ODPermitDto getPrevPermitDtoMaxEffDT(int accountNbr, string permitCd, int seqNbr, short supNbr);

        ODPermitDto getPermitDtoByAnnualPermitNbr(string permitNbr, int accountNbr);

        void insertPermit(ODPermitDto permitDto);

        /// <summary>
        /// Stores the dto's details on its permit row; its status date, office and last-update user
        /// when set (the stored ones otherwise), its last update when set (now otherwise).
        /// </summary>
        void updateMcsPermitOdowDto(ODPermitDto permitDto);

        short getPreviousNbrOfPermitPurchased(string permitCd, int accountNbr, DateTime fromDate, DateTime toDate);

        short getNbrOfActivePermitsCreatedInPrev12Months(string permitCd, int accountNbr, DateTime fromDate, DateTime toDate);

        /// <summary>
        /// The permits that the application (request) has supplements of, each as of its current
        /// supplement.
        /// </summary>
        List<ODPermitDto> getPermitDtoListByRequestNbr(int applNbr);

        /// <summary>Keeps a copy of the stored permit row of the dto's key, stamped with dto.PermitTs.</summary>
        void insertPermitODOWHist(ODPermitHistDto dto);

        /// <summary>Stores the dto's application status, office and last update on the permit with the key.</summary>
        void UpdateForWorkflow(int accountNbr, string permitCd, short permitCcyy, int seqNbr, ODPermitDto dto, short permitMm);

        /// <summary>The active permits whose expiry (the latest expiry date set) is before the date.</summary>
        DataSet getExpiredPermitDataSet(DateTime processDate);

        /// <summary>
        /// The permits whose current application (supplement) is still open while the permit's
        /// effective date is before the date, with the supplement's type and application number.
        /// </summary>
        DataSet getStaleDatedPermitDataSet(DateTime processDate);

        /// <summary>
        /// The active permits expiring in the month of the year, of the account (all when -1), with
        /// the latest version (PERMIT_SEQ_NBR) of their permit type.
        /// </summary>
        DataSet getRenewalNoticeDataSet(int month, int year, int accountNo);
    }
}
