namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>Payments and the drawers' floats.</summary>
    public interface IPaymentQueryService
    {
        /// <summary>The float of count reconId in the currency of the cash pay type (UICSH USD, CICSH CAD).</summary>
        decimal getFloatAmt(int reconId, string payType);
    }
}
