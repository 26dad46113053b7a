namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>Customers (business clients).</summary>
    public interface IEntClientQueryService
    {
        /// <summary>The current business name of the customer.</summary>
        string getEntClientName(int can);
    }
}
