using System.Collections.Generic;
using GenUtil.Dto.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class PermitServiceImpl : PermitService
    {
        public List<ODPermitDto> getPermitDtoListByRequestNbr(int applNbr)
        {
            return odowDaoFactory.getPermitDao().getPermitDtoListByRequestNbr(applNbr);
        }
    }
}
