/*
 * Declares one command that inserts or updates the payment tables from a payment, its methods,
 * escrow, cart, invoices and fees, and returns the errors found as AppErrors.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.ICommand
{
    /// <summary>Posting payments.</summary>
    public interface IPaymentCommandService
    {
        /// <summary>
        /// The optional trailing parameters default to a non-card payment outside the ICC batch
        /// with no card records. Each tuple in the payment-plan list holds an int, five shorts, a
        /// decimal and a nested pair of ints.
        /// </summary>
        AppErrors insertUpdatePaymentTables(MvFinPayDto mvFinPayDto, List<MvFinPayMethodDto> mvFinPayMethodDtos, MvFinPayMethodDto payMethodDtoForEscrow, List<MvCustCrEscrowDto> escrowDto, MvCustEscrLckDto releaseLockDto,
            MvCartDto cartDto, int lockedEscrowNo, decimal totAmtDue, SessionContext context, List<MvTransFeeDistDto> srvcTransFeeDistList,
            List<EntInvoiceDto> invoiceList, List<MvInvAdjDto> mvInvAdjDtos, Dictionary<string, decimal> escrowMap, decimal totolAmtDueUs,
            McsRefundTransDto refundTransDto, List<MvCustCrEscrowDto> prepaidEscreowDtos, AppErrors appErrorsForTitle,
            List<Tuple<int, short, short, short, short, short, decimal, Tuple<int, int>>> updatePaymentPlanwithCredits,
            bool isCreditCartPayment = false, List<LcsCreditCardDto> lcsCreditCardDto = null, bool isICCBatchProcess = false);
    }
}
