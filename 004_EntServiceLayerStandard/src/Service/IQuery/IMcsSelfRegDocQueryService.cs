/*
 * Declares the lookup of the documents stored with a self-registration request.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IMcsSelfRegDocQueryService
    {
        List<McsSelfRegDocDto> getMcsSelfRegDocDtos(int selfRegUid1);
    }
}
