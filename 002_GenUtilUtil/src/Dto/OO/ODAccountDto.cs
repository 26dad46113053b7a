namespace GenUtil.Dto.OO
{
    /// <summary>
    /// A permit account (its CAN) with its business client.
    /// </summary>
    public class ODAccountDto
    {
        public int AccountNbr { get; set; }
        public ODBusClientDto ODBusClientDto { get; set; }

        public ODBusClientDto getODBusClientDto()
        {
            return ODBusClientDto;
        }
    }
}
