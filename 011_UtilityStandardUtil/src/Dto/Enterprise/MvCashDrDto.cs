/*
 * Plain data for one cash drawer: its user, location and business day, status, bank code, and
 * starting and ending floats.
 */
using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A cash drawer (dbo.MV_CASH_DR); DrStat O open, H held, R reconciled.</summary>
    public class MvCashDrDto
    {
        public int CashDrId { get; set; }
        public string UserId { get; set; }
        public string LocId { get; set; }
        public DateTime BusDt { get; set; }
        public string DrStat { get; set; }
        public string BankCd { get; set; }
        /// <summary>
        /// Start and end floats are held separately for USD and CAD.
        /// </summary>
        public decimal StartFlAmtUsd { get; set; }
        public decimal StartFlAmtCad { get; set; }
        public decimal EndFlAmtUsd { get; set; }
        public decimal EndFlAmtCad { get; set; }
    }
}
