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
    }
}
