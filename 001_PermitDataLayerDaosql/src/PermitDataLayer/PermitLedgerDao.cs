using System;
using System.Data;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The permit payments (coo.MCS_PERMIT_ODOW_PAYMENT) as the rows of the ledger reports (one table);
    /// an empty office id means every office.
    /// </summary>
    public interface PermitLedgerDao
    {
        /// <summary>Each payment of the day.</summary>
        DataSet getDailyDetail(DateTime paymentDate, string officeId);

        /// <summary>Count and total per day, office and payment type, from fromDate to toDate.</summary>
        DataSet getDailySummary(DateTime fromDate, DateTime toDate, string officeId);

        /// <summary>Count and total per office and ledger (GL) account of the day.</summary>
        DataSet getDailyLedger(DateTime paymentDate, string officeId);

        /// <summary>Count and total per day and web office (OFF_TYPE W), from fromDate to toDate.</summary>
        DataSet getWebSummary(DateTime fromDate, DateTime toDate, string officeId);
    }
}
