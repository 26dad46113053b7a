using System;
using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The permits, coo.MCS_PERMIT_ODOW (sql.PermitDaoSql). Partial: each job adds its members in a file of its own.
    /// </summary>
    public partial interface PermitDao
    {
        ODPermitDto getPermitDto(int accountNbr, string permitCd, int permitCcyy, int seqNbr, short permitMm);

        ODPermitDto getPrevPermitDtoMaxEffDT(int accountNbr, string permitCd, int seqNbr, short supNbr);

        ODPermitDto getPermitDtoByAnnualPermitNbr(string permitNbr, int accountNbr);

        void insertPermit(ODPermitDto permitDto);

        void updateMcsPermitOdowDto(ODPermitDto permitDto);

        short getPreviousNbrOfPermitPurchased(string permitCd, int accountNbr, DateTime fromDate, DateTime toDate);

        short getNbrOfActivePermitsCreatedInPrev12Months(string permitCd, int accountNbr, DateTime fromDate, DateTime toDate);

        /// <summary>
        /// The permits that the application (request) has supplements of, each as of its current
        /// supplement.
        /// </summary>
        List<ODPermitDto> getPermitDtoListByRequestNbr(int applNbr);
    }
}
