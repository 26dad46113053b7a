using GenUtil.Dto;

namespace GenDataLayer.Dao
{
    public interface UICMasterDao
    {
        /// <summary>
        /// Inserts the audit row and sets its UicId.
        /// </summary>
        void InsertUICMaster(UICMasterDto uicMasterDto);

        /// <summary>
        /// Updates the request, response, outcome and last-update values of the row UicId.
        /// </summary>
        void UpdateUICMaster(UICMasterDto uicMasterDto);
    }
}
