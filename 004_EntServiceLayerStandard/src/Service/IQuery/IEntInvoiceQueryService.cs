using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>Invoices and their fees.</summary>
    public interface IEntInvoiceQueryService
    {
        EntInvoiceDto fetchInvDtls(int invoiceNo);

        /// <summary>The fees of the invoice (dbo.MV_SRVC_TRANS_FEE) with their GL codes' SABHRS accounts.</summary>
        List<MvSrvcTransFeeDto> getMvSrvcTransFeeDtoByInvId(int invId);
    }
}
