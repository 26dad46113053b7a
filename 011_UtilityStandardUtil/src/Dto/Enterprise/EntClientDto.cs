namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>An Enterprise customer (dbo.MCS_CLIENT, current row of its CAN) with its business client.</summary>
    public class EntClientDto
    {
        public int can { get; set; }
        public int tin { get; set; }
        public int usdotNo { get; set; }
        public BusinessClientDto bussClient { get; set; }
    }
}
