using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IMcsSelfRegAddrQueryService
    {
        /// <summary>The addresses of a request, physical first.</summary>
        List<McsSelfRegAddrDto> getMcsSelfRegAddrDtos(int selfRegUid1);
    }
}
