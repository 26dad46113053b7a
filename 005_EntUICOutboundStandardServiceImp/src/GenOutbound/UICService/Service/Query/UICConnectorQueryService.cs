using System;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenOutbound.Standard.UICService.Stubs;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;

namespace GenOutbound.Standard.UICService.Service.Query
{
    /// <summary>The interfaces of the self-registration pages: reCAPTCHA and CVIEW (both reached through their stand-ins in stubs/).</summary>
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
                throw new NotSupportedException("No interface " + input.InterfaceName + "/" + input.OperationName);
            }
            return output;
        }
    }
}
