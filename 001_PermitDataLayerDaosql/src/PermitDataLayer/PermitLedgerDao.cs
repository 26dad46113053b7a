using System;
using System.Collections.Generic;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The permit payments (coo.MCS_PERMIT_ODOW_PAYMENT) as the lines of the ledger reports, one
    /// "COLUMN=value ..." text per row; an empty office id means every office.
    /// </summary>
    public interface PermitLedgerDao
    {
        /// <summary>Each payment of the day.</summary>
        List<string> getDailyDetail(DateTime paymentDate, string officeId);

        /// <summary>Count and total per day, office and payment type, from fromDate to toDate.</summary>
        List<string> getDailySummary(DateTime fromDate, DateTime toDate, string officeId);

        /// <summary>Count and total per office and ledger (GL) account of the day.</summary>
        List<string> getDailyLedger(DateTime paymentDate, string officeId);

        /// <summary>Count and total per day and web office (OFF_TYPE W), from fromDate to toDate.</summary>
        List<string> getWebSummary(DateTime fromDate, DateTime toDate, string officeId);
    }
}
