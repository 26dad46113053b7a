using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A bank deposit of a location's business day (MV_DEPOSIT): DEP_STAT_IND A made, D discarded; the end floats are kept for the next day.</summary>
    public class MvDepositDto
    {
        public int DepId { get; set; }
        public string LocId { get; set; }
        public int DepStatSeqNbr { get; set; }
        public DateTime BusDt { get; set; }
        public DateTime DepositDt { get; set; }
        public DateTime SabhrsAccountingDt { get; set; }
        public decimal EndFlAmtCad { get; set; }
        public decimal USEndFlAmt { get; set; }
        public string DepStatInd { get; set; }
    }
}
