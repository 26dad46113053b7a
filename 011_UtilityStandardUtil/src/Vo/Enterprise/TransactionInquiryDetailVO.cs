namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>A transaction of the inquiry; the vehicle export only creates one.</summary>
    public class TransactionInquiryDetailVO
    {
    }
}
