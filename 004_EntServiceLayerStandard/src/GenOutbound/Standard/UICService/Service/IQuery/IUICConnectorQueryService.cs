using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;

namespace GenOutbound.Standard.UICService.Service.IQuery
{
    /// <summary>
    /// Calls an outside interface (InterfaceName, OperationName) with the request in ParameterDto through the
    /// UIC connector: the licensing and registration systems, reCAPTCHA, CVIEW.
    /// </summary>
    public interface IUICConnectorQueryService
    {
        UICOutput execute(UICInput input, SessionContext context);
    }
}
