namespace GenUtil.Dto.OO
{
    /// <summary>
    /// A carrier as CVIEW knows it; empty when CVIEW has none.
    /// </summary>
    public class CViewDto
    {
        public string UsdotNbr { get; set; }
        public string Tin { get; set; }
        public string LegalName { get; set; }
        public string DbaName { get; set; }
        public string Address { get; set; }
    }
}
