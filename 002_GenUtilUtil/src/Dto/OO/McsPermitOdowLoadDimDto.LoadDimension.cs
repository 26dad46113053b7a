namespace GenUtil.Dto.OO
{
    /// <summary>
    /// The load and dimension page's fields of the record: the load's code type, the special weight
    /// flag and the fields the page saves blank (the older per-axle texts and deck measures).
    /// </summary>
    public partial class McsPermitOdowLoadDimDto
    {
        public string CodeType { get; set; }
        public string SpecialWgtF { get; set; }
        public string LoadCode { get; set; }
        public string LoadMfg { get; set; }
        public string AxleSpacing { get; set; }
        public string AxleWeight { get; set; }
        public short Axles { get; set; }
        public double TotalAxleSpacing { get; set; }
        public double FNTDeckNotUsed { get; set; }
        public double FNTDeckUsed { get; set; }
        public double FNTOverhang { get; set; }
        public double RARDeckNotUsed { get; set; }
        public double RARDeckUsed { get; set; }
        public string NoOfTires { get; set; }
        public string TireRating { get; set; }
        public string TireWidth { get; set; }
        /// <summary>Y when the bridge formula applies, the axles carry reduced or exceptional loads.</summary>
        public string BridgeFormulaF { get; set; }
        public string ReducedLoadF { get; set; }
        public string ExceptionalLoadF { get; set; }
    }
}
