/*
 * Looks up, by invoice number, what an invoice was issued for in each program area, plus a
 * client's business name. Every method is one statement through BasicDao's scalar or query on a
 * fresh connection. Most of them return an empty string rather than null when nothing matches.
 */
using System;
using System.Linq;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>
    /// What the invoices of the program areas were for: IRP supplements (dbo.MCS_SUPPLEMENT),
    /// O/O permit supplements (coo.MCS_PERMIT_ODOW_SUP), Enterprise permit supplements
    /// (dbo.ENT_PERMIT_SUP), IFTA and fuel tax transactions (dbo.IFTA_FTAX_TRANS); and the
    /// customers' names (dbo.MCS_BUS_CLIENT).
    /// </summary>
    public class ProgramAreaDao : BasicDao
    {
        public string getIrpSupplementType(int invoiceNo)
        {
            // The code table is joined twice on the same code, once for English (LANG_PREF 'E')
            // and once for French ('F'), so a result reads "English#French". No supplement, or a
            // NULL description (|| then yields NULL), gives the empty string.
            return (string)scalar("SELECT e.DESCRIPTION || '#' || f.DESCRIPTION FROM dbo.MCS_SUPPLEMENT s"
                                  + " JOIN dbo.CD_CODE_TABLE e ON e.TABLE_NM = 'IRPSUPTYPE' AND e.CODE = s.SUPP_TYPE_IND AND e.LANG_PREF = 'E'"
                                  + " JOIN dbo.CD_CODE_TABLE f ON f.TABLE_NM = 'IRPSUPTYPE' AND f.CODE = s.SUPP_TYPE_IND AND f.LANG_PREF = 'F'"
                                  + " WHERE s.INVOICE_NBR = @INVOICE_NBR", "INVOICE_NBR", invoiceNo) ?? string.Empty;
        }

        public string getPermitType(int invoiceNo)
        {
            // When several permit types match, the one with the highest PERMIT_SEQ_NBR wins.
            return (string)scalar("SELECT t.PERMIT_NAME FROM coo.MCS_PERMIT_ODOW_SUP s JOIN coo.CD_PERMIT_TYPE t ON t.PERMIT_CD = s.PERMIT_CD"
                                  + " WHERE s.INVOICE_NBR = @INVOICE_NBR ORDER BY t.PERMIT_SEQ_NBR DESC LIMIT 1", "INVOICE_NBR", invoiceNo) ?? string.Empty;
        }

        public PermitSuppDto getPermitSupplement(int invoiceNo)
        {
            // Returns the first matching row or null; a NULL date comes back as DateTime.MinValue
            // through get.
            return query("SELECT SUP_TYPE_IND, SUP_EFF_DT, PAYMENT_DT FROM dbo.ENT_PERMIT_SUP WHERE INVOICE_NBR = @INVOICE_NBR", r => new PermitSuppDto
            {
                SupTypeInd = get<string>(r, "SUP_TYPE_IND"),
                SupEffDt = get<DateTime>(r, "SUP_EFF_DT"),
                PaymentDt = get<DateTime>(r, "PAYMENT_DT"),
            }, "INVOICE_NBR", invoiceNo).FirstOrDefault();
        }

        /// <summary>programArea IFTA or FTAX.</summary>
        public string getIftaFtaxTransaction(string programArea, int invoiceNo)
        {
            return (string)scalar("SELECT TRANS_DESC FROM dbo.IFTA_FTAX_TRANS WHERE PROGRAM_AREA = @PROGRAM_AREA AND INVOICE_NBR = @INVOICE_NBR",
                "PROGRAM_AREA", programArea, "INVOICE_NBR", invoiceNo) ?? string.Empty;
        }

        public string getClientName(int can)
        {
            // Unlike the other lookups, no match returns null here; when several rows have the
            // CAN, the one with the highest UID1 wins.
            return (string)scalar("SELECT BUS_NAME FROM dbo.MCS_BUS_CLIENT WHERE CAN = @CAN ORDER BY UID1 DESC LIMIT 1", "CAN", can);
        }
    }
}
