// STAND-IN for the UIC connector (the outbound gateway) and the outside services behind it, which are not
// part of this code: CVIEW/PRISM (carrier lookup by USDOT/TIN), IMS (registrant lookup by RIN, address
// and postal-code check; card-payment logging and denial updates, accepted and answered with the time
// they were received) and the AP vendor service. It answers in-process from the small data below.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using EntUICOutbound.Standard.Service.IQuery;
using Utility.Standard.Dto.APPayment;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;

namespace EntUICOutbound.Standard.Service.Impl.QueryService
{
    public class UICConnectorQueryService : IUICConnectorQueryService
    {
        // CVIEW's carriers by USDOT number; flag M: the carrier may not be registered.
        private static readonly CVIEWSingleUSDOTSearchData[] Carriers =
        {
            new CVIEWSingleUSDOTSearchData { ValidationFlag = "Y", USDOT = "1234567", CviewTIN = "111222333", Customer_Name = "CVIEW EXPRESS LLC", Customer_Type = "B", DBA_Name = "CVX",
                Physical_Address_1 = "100 MAIN ST", Physical_City = "BOISE", Physical_Jur = "ID", Physical_ZipCode = "83702",
                Mailing_Address_1 = "PO BOX 5", Mailing_City = "BOISE", Mailing_Jur = "ID", Mailing_ZipCode = "83702" },
            new CVIEWSingleUSDOTSearchData { ValidationFlag = "M", USDOT = "7654321", CviewTIN = "999888777", Customer_Name = "OUT OF SERVICE TRUCKING" },
        };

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
                case "CVIEW/GetSingleUSDOTSearchData":
                    CviewRequestObj carrierRequest = (CviewRequestObj)input.ParameterDto;
                    CVIEWSingleUSDOTSearchData carrier = Carriers.FirstOrDefault(c => c.USDOT == carrierRequest.USDOT || (carrierRequest.TIN != "" && c.CviewTIN == carrierRequest.TIN))
                        ?? new CVIEWSingleUSDOTSearchData { ValidationFlag = "N" };
                    if (carrier.ValidationFlag == "M")
                        output.AppErrors.addAppError("CVIEW: USDOT " + carrier.USDOT + " is out of service.");
                    output.ResponseDto = new CVIEWSingleUSDOTSearch { CVIEWSingleUSDOTSearchData = carrier };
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
                case "IMSService/LogCardPayment":
                case "IMSService/UpdateDenialInfo":
                    // Card payments and denial updates are accepted and answered with the time they were received.
                    output.ResponseDto = new LcsResponse { ServiceProviderTimestamp = DateTime.Now.ToString("yyyy-MM-dd-HH.mm.ss.ffffff") };
                    break;
                default:
                    output.AppErrors.addAppError("Interface " + input.InterfaceName + "/" + input.OperationName + " not available.");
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
