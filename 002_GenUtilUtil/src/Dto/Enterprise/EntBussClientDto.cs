namespace GenUtil.Dto.Enterprise
{
    /// <summary>
    /// The business of an Enterprise client (dbo.MCS_BUS_CLIENT).
    /// </summary>
    public class EntBussClientDto
    {
        public string BussName { get; set; }
    }
}
