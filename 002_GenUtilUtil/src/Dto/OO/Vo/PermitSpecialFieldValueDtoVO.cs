namespace GenUtil.Dto.OO.Vo
{
    /// <summary>
    /// A special field's value as entered, with what the field's definition requires of it.
    /// </summary>
    public class PermitSpecialFieldValueDtoVO : McsPermitSpecialFieldValueDto
    {
        public string FieldName { get; set; }
        /// <summary>"Y" when the field must be filled in.</summary>
        public string MandatoryF { get; set; }
    }
}
