namespace GenUtil.Dto.OO
{
    /// <summary>
    /// A permit's contact (coo.MCS_PERMIT_CONTACTS).
    /// </summary>
    public class McsPermitContactsDto
    {
        public int ContactUid { get; set; }
        public string EmailId { get; set; }
    }
}
