using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>The GL codes a fee type or pay type is split over (CD_GL_CODE_SRVC_TYPE).</summary>
    public class CdGlCodeSrvcTypeDao : DaoBase
    {
        public List<CdGlCodeSrvcTypeDto> getCdGlCodeSrvcTypeDtoList(string srvcFeeType)
        {
            return Query<CdGlCodeSrvcTypeDto>("SELECT * FROM dbo.CD_GL_CODE_SRVC_TYPE WHERE SRVC_FEE_TYPE = @srvcFeeType ORDER BY GL_CD", "srvcFeeType", srvcFeeType);
        }
    }
}
