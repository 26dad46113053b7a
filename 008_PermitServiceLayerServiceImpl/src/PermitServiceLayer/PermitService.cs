using System;
using System.Data;
using GenUtil.Dto.OO;
using GenUtil.Util;

namespace PermitServiceLayer.Service
{
    public interface PermitService
    {
        /// <summary>The active permits that expired before the date.</summary>
        DataSet getExpiredPermitDataSet(SessionContext context, DateTime processDate);

        /// <summary>The permits whose open application's effective date passed before the date.</summary>
        DataSet getStaleDatedPermitDataSet(SessionContext context, DateTime processDate);

        /// <summary>The active permits expiring in the month of the year, of the account (all when -1).</summary>
        DataSet getRenewalNoticeDataSet(SessionContext context, int month, int year, int accountNo);

        /// <summary>The permit with the key; null when none.</summary>
        ODPermitDto getPermitDto(int accountNbr, string permitCd, int permitCcyy, int seqNbr, short permitMm);

        /// <summary>A history copy of the permit, stamped now.</summary>
        ODPermitHistDto convertToPermitHistDto(ODPermitDto permitDto);

        /// <summary>Starts a new service transaction (TransectionId) in the context for the supplement's change.</summary>
        void setSessionNbrAndTransectionIdInContext(SessionContext context, ODSupplementDto supplementDto);
    }
}
