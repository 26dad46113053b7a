namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>The legacy customer id and type of a picked grid row.</summary>
    public class MnFrmCustomerInqDto
    {
        public string CustId { get; set; }
        public string CustType { get; set; }
    }
}
