using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IPaymentQueryService
    {
        List<MvCustCrEscrowDto> getMvCustCrEscrowDtosAll(int can);
    }
}
