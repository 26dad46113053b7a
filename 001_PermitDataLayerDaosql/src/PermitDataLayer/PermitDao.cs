using System;
using System.Data;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The permits (coo.MCS_PERMIT_ODOW) and their certificates.
    /// </summary>
    public interface PermitDao
    {
        /// <summary>
        /// The current supplements of the account's permits of the permit codes with their permit's
        /// status, by certificate (permit) number and annual permit number when given ("" any) and
        /// status ("" any); for validation ("V") only those with a certificate file. Columns:
        /// ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, APPLICATION_NBR, PERMIT_NBR,
        /// PERMIT_STATUS, REFS_AN_PERMIT_NBR, TOW_TRUCK_CERTIFICATE_PATH, QUEUE_ID, LAST_UPD_USERID,
        /// PERMIT_ISSUE_TS, SUP_STAT_IND; ordered by the column sortOrder.
        /// </summary>
        DataSet getCertificateRecords(int accountNbr, string permitNbr, string annualPermitNbr, string permitStatus, string uploadOrValidate,
            string[] permitCodes, string sortOrder, SortDirection sortDirection);

        /// <summary>The permit with the key; null when none.</summary>
        ODPermitDto getPermitDto(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short permitMm);

        /// <summary>Sets the permit's status, by the user.</summary>
        void updatePermitStatus(ODPermitDto permitDto, string userId);
    }
}
