/*
 * Looks up the address, holiday, quarter, jurisdiction, city, county and comment code tables.
 * Description matches compare UPPER of both sides, so 'north' and 'NORTH' are equal. Single-row
 * lookups take the first row and return null when none match, and list lookups keep the SQL order.
 * IsValidCounty reuses GetCntyCd, so both run the same county query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GenDataLayer.Dao.sql;
using GenUtil.Dto;

namespace PermitDataLayer.Dao.sql
{
    public class CdsDaoSql : CdsDao
    {
        /// <summary>
        /// Counts the city rows whose zip equals the input exactly and whose city and county
        /// descriptions match ignoring case.
        /// </summary>
        private const string SQL_CHECK_ADDRESS =
            "SELECT COUNT(*) FROM coo.CD_CITY_DET CITY INNER JOIN coo.CD_COUNTY_DET CNTY ON CNTY.CNTY_CD = CITY.CNTY_CD"
            + " WHERE CITY.ZIP_CD = @ZIP_CD AND UPPER(CITY.CITY_DESC) = UPPER(@CITY_DESC) AND UPPER(CNTY.CNTY_DESC) = UPPER(@CNTY_DESC)";
        /// <summary>
        /// When several counties share a description, no ORDER BY applies, so which one GetCntyCd
        /// returns is up to the database.
        /// </summary>
        private const string SELECT_COUNTY = "SELECT CNTY_CD, CNTY_DESC FROM coo.CD_COUNTY_DET WHERE UPPER(CNTY_DESC) = UPPER(@CNTY_DESC)";
        /// <summary>
        /// Only checks that the holiday took effect by the current date; HOLIDAY_DT must equal the
        /// given day exactly, which is why both dates are cut to midnight with .Date before
        /// binding.
        /// </summary>
        private const string SQL_GET_HOLIDAY =
            "SELECT JUR, HOLIDAY_DT, HOLIDAY_DESC FROM coo.CD_HOLIDAY WHERE JUR = @JUR AND HOLIDAY_DT = @HOLIDAY_DT AND EFF_DT <= @CURRENT_DT";
        private const string SQL_GET_QUARTERS =
            "SELECT RETURN_YEAR, QTR_NBR, BEGIN_MONTH_DAY, END_MONTH_DAY FROM coo.CD_QUARTER WHERE RETURN_YEAR = @RETURN_YEAR ORDER BY QTR_NBR";
        private const string SQL_GET_JURIS = "SELECT JUR_CD, JUR_NAME FROM coo.IF_CD_IF_JUR WHERE JUR_CD = @JUR_CD";
        private const string SQL_GET_YEARS = "SELECT DISTINCT RETURN_YEAR FROM coo.CD_QUARTER ORDER BY RETURN_YEAR DESC";
        /// <summary>
        /// When several cities share a description, ORDER BY CITY_CD makes the lowest code in text
        /// order the one returned.
        /// </summary>
        private const string SQL_GET_CITY =
            "SELECT CITY_CD, CNTY_CD, CITY_DESC FROM coo.CD_CITY_DET WHERE UPPER(CITY_DESC) = UPPER(@CITY_DESC) ORDER BY CITY_CD";
        private const string SQL_GET_COMMENTS =
            "SELECT COMMENT_CD, COMMENT_DESC FROM coo.CD_COMMENT WHERE APPLICATION_TYPE = @APPLICATION_TYPE AND COMMENT_TYPE = @COMMENT_TYPE"
            + " ORDER BY COMMENT_CD";

        public bool CheckAddValidity(string zip, string city, string county)
        {
            // Any count above zero means valid, so duplicate matching rows change nothing; a count
            // of zero gives false.
            return Convert.ToInt32(DaoSupport.scalar(SQL_CHECK_ADDRESS, "@ZIP_CD", zip, "@CITY_DESC", city, "@CNTY_DESC", county)) > 0;
        }

        public bool IsValidCounty(string county)
        {
            // A county is valid when the case-insensitive description lookup finds any row.
            return GetCntyCd(county) != null;
        }

        public PermitCdHolidayDto GetCdHolidayDto(string jur, DateTime holiday, DateTime currentdate)
        {
            return DaoSupport.query(SQL_GET_HOLIDAY, reader => new PermitCdHolidayDto
            {
                Jur = DaoSupport.text(reader, "JUR"),
                HolidayDt = Convert.ToDateTime(reader["HOLIDAY_DT"]),
                HolidayDesc = DaoSupport.text(reader, "HOLIDAY_DESC")
            }, "@JUR", jur, "@HOLIDAY_DT", holiday.Date, "@CURRENT_DT", currentdate.Date).FirstOrDefault();
        }

        public List<CdQuaterDto> GetQuaters(int year)
        {
            // QTR_NBR is read as text. The year is bound as a short, the same width that GetYear
            // reads RETURN_YEAR back as.
            return DaoSupport.query(SQL_GET_QUARTERS, reader => new CdQuaterDto
            {
                ReturnYear = Convert.ToInt32(reader["RETURN_YEAR"]),
                QuaterNo = DaoSupport.text(reader, "QTR_NBR"),
                BeginMonthDay = DaoSupport.text(reader, "BEGIN_MONTH_DAY"),
                EndMonthDay = DaoSupport.text(reader, "END_MONTH_DAY")
            }, "@RETURN_YEAR", (short)year);
        }

        public IfCdIfJurDto GetJuris(string jurCode)
        {
            return DaoSupport.query(SQL_GET_JURIS, reader => new IfCdIfJurDto
            {
                JurCd = DaoSupport.text(reader, "JUR_CD"),
                JurName = DaoSupport.text(reader, "JUR_NAME")
            }, "@JUR_CD", jurCode).FirstOrDefault();
        }

        public List<short> GetYear()
        {
            // DISTINCT gives one entry per year, e.g. four quarter rows of one year yield that
            // year once.
            return DaoSupport.query(SQL_GET_YEARS, reader => Convert.ToInt16(reader["RETURN_YEAR"]));
        }

        public CdCityDetDto GetCityCntyCd(string cityDesc)
        {
            return DaoSupport.query(SQL_GET_CITY, reader => new CdCityDetDto
            {
                CityCd = DaoSupport.text(reader, "CITY_CD"),
                CntyCd = DaoSupport.text(reader, "CNTY_CD"),
                CityDesc = DaoSupport.text(reader, "CITY_DESC")
            }, "@CITY_DESC", cityDesc).FirstOrDefault();
        }

        public CdCountyDetDto GetCntyCd(string countyDesc)
        {
            return DaoSupport.query(SELECT_COUNTY, reader => new CdCountyDetDto
            {
                CntyCd = DaoSupport.text(reader, "CNTY_CD"),
                CntyDesc = DaoSupport.text(reader, "CNTY_DESC")
            }, "@CNTY_DESC", countyDesc).FirstOrDefault();
        }

        public List<CdCommentDto> getCdCommentDto(string applicationType, string commentType)
        {
            return DaoSupport.query(SQL_GET_COMMENTS, reader => new CdCommentDto
            {
                CommentCd = DaoSupport.text(reader, "COMMENT_CD"),
                CommentDesc = DaoSupport.text(reader, "COMMENT_DESC")
            }, "@APPLICATION_TYPE", applicationType, "@COMMENT_TYPE", commentType);
        }
    }
}
