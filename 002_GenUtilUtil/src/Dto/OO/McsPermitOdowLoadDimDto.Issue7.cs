namespace GenUtil.Dto.OO
{
    /// <summary>The load's description, dimensions and weights (kg), as Billing compares and prices them.</summary>
    public partial class McsPermitOdowLoadDimDto
    {
        public string LdDesc { get; set; }
        public string Make { get; set; }
        public string ModelNbr { get; set; }
        public string SerialNo { get; set; }
        public string DisassembleLoadF { get; set; }
        public string BillLadingNbr { get; set; }
        public decimal GroupWeight { get; set; }
        public decimal LdWeigth { get; set; }
        public decimal VehLength { get; set; }
        public decimal TrailerWidth { get; set; }
        public decimal TrailerLength { get; set; }
        public decimal MfgRating { get; set; }
        public decimal LoadLength { get; set; }
        public decimal LoadWidth { get; set; }
        public decimal LoadHeight { get; set; }
        public decimal OverAllLength { get; set; }
        public decimal OverAllWidth { get; set; }
        public decimal OverAllHeight { get; set; }
        public decimal RAROverhang { get; set; }
    }
}
