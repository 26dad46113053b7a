using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>The fees of a cart's IFTA and fuel tax invoices.</summary>
    public interface IMvCartSrvcFeeQueryService
    {
        List<MvCartSrvcFeeDto> getMvCartSrvcFeesBycartIds(int cartId);
    }
}
