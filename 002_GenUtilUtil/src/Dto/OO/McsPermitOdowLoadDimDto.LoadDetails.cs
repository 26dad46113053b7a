namespace GenUtil.Dto.OO
{
    /// <summary>The load step's vehicle: a VCE's carrier and permit numbers, an annual group's
    /// unit, VIN and plate, the registered gross vehicle weight (kg, -1 when not entered) and a
    /// mobile crane's scoped boom length (m, blank when not scoped).</summary>
    public partial class McsPermitOdowLoadDimDto
    {
        public string CarrriersIdentification { get; set; }
        public string VceAnPermitNbr { get; set; }
        public string VceFileNbr { get; set; }
        public string UnitNbrGroup { get; set; }
        public string VinGroup { get; set; }
        public string PlateNbrGroup { get; set; }
        public int Rgvw { get; set; } = -1;
        public string BoomScoped { get; set; }
    }
}
