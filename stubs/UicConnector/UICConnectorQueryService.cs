// Stand-in for the UIC connector (the outbound gateway to the licensing system, IMSService, and the
// services the self-registration pages reach): reCAPTCHA is checked by its stand-in (ReCaptchaStandIn),
// the CVIEW carrier lookup answered by its stand-in (CviewStandIn); every other call (LogCardPayment,
// UpdateDenialInfo) is accepted and answered with the time it was received.
using System;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenOutbound.Standard.UICService.Stubs;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;

namespace EntUICOutbound.Standard.Service.Impl.QueryService
{
    public class UICConnectorQueryService : IUICConnectorQueryService
    {
        public UICOutput execute(UICInput input, SessionContext context)
        {
            UICOutput output = new UICOutput { AppErrors = new AppErrors() };
            if (input.InterfaceName == BusinessConstants.IConstants.RECAPTCHA)
            {
                if (!ReCaptchaStandIn.verify(((ReCaptchaRequestDto)input.ParameterDto).ENCODED_RESPONSE))
                    output.AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4487"));
            }
            else if (input.InterfaceName == BusinessConstants.IConstants.CVIEW && input.OperationName == BusinessConstants.IOperationNames.GetSingleUSDOTSearchData)
            {
                output.ResponseDto = CviewStandIn.getSingleUSDOTSearchData((CviewRequestObj)input.ParameterDto);
            }
            else
            {
                output.ResponseDto = new LcsResponse { ServiceProviderTimestamp = DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff") };
            }
            return output;
        }
    }
}
