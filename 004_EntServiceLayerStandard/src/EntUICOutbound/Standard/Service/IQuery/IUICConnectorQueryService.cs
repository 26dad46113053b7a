using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;

namespace EntUICOutbound.Standard.Service.IQuery
{
    /// <summary>Calls to the licensing and registration systems through the UIC connector.</summary>
    public interface IUICConnectorQueryService
    {
        UICOutput execute(UICInput input, SessionContext context);
    }
}
