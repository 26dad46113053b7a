namespace GenUtil.Dto.Enterprise
{
    /// <summary>
    /// An Enterprise client (carrier account), dbo.MCS_CLIENT: its CAN and status ("A" active).
    /// </summary>
    public partial class EntClientDto
    {
        public int can { get; set; }
        public string clientStatus { get; set; }

        public string getClientStatus()
        {
            return clientStatus;
        }
    }
}
