using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IMcsSelfRegistrationQueryService
    {
        List<McsSelfRegistrationDto> getMcsSelfRegistrationDtoByTinAndStatus(int tin, string statusInd);
    }
}
