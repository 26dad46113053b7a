namespace GenUtil.Dto.OO
{
    /// <summary>
    /// The business client of an account (dbo.MCS_BUS_CLIENT); emailId "" when it has none.
    /// </summary>
    public class ODBusClientDto
    {
        public string BussName { get; set; }
        public string emailId { get; set; }
    }
}
