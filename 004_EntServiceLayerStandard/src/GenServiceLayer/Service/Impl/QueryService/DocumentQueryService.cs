/*
 * Reads an account's documents in two ways, both ordered by document number. One reads IRP-related
 * documents for one fleet, expiry year, supplement and permit type. The other reads general
 * documents for one application type.
 */
using System.Collections.Generic;
using EntDataLayer.Common;
using EntDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class DocumentQueryService : IDocumentQueryService
    {
        /// <summary>
        /// A vehicle id or document number of 0 turns that filter off; e.g. vehId 0 with docNbr 5
        /// returns document 5 for every vehicle.
        /// </summary>
        private const string SQL_DOCUMENTS =
            "SELECT DOC_TYPE, DOC_DESC FROM dbo.MCS_DOCUMENT_REL_IRP"
            + " WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND FLEET_NBR = @FLEET_NBR AND FLEET_EXP_CCYY = @FLEET_EXP_CCYY AND SUP_NBR = @SUP_NBR"
            + " AND PERMIT_TYPE = @PERMIT_TYPE AND (@VEH_ID = 0 OR VEH_ID = @VEH_ID) AND (@DOC_NBR = 0 OR DOC_NBR = @DOC_NBR)"
            + " ORDER BY DOC_NBR";

        public List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoListWithVehId(int can, int fleetNbr, int fleetExpCcyy, int vehId, int supNbr, int docNbr, string permitType)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                ["ACCOUNT_NBR"] = can, ["FLEET_NBR"] = fleetNbr, ["FLEET_EXP_CCYY"] = fleetExpCcyy, ["SUP_NBR"] = supNbr,
                ["PERMIT_TYPE"] = permitType, ["VEH_ID"] = vehId, ["DOC_NBR"] = docNbr,
            };
            // Only the type and description are filled in.
            return SqlHelper.Query(SQL_DOCUMENTS, parameters, r => new McsDocumentRelIrpDto
            {
                DocType = r.GetString("DOC_TYPE"),
                DocDesc = r.GetString("DOC_DESC"),
            });
        }

        /// <summary>
        /// Filters by account and application type only, and fills in type, status, reference
        /// number and document number.
        /// </summary>
        public List<McsDocumentRelIrpDto> getMcsDocumentRelIrpDtoList(int can, short fleetNbr, short fleetExpYear, short supplementNbr, short vehicleId, string appType)
        {
            return EntDb.Query("SELECT * FROM dbo.MCS_DOCUMENT WHERE ACCOUNT_NBR = @CAN AND APPLICATION_TYPE = @APP_TYPE ORDER BY DOC_NBR", reader => new McsDocumentRelIrpDto
            {
                DocType = EntDb.Text(reader, "DOC_TYPE"),
                DocStatInd = EntDb.Text(reader, "DOC_STAT_IND"),
                DocRefNbr = EntDb.Int(reader, "DOC_REF_NBR"),
                DocNbr = EntDb.Int(reader, "DOC_NBR"),
            }, "CAN", can, "APP_TYPE", appType);
        }
    }
}
