using System.Collections.Generic;
using GenUtil.Dto.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class CdPermitFeeTypeServiceImpl : CdPermitFeeTypeService
    {
        /// <summary>The fee types are the same for every jurisdiction the program serves.</summary>
        public List<CdPermitFeeTypeDto> getCdPermitFeeTypeDtoList(string baseJuris)
        {
            return odowDaoFactory.getPermitDefFeeDao().getCdPermitFeeTypeDtoList();
        }
    }
}
