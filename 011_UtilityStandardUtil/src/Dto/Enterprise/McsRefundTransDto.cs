/*
 * Holds one refund with its financial-transaction and escrow numbers, status and type indicators,
 * and separate CAD and USD amounts as decimals. LastUpdTs reads DateTime.MinValue when unset.
 */
using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A refund (MCS_REFUND_TRANS).</summary>
    public class McsRefundTransDto
    {
        public int RefundTrans { get; set; }
        public int FinancialTrans { get; set; }
        public int Escrow_Nbr { get; set; }
        public string TransTypeInd { get; set; }
        public string RefundStatusInd { get; set; }
        public decimal RefundMCad { get; set; }
        public decimal RefundMUsd { get; set; }
        public string WorkStationId { get; set; }
        public DateTime LastUpdTs { get; set; }
    }
}
