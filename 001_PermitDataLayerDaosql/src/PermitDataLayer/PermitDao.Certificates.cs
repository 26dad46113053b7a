using System.Data;
using System.Web.UI.WebControls;

namespace PermitDataLayer.Dao
{
    public partial interface PermitDao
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
    }
}
