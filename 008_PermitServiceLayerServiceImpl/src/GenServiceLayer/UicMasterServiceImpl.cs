/*
 * Passes each UicMaster call straight to the UIC master DAO from GenDaoFactory; neither insert nor
 * update keeps state of its own between calls.
 */
using GenDataLayer.Dao;
using GenUtil.Dto;

namespace GenServiceLayer.service.Impl
{
    public class UicMasterServiceImpl : UicMasterService
    {
        public void InsertIntoUicMaster(UICMasterDto uicMasterDto)
        {
            GenDaoFactory.getUICMasterDao().InsertUICMaster(uicMasterDto);
        }

        public void UpdateUicMaster(UICMasterDto uicMasterDto)
        {
            GenDaoFactory.getUICMasterDao().UpdateUICMaster(uicMasterDto);
        }
    }
}
