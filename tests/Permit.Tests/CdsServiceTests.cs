/*
 * Runs each code-table lookup of the CDS service against rows the constructor plants in the shared
 * test database, checking one known code and one unknown code per lookup. xUnit builds a new
 * instance for every test, so the constructor's delete-then-insert steps run before each one and
 * every test sees the same rows whatever earlier runs left behind. Unknown codes are expected to
 * give null for single lookups, false for validity checks and an empty list for list lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GenUtil.Dto;
using PermitServiceLayer.Service;
using Xunit;

namespace Permit.Tests
{
    /// <summary>
    /// The code-table lookups through odowServiceLocator.getCdsService(), each with and without data
    /// (codes with 50510, return year 2950, jurisdiction X5).
    /// </summary>
    [Collection("ApplicationStatusDb")]
    public class CdsServiceTests
    {
        private readonly CdsService service = odowServiceLocator.getCdsService();

        /// <summary>
        /// Each table is cleared of the test codes before its insert, so a rerun or an earlier
        /// test's rows never cause a duplicate key; the city row is deleted before and inserted
        /// after the county row it names by CNTY_CD.
        /// </summary>
        public CdsServiceTests()
        {
            BatchDb.Exec("DELETE FROM coo.CD_CITY_DET WHERE CITY_CD = 'T50510'");
            BatchDb.Exec("DELETE FROM coo.CD_COUNTY_DET WHERE CNTY_CD = 'C50510'");
            BatchDb.Exec("INSERT INTO coo.CD_COUNTY_DET (CNTY_CD, CNTY_DESC) VALUES ('C50510', 'County 50510')");
            BatchDb.Exec("INSERT INTO coo.CD_CITY_DET (CITY_CD, CNTY_CD, CITY_DESC, ZIP_CD) VALUES ('T50510', 'C50510', 'City 50510', 'Z50510')");
            BatchDb.Exec("DELETE FROM coo.CD_HOLIDAY WHERE JUR = 'X5'");
            BatchDb.Exec("INSERT INTO coo.CD_HOLIDAY (JUR, HOLIDAY_DT, HOLIDAY_DESC, EFF_DT) VALUES ('X5', DATE '2950-07-01', 'Day 50510', DATE '2950-01-01')");
            BatchDb.Exec("DELETE FROM coo.CD_QUARTER WHERE RETURN_YEAR = 2950");
            // The fourth quarter's end '0131' is lower than its begin '1001'; the test below still
            // expects the last day of the year to fall in quarter four.
            BatchDb.Exec("INSERT INTO coo.CD_QUARTER (RETURN_YEAR, QTR_NBR, BEGIN_MONTH_DAY, END_MONTH_DAY) VALUES (2950, '1', '0101', '0331'),"
                + " (2950, '2', '0401', '0630'), (2950, '3', '0701', '0930'), (2950, '4', '1001', '0131')");
            BatchDb.Exec("DELETE FROM coo.IF_CD_IF_JUR WHERE JUR_CD = 'J50510'");
            BatchDb.Exec("INSERT INTO coo.IF_CD_IF_JUR (JUR_CD, JUR_NAME) VALUES ('J50510', 'Jurisdiction 50510')");
            BatchDb.Exec("DELETE FROM coo.CD_COMMENT WHERE APPLICATION_TYPE = 'T5'");
            BatchDb.Exec("INSERT INTO coo.CD_COMMENT (APPLICATION_TYPE, COMMENT_TYPE, COMMENT_CD, COMMENT_DESC) VALUES ('T5', 'C5', '50510', 'Comment 50510')");
        }

        [Fact]
        public void AddressesAreValidOnlyForAKnownCityCountyAndZip()
        {
            // The city is passed in lower case and is still expected to match, so the city
            // comparison ignores case; a zip that alone differs makes the address invalid.
            Assert.True(service.CheckAddValidity("Z50510", "city 50510", "County 50510"));
            Assert.False(service.CheckAddValidity("Z59999", "City 50510", "County 50510"));
            Assert.True(service.GetValiCounty("County 50510"));
            Assert.False(service.GetValiCounty("County 59999"));
            // The city lookup returns a row whose county code is the planted county's, which is
            // how a city is tied to its county.
            Assert.Equal("C50510", service.GetCityCntyCd("City 50510").CntyCd);
            Assert.Null(service.GetCityCntyCd("City 59999"));
            Assert.Equal("C50510", service.GetCntyCd("County 50510").CntyCd);
            Assert.Null(service.GetCntyCd("County 59999"));
        }

        [Fact]
        public void HolidaysAreFoundOnlyOnceInForce()
        {
            // The third argument is the date the holiday row must be in force on: a day after its
            // effective date finds it, while a day before that date, or a date that is not the
            // holiday, gives null.
            Assert.Equal("Day 50510", service.GetHolidayStatus("X5", new DateTime(2950, 7, 1), new DateTime(2950, 6, 1)).HolidayDesc);
            Assert.Null(service.GetHolidayStatus("X5", new DateTime(2950, 7, 1), new DateTime(2949, 12, 31)));
            Assert.Null(service.GetHolidayStatus("X5", new DateTime(2950, 7, 2), new DateTime(2950, 6, 1)));
        }

        [Fact]
        public void QuartersAndTheCurrentOneComeFromTheReturnYear()
        {
            Assert.Equal(new[] { "1", "2", "3", "4" }, service.GetQuaters(2950).Select(quarter => quarter.getQuaterNo()));
            Assert.Empty(service.GetQuaters(2951));
            Assert.Equal("3", service.GiveCurrentQtr(new DateTime(2950, 8, 15)).getQuaterNo());
            Assert.Equal("4", service.GiveCurrentQtr(new DateTime(2950, 12, 31)).getQuaterNo());
            Assert.Null(service.GiveCurrentQtr(new DateTime(2951, 5, 1)));
            Assert.Contains((short)2950, service.GetYear());
        }

        [Fact]
        public void JurisdictionsAndCommentsAreLookedUpByCode()
        {
            Assert.Equal("Jurisdiction 50510", service.GetJuris("J50510").JurName);
            Assert.Null(service.GetJuris("J59999"));
            List<CdCommentDto> comments = service.getCdCommentDto("T5", "C5");
            Assert.Equal("Comment 50510", Assert.Single(comments).CommentDesc);
            Assert.Empty(service.getCdCommentDto("T5", "C9"));
        }
    }
}
