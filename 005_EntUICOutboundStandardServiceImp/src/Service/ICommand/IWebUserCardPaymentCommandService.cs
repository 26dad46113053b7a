/*
 * Declares the outbound card payment operations for web users. They cover querying and refunding a
 * transaction at the MPG gateway and querying, crediting and voiding a payment at CPS. Each
 * operation takes the gateway response DTO, and most also take the session context.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntUICOutbound.Standard.Service.ICommand
{
    /// <summary>Card payments of web users at the payment gateways: MPG (SOAP) and CPS (REST).</summary>
    public interface IWebUserCardPaymentCommandService
    {
        McsOnMpgResponseDto updateQueryPaymentTransaction(McsOnMpgResponseDto mcsOnMpgResponseDto, string appCodeForMPG);
        AppErrors getRefundForMPGCancellation(McsOnMpgResponseDto request, SessionContext context, string programCode, string appCodeForMPG);
        McsOnMpgResponseDto queryCpsPayment(McsOnMpgResponseDto mcsOnMpgResponseDto, SessionContext context, string clientId);
        AppErrors creditCpsPayment(McsOnMpgResponseDto mcsOnMpgResponseDto, SessionContext context, string clientId);
        void voidCpsPayment(McsOnMpgResponseDto mcsOnMpgResponseDto, SessionContext context, string clientId);
    }
}
