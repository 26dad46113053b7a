using System.Collections.Generic;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.vo;
using GenUtil.Util;

namespace PermitServiceLayer.Service
{
    public interface ODBillingService
    {
        /// <summary>
        /// Bills the supplement: writes the invoice, the supplement's billing details (invoiced), its
        /// fee lines, the collected documents, the new payment attachments, the permit and the new
        /// comments. Gives what the payment collection needs (the invoice as payment reference, the
        /// total due).
        /// </summary>
        PrePaymentResponseDto insertBilling(EntInvoiceDto invoice, ODSupplementDto supplement, SessionContext context, string phoenixInvoiceNo,
            List<ODSuppFeeDto> fees, List<McsDocumentDto> documents, List<McsDocumentRelCparsDto> documentLinks, string ipAddress,
            string notificationType, bool isBatch, List<McsPermitAttachmentsDto> attachments, ODPermitDto permit, List<CommentDtoVO> comments,
            bool isEligibleForQueue);

        List<McsPermitAttachmentsDto> getMcsPermitAttachmentsDtoBySuppliment(int accountNbr, short permitCcyy, string permitCd, int seqNbr, short supNbr, short permitMm);
    }
}
