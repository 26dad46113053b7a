using System;

namespace GenUtil.Dto.OO.Vo
{
    /// <summary>A special field of a supplement with its value, named in English and French.</summary>
    public class McsPermitSpecialFieldValueDtoVo
    {
        public string FieldName { get; set; }
        public string FieldNameF { get; set; }
        public string FieldValue { get; set; }
    }
}
