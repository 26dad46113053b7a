/*
 * Writes audit rows of outside-interface calls to dbo.UICMASTER, with SQL parameters named after
 * the DTO's properties.
 */
using EntDataLayer.Standard.Dao;
using Utility.Standard.Dto.UIC;

namespace GenDataLayer.Standard.Dao
{
    /// <summary>Audit of the calls to outside interfaces (UICMASTER).</summary>
    public class UICMasterDao : DaoBase
    {
        /// <summary>Sets the new row's UicId.</summary>
        public void InsertUICMaster(UICMasterDto dto)
        {
            // RETURNING UIC_ID gives the generated key. It is stored on the DTO so that
            // UpdateUICMaster can later target the same row.
            dto.UicId = (int)Scalar("INSERT INTO dbo.UICMASTER (INTERFACE_TYPE, OPERATION, REQUEST_XML, RESPONSE_XML, LAST_UPD_TS, LAST_UPD_USER, WORK_STATION, OFFICE_ID) " +
                "VALUES (@InterfaceType, @Operation, @RequestXml, @ResponseXml, @LastUpdTs, @LastUpdUser, @WorkStation, @OfficeId) RETURNING UIC_ID", dto);
        }

        public void UpdateUICMaster(UICMasterDto dto)
        {
            // Needs UicId from a prior insert; only the XML and the timestamp change.
            Execute("UPDATE dbo.UICMASTER SET REQUEST_XML = @RequestXml, RESPONSE_XML = @ResponseXml, LAST_UPD_TS = @LastUpdTs WHERE UIC_ID = @UicId", dto);
        }
    }
}
