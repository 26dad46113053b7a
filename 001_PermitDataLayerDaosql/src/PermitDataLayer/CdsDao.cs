using System;
using System.Collections.Generic;
using GenUtil.Dto;

namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The code tables of addresses, holidays, quarters, jurisdictions and comments (coo.CD_*).
    /// </summary>
    public interface CdsDao
    {
        /// <summary>True when the city (description) lies in the county (description) and has the zip.</summary>
        bool CheckAddValidity(string zip, string city, string county);

        /// <summary>True when a county has the description.</summary>
        bool IsValidCounty(string county);

        /// <summary>The jurisdiction's holiday on the date, in force on currentdate; null when none.</summary>
        PermitCdHolidayDto GetCdHolidayDto(string jur, DateTime holiday, DateTime currentdate);

        /// <summary>The quarters of the return year, in order.</summary>
        List<CdQuaterDto> GetQuaters(int year);

        /// <summary>The jurisdiction; null when none.</summary>
        IfCdIfJurDto GetJuris(string jurCode);

        /// <summary>The return years that have quarters, newest first.</summary>
        List<short> GetYear();

        /// <summary>The city with the description; null when none.</summary>
        CdCityDetDto GetCityCntyCd(string cityDesc);

        /// <summary>The county with the description; null when none.</summary>
        CdCountyDetDto GetCntyCd(string countyDesc);

        /// <summary>The comments of the application and comment type, by code.</summary>
        List<CdCommentDto> getCdCommentDto(string applicationType, string commentType);
    }
}
