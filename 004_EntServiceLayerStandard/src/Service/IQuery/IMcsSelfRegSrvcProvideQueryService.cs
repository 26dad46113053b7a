using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IMcsSelfRegSrvcProvideQueryService
    {
        /// <summary>The service providers of a request, with their business names.</summary>
        List<McsSelfRegSrvcProviderDto> getMcsSelfRegSrvcProviderDtoList(int selfRegUid1);
    }
}
