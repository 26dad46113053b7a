namespace GenUtil.Dto.OO
{
    /// <summary>The account's courier, exemption type and violation flag (Y: its applications are reviewed).</summary>
    public partial class ODAccountDto
    {
        public string CourierN { get; set; }
        public string CourierAcctNbr { get; set; }
        public string CourierPh { get; set; }
        public string CourierPhExt { get; set; }
        public string ExemptionType { get; set; }
        public string ViolationF { get; set; }
    }
}
