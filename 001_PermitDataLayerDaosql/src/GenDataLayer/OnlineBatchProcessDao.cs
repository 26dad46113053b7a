using System.Collections.Generic;
using System.Data;
using System.Web.UI.WebControls;
using GenUtil.Dto.Enterprise;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// The runs of the batch jobs and their activity lines (dbo.MCS_ONLINE_BATCH_PROCESS[_DETAIL]).
    /// </summary>
    public interface OnlineBatchProcessDao
    {
        /// <summary>The next batch id (sequence dbo.BATCH_ID_SEQ).</summary>
        int getBatchIdNo();

        /// <summary>The next activity-line id (sequence dbo.BATCH_UID_SEQ).</summary>
        int getBatchUIdNo();

        void insertBatchProcess(OnlineBatchProcessDto dto);

        void insertBatchProcessDetail(OnlineBatchProcessDetailDto dto);

        /// <summary>Stores the status, end time and last update of the run with the dto's batch id.</summary>
        void updateBatchProcess(OnlineBatchProcessDto dto);

        /// <summary>The runs that match the dto's batch id (when not 0), code, creating user and status (when set).</summary>
        List<OnlineBatchProcessDto> getBatchProcessDtos(OnlineBatchProcessDto dto);

        /// <summary>
        /// One page of the runs with the dto's code (all when blank), newest first unless sorted by
        /// another column; totalCount gets the number of all such runs. The permit stack has one
        /// application type (appType).
        /// </summary>
        DataSet getBatchProcessDtosForInquiry(OnlineBatchProcessDto dto, string appType, int currentIndex, string sortExpression,
            SortDirection sortDirection, int count, ref int totalCount);

        List<OnlineBatchProcessDetailDto> getBatchProcessDetailDtos(int batchId);

        /// <summary>The runs of the batch code in the status (e.g. P: running).</summary>
        List<OnlineBatchProcessDto> getAllProcessingBatchProcessDtos(string batchCd, string processStat);
    }
}
