namespace GenUtil.Dto.OO
{
    /// <summary>
    /// A permit (O/O) account (coo.MCS_PERMIT_ACCOUNT); ServiceLocation its usual issuing office,
    /// ODBusClientDto its business client.
    /// </summary>
    public class ODAccountDto
    {
        public int AccountNbr { get; set; }
        public int AccountUID { get; set; }
        public string ServiceLocation { get; set; }
        public ODBusClientDto ODBusClientDto { get; set; }

        public ODBusClientDto getODBusClientDto()
        {
            return ODBusClientDto;
        }
    }
}
