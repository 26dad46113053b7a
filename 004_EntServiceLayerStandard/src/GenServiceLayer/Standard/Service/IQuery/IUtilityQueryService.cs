using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IUtilityQueryService
    {
        /// <summary>Checks that an external user searches only within the accounts it may act for.</summary>
        AppErrors getWebProLogicForEnt(int can, int usdot, int tin, SessionContext context, bool isIrp);
    }
}
