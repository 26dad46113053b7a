// Stand-in for the UIC connector (the outbound gateway to the licensing system, IMSService): every call
// (LogCardPayment, UpdateDenialInfo) is accepted and answered with the time it was received.
using System;
using EntUICOutbound.Standard.Service.IQuery;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;

namespace EntUICOutbound.Standard.Service.Impl.QueryService
{
    public class UICConnectorQueryService : IUICConnectorQueryService
    {
        public UICOutput execute(UICInput input, SessionContext context)
        {
            return new UICOutput
            {
                AppErrors = new AppErrors(),
                ResponseDto = new LcsResponse { ServiceProviderTimestamp = DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff") }
            };
        }
    }
}
