namespace GenUtil.Dto.OO
{
    /// <summary>
    /// A contact of a permit account (coo.MCS_PERMIT_CONTACTS); phone and fax numbers are 10 digits.
    /// </summary>
    public class McsPermitContactsDto
    {
        public int ContactUid { get; set; }
        public int AccountNbr { get; set; }
        public int AccountUid { get; set; }
        public string ContactName { get; set; }
        public string BusPhone { get; set; }
        public string BusPhoneExt { get; set; }
        public string CellPhone { get; set; }
        public string Fax { get; set; }
        public string EmailId { get; set; }
    }
}
