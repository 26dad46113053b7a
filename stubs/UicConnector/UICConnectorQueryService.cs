// STAND-IN for the UIC connector (the outbound gateway) and the outside services behind it, which are not
// part of this code: reCAPTCHA (checked by ReCaptchaStandIn), CVIEW/PRISM (carrier lookup by USDOT/TIN,
// answered by CviewStandIn), IMS (registrant lookup by RIN, address and postal-code check), the AP vendor
// service, and every other call (LogCardPayment, UpdateDenialInfo), accepted and answered with the time it
// was received. It answers in-process from the small data below.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenOutbound.Standard.UICService.Stubs;
using Utility.Standard.Dto.APPayment;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;

namespace EntUICOutbound.Standard.Service.Impl.QueryService
{
    public class UICConnectorQueryService : IUICConnectorQueryService
    {
        // IMS registrants by RIN.
        private static readonly LcsRegDto[] Registrants =
        {
            new LcsRegDto { Rin = 100000001, RegType = RegType.IRP, CvorInd = true, Name = "LCS HAULING INC", OperatingAs = "LCS", Jur = "ON", AddrLine1 = "1 KING ST", City = "TORONTO", PostalCode = "M5H1A1",
                MailJur = "ON", MailAddrLine1 = "1 KING ST", MailCity = "TORONTO", MailPostalCode = "M5H1A1" },
            new LcsRegDto { Rin = 100000002, SurvingRin = 100000001, RegType = RegType.IRP, Name = "MERGED HAULING" },
        };

        // The AP vendors by vendor id and address id.
        private static readonly Dictionary<string, ApServiceResponseDto> Vendors = new Dictionary<string, ApServiceResponseDto>
        {
            { "1001#1", new ApServiceResponseDto { AddressLine1 = "200 STATE ST", City = "BOISE", State = "ID", Postal = "83702" } },
        };

        public UICOutput execute(UICInput input, SessionContext context)
        {
            UICOutput output = new UICOutput { AppErrors = new AppErrors() };
            switch (input.InterfaceName + "/" + input.OperationName)
            {
                case BusinessConstants.IConstants.RECAPTCHA + "/" + BusinessConstants.IOperationNames.RECAPTCHA:
                    if (!ReCaptchaStandIn.verify(((ReCaptchaRequestDto)input.ParameterDto).ENCODED_RESPONSE))
                        output.AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4487"));
                    break;
                case BusinessConstants.IConstants.CVIEW + "/" + BusinessConstants.IOperationNames.GetSingleUSDOTSearchData:
                    CVIEWSingleUSDOTSearch carrier = CviewStandIn.getSingleUSDOTSearchData((CviewRequestObj)input.ParameterDto);
                    if (carrier.CVIEWSingleUSDOTSearchData.ValidationFlag == "M")
                        output.AppErrors.addAppError("CVIEW: USDOT " + carrier.CVIEWSingleUSDOTSearchData.USDOT + " is out of service.");
                    output.ResponseDto = carrier;
                    break;
                case "IMSService/GetRegistrantInfo":
                    LcsGetRegistrantInfoRequest registrantRequest = (LcsGetRegistrantInfoRequest)input.ParameterDto;
                    output.ResponseDto = Registrants.FirstOrDefault(r => r.Rin == registrantRequest.rin);
                    if (output.ResponseDto == null)
                        output.AppErrors.addAppError(new AppError("ERR568 RIN " + registrantRequest.rin + " not found.", registrantRequest.messageType == Constants.MessageType.Error));
                    break;
                case "IMSService/ValidateAddressPCLookup":
                    ValidateAddressPCLookupRequest addressRequest = (ValidateAddressPCLookupRequest)input.ParameterDto;
                    foreach (AddressDto address in addressRequest.addressDtos)
                        addressRequest.pcLookupErrors.Add(CheckAddress(address));
                    break;
                case "APSERVICE/GetApProxyService":
                    APRequestDto vendorRequest = (APRequestDto)input.ParameterDto;
                    ApServiceResponseDto vendor;
                    if (Vendors.TryGetValue(vendorRequest.vendorIDField + "#" + vendorRequest.addressIDField, out vendor))
                        output.ResponseDto = vendor;
                    else
                        output.AppErrors.addAppError("AP vendor " + vendorRequest.vendorIDField + " address " + vendorRequest.addressIDField + " not found.");
                    break;
                default:
                    // Every other call (LogCardPayment, UpdateDenialInfo) is accepted and answered with the time it was received.
                    output.ResponseDto = new LcsResponse { ServiceProviderTimestamp = DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff") };
                    break;
            }
            return output;
        }

        /// <summary>Upper-cases the address; a US zip is 5 or 9 digits, a Canadian postal code A1A1A1.</summary>
        private static AppErrors CheckAddress(AddressDto address)
        {
            AppErrors errors = new AppErrors();
            address.Line1 = address.Line1?.ToUpperInvariant();
            address.CityDesc = address.CityDesc?.ToUpperInvariant();
            string zip = (address.ZIP ?? string.Empty).Replace("-", "").Replace(" ", "").ToUpperInvariant();
            string pattern = Constants.AppUtil.getCountryCode(address.JUR) == "CA" ? "^[A-Z][0-9][A-Z][0-9][A-Z][0-9]$" : "^([0-9]{5}|[0-9]{9})$";
            if (!Regex.IsMatch(zip, pattern))
                errors.addAppError("Postal/zip code " + address.ZIP + " is not valid for " + address.JUR + ".");
            return errors;
        }
    }
}
