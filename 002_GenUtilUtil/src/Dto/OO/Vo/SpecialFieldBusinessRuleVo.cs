namespace GenUtil.Dto.OO.Vo
{
    /// <summary>
    /// What a special-field rule group does to one special field when its rule holds.
    /// </summary>
    public class SpecialFieldBusinessRuleVo
    {
        public int FieldId { get; set; }
        public bool Required { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; }
    }
}
