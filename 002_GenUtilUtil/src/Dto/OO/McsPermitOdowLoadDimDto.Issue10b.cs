namespace GenUtil.Dto.OO
{
    /// <summary>
    /// The load and dimension page's fields of the record: the VCE file number, the group's
    /// identifiers, a VCE vehicle's carrier and existing annual permit, the load's code type and the
    /// fields the page saves blank (the older per-axle texts and deck measures).
    /// </summary>
    public partial class McsPermitOdowLoadDimDto
    {
        public string VceFileNbr { get; set; }
        public string UnitNbrGroup { get; set; }
        public string VinGroup { get; set; }
        public string PlateNbrGroup { get; set; }
        public string CarrriersIdentification { get; set; }
        public string VceAnPermitNbr { get; set; }
        public string BoomScoped { get; set; }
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
