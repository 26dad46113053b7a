using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>Invoices and their fees.</summary>
    public interface IEntInvoiceQueryService
    {
        EntInvoiceDto fetchInvDtls(int invId);

        List<MvSrvcTransFeeDto> getMvSrvcTransFeeDtoByInvId(int invId);
    }
}
