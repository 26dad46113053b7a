using GenUtil.Dto.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class PermitDefFeeServiceImpl : PermitDefFeeService
    {
        public CdPermitFeeTypeDto getCdPermitFeeTypeDto(string feeType)
        {
            return odowDaoFactory.getPermitDefFeeDao().getCdPermitFeeTypeDto(feeType);
        }
    }
}
