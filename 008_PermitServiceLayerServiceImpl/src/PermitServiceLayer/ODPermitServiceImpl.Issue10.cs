using System.Collections.Generic;
using System.Linq;
using GenUtil.Dto.OO;
using Newtonsoft.Json;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class ODPermitServiceImpl
    {
        public List<ODPermitHistDto> getPermitHistDtos(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short permitMm, short supNbr)
        {
            return odowDaoFactory.getPermitDao().getPermitHistDtos(accountNbr, permitCd, permitCcyy, seqNbr, permitMm, supNbr)
                .Select(convertToPermitHistDto).ToList();
        }

        public ODPermitDto convertToPermitDto(ODPermitHistDto permitHistDto)
        {
            return JsonConvert.DeserializeObject<ODPermitDto>(JsonConvert.SerializeObject(permitHistDto));
        }
    }
}
