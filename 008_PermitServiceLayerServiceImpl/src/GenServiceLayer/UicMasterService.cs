using GenUtil.Dto;

namespace GenServiceLayer.service
{
    /// <summary>
    /// The audit rows of the calls through an interface (dbo.UICMASTER).
    /// </summary>
    public interface UicMasterService
    {
        /// <summary>
        /// Inserts the row and sets its UicId, for UpdateUicMaster.
        /// </summary>
        void InsertIntoUicMaster(UICMasterDto uicMasterDto);

        void UpdateUicMaster(UICMasterDto uicMasterDto);
    }
}
