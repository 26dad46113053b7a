namespace GenUtil.Dto.Enterprise
{
    public partial class EntClientDto
    {
        /// <summary>The client's tax number (dbo.MCS_CLIENT.TIN), 0 when none.</summary>
        public int tin { get; set; }
    }
}
