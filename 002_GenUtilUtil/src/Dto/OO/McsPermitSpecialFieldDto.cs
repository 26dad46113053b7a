namespace GenUtil.Dto.OO
{
    /// <summary>
    /// A special field that a permit type version defines for a screen's control
    /// (coo.CD_PERMIT_SPECIAL_FIELD).
    /// </summary>
    public class McsPermitSpecialFieldDto
    {
        public int FieldId { get; set; }
        public string FieldName { get; set; }
        /// <summary>"Y" when it must be filled in.</summary>
        public string MandatoryF { get; set; }
        public string DataType { get; set; }
    }
}
