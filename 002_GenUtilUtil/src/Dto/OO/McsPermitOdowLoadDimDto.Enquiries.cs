namespace GenUtil.Dto.OO
{
    public partial class McsPermitOdowLoadDimDto
    {
        /// <summary>The heavier of the axle groups' total weights (kg).</summary>
        public double GroupWeight { get; set; }
        /// <summary>The overall dimensions (m) of a single load (OPT-1).</summary>
        public decimal OverAllWidth { get; set; }
        public decimal OverAllHeight { get; set; }
        public decimal OverAllLength { get; set; }
        /// <summary>A single load's vehicle and load (UCSingleDimensionDetails); -1 when not entered.</summary>
        public double RAROverhang { get; set; }
        public decimal VehLength { get; set; }
        public decimal TrailerWidth { get; set; }
        public decimal TrailerLength { get; set; }
        public int MfgRating { get; set; }
        public string BillLadingNbr { get; set; }
        public double LoadLength { get; set; }
        public double LoadHeight { get; set; }
        public double LoadWidth { get; set; }
        public int LdWeigth { get; set; }
    }
}
