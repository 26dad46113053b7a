using System;
using System.Collections.Generic;
using GenUtil.Dto;

namespace PermitServiceLayer.Service
{
    /// <summary>
    /// The code-table lookups (addresses, holidays, quarters, jurisdictions, comments).
    /// </summary>
    public interface CdsService
    {
        bool CheckAddValidity(string zip, string city, string county);
        bool GetValiCounty(string county);
        PermitCdHolidayDto GetHolidayStatus(string jur, DateTime holiday, DateTime currentdate);
        List<CdQuaterDto> GetQuaters(int year);
        /// <summary>The quarter of its return year that holds the date; null when none does.</summary>
        CdQuaterDto GiveCurrentQtr(DateTime currentdate);
        IfCdIfJurDto GetJuris(string jurCode);
        List<short> GetYear();
        CdCityDetDto GetCityCntyCd(string cityDesc);
        CdCountyDetDto GetCntyCd(string countyDesc);
        List<CdCommentDto> getCdCommentDto(string applicationType, string commentType);
    }
}
