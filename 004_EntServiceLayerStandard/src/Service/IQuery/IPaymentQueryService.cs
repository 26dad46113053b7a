using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>Payments and the drawers' floats.</summary>
    public interface IPaymentQueryService
    {
        /// <summary>The float of count reconId in the currency of the cash pay type (UICSH USD, CICSH CAD).</summary>
        decimal getFloatAmt(int reconId, string payType);

        MvFinPayDto getMvFinPayDto(int finTransId);

        /// <summary>The pay types of the payment, with their descriptions.</summary>
        List<MvFinPayMethodDto> getMvFinPayMethodDtos(int finTransId);

        /// <summary>The customer's credit used by the invoice, latest first.</summary>
        List<MvCustCrEscrowDto> getMvCustCrEscrowListByInvId(int invId);

        /// <summary>
        /// The pay types of all the payments of the cart (not only those of payMethods) with
        /// their descriptions, then a Total row (no PayType, PaymentType "Total").
        /// </summary>
        List<MvFinPayMethodDto> getInvPayMethodList(List<MvFinPayMethodDto> payMethods, MvFinPayMethodDto miscPayMethod, int cartId);
    }
}
