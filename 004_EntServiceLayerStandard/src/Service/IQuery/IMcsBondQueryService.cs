namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IMcsBondQueryService
    {
        /// <summary>True when the account has an active surety bond, so its name and numbers may not change freely.</summary>
        bool chkForCustomerUpdate(int can);
    }
}
