/*
 * Answers the escrow balance query from the general data layer's escrow DAO.
 */
using System.Collections.Generic;
using GenDataLayer.Dao;
using Utility.Standard.Dto.Enterprise;

namespace PermitUICOutbound.Service.Impl
{
    public class ENTPaymentServiceImpl : ENTPaymentService
    {
        public List<MvCustCrEscrowDto> getMaxAvailableProcessedCustCrEscrowDtoList(int can, List<string> crTypes, List<int> crSubTypes,
            List<string> paymentMethods, string statusInd, bool processedOnly)
        {
            // Passes the CAN, the payment methods and the status indicator to the DAO, and returns
            // its list unchanged and in the DAO's order.
            return GenDaoFactory.getMvCustCrEscrowDao().getCustCrEscrowDtoList(can, paymentMethods, statusInd);
        }
    }
}
