namespace GenUtil.Dto.OO.Vo
{
    /// <summary>
    /// A document to scan: its description (the permit number it is for).
    /// </summary>
    public class McsPermitDefDocDtoVo
    {
        public string DocDesc { get; set; }
    }
}
