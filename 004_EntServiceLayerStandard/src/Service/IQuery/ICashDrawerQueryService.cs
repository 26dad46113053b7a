using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface ICashDrawerQueryService
    {
        List<MvDepositPayTypeDto> getMvDepositPayTypeDtosByDepId(int depId);
        List<MvDepoDenominationDto> getMvDepoDenominationDtosByDepId(int depId);
    }
}
