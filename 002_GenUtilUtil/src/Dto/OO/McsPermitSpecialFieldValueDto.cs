namespace GenUtil.Dto.OO
{
    /// <summary>
    /// The value of a permit type's special field on a supplement (coo.MCS_PERMIT_SPECIAL_FIELD_VALUE),
    /// shown on a screen (ScreenId) in a control (UserControlId).
    /// </summary>
    public class McsPermitSpecialFieldValueDto
    {
        public int AccountNbr { get; set; }
        public string PermitCd { get; set; }
        public short PermitCcyy { get; set; }
        public short PermitMm { get; set; }
        public int SeqNbr { get; set; }
        public short SupNbr { get; set; }
        public int FieldId { get; set; }
        public int ScreenId { get; set; }
        public int UserControlId { get; set; }
        public string FieldValue { get; set; }
    }
}
