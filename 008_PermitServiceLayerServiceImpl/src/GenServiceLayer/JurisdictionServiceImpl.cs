/*
 * Loads all jurisdictions from the DAO and copies them into a new array on every call.
 */
using GenDataLayer.Dao;
using GenUtil.Dto;

namespace GenServiceLayer.service.Impl
{
    public partial class JurisdictionServiceImpl : JurisdictionService
    {
        public JurisdictionDto[] getAllJurisdiction()
        {
            return GenDaoFactory.getJurisdictionDao().getAllJurisdiction().ToArray();
        }
    }
}
