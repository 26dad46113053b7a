namespace GenUtil.Dto.OO
{
    /// <summary>The load's description, as Billing compares it (its dimensions and weights are in McsPermitOdowLoadDimDto.Enquiries.cs).</summary>
    public partial class McsPermitOdowLoadDimDto
    {
        public string LdDesc { get; set; }
        public string Make { get; set; }
        public string ModelNbr { get; set; }
        public string SerialNo { get; set; }
        public string DisassembleLoadF { get; set; }
    }
}
