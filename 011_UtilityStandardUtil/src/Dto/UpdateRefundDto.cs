namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A refund to update; RefundModel only lists them, so no member is used yet.</summary>
    public class UpdateRefundDto
    {
    }
}
