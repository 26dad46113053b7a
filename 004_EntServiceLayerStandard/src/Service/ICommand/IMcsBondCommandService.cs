using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.ICommand
{
    /// <summary>Stores bonds of Enterprise customers.</summary>
    public interface IMcsBondCommandService
    {
        /// <summary>Adds the bond (BondUid 0) or updates it; the bond's id.</summary>
        int saveMcsBondDto(McsBondDto bond, SessionContext sessionContext);
    }
}
