using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>Bonds of Enterprise customers.</summary>
    public interface IMcsBondQueryService
    {
        /// <summary>The account's latest bond, or null.</summary>
        McsBondDto getMcsBondDtoByCan(int can);

        /// <summary>True when the account has an active surety bond, so its name and numbers may not change freely.</summary>
        bool chkForCustomerUpdate(int can);
    }
}
