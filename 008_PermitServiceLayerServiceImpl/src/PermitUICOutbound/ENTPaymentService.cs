using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace PermitUICOutbound.Service
{
    public interface ENTPaymentService
    {
        /// <summary>
        /// The customer's balances of the payment methods (escrow pay types) in the state, newest
        /// first: the first one is the balance to show.
        /// </summary>
        List<MvCustCrEscrowDto> getMaxAvailableProcessedCustCrEscrowDtoList(int can, List<string> crTypes, List<int> crSubTypes,
            List<string> paymentMethods, string statusInd, bool processedOnly);
    }
}
