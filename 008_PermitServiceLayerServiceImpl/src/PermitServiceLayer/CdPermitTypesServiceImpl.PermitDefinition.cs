/*
 * Two pass-through reads of the permit types DAO: the latest version of one code, and the highest
 * code within a category; nulls come back unchanged.
 */
using GenUtil.Util.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class CdPermitTypesServiceImpl
    {
        public CdPermitTypesDto getCdPermitTypesDtoLeatest(string baseJuris, string permitCd)
        {
            return odowDaoFactory.getCdPermitTypesDao().getCdPermitTypesDtoLeatest(baseJuris, permitCd);
        }

        public string getMaxPermitCode(string baseJuris, string permitCategory)
        {
            return odowDaoFactory.getCdPermitTypesDao().getMaxPermitCode(baseJuris, permitCategory);
        }
    }
}
