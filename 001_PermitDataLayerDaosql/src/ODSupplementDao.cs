/*
 * Declares the supplement lookups by VCE number and by application number, the data sets for bulk
 * selection, the paged supplement search, and the lookups of a permit's supplements by type and of
 * its previous supplement. The partial declarations of the same interface add the rest of its
 * members.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The supplements (applications) of the permits, coo.MCS_PERMIT_ODOW_SUP (sql.ODSupplementDaoSql).
    /// </summary>
    public partial interface ODSupplementDao
    {
        ODSupplementDto getIssuedVCEDtoByVCENbr(string permitNbr);

        List<ODSupplementDto> getSupplementDtosByApplicationNbr(int applNbr);

        DataSet getDataForBulkSupplimentSelectionByApplicationNbr(int applNbr);

        DataSet GetSupplimentByApplicationNbrs(List<int> applNbrs);

        /// <summary>
        /// totalCount is a ref parameter, so the implementation can hand a row count back through
        /// it along with the page.
        /// </summary>
        DataSet getSupplementData(int accountno, short permityear, string permitNbr, string permitcode,
            string regName, string userId, int applNbr, DateTime expiryFrom, DateTime expiryto,
            short permitMm, int CurrentIndex, string SortExpression, System.Web.UI.WebControls.SortDirection sortDirection,
            int blockSize, ref int totalCount, string languagePreferences, string CurrentAction);

        List<ODSupplementDto> getTotalsupplementsbysuppType(int accountNbr, string permitcd, short permityear, int seqno, String SuppType, short permitMm);

        ODSupplementDto getPrevsupplement(int accountNbr, string permitcd, short permityear, int seqno, short permitMm, short supNbr);
    }
}
