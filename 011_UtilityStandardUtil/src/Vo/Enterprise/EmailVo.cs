namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>The values of a notification e-mail.</summary>
    public class EmailVo
    {
        public string Subject { get; set; }
        public int AccountNbr { get; set; }
        public string LegalName { get; set; }
        public decimal PrepaidThreshold { get; set; }
        public string MTOContactNo { get; set; }
        public string MTOContactNo_Fr { get; set; }
        public string ApplUrl { get; set; }
    }
}
