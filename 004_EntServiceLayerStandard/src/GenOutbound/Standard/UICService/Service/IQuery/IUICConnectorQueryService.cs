using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;

namespace GenOutbound.Standard.UICService.Service.IQuery
{
    /// <summary>The gateway to the outside services (CVIEW, IMSService, APSERVICE, …).</summary>
    public interface IUICConnectorQueryService
    {
        UICOutput execute(UICInput input, SessionContext context);
    }
}
