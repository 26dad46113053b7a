/*
 * Holds one axle's tires, ratings, loads and spacing. ReqWgtPerAxle and NbrOfTires are whole
 * numbers, while the ratings, loads and spacing are decimals.
 */
using System;

namespace GenUtil.Dto.OO
{
    /// <summary>An axle of an axle group with its weights (coo.MCS_PERMIT_AXLE_WGT).</summary>
    public class McsPermitAxleWgtDto
    {
        public string EquipType { get; set; }
        public int NbrOfTires { get; set; }
        public decimal TireWidth { get; set; }
        public decimal TireRating { get; set; }
        public decimal MfgRating { get; set; }
        public int ReqWgtPerAxle { get; set; }
        public decimal NormalLoad { get; set; }
        public decimal ReducedLoad { get; set; }
        public decimal ExceptionalLoad { get; set; }
        public decimal InterAxleSpacing { get; set; }
    }
}
