/*
 * Checks the supplement DAO's queries against the fixture rows. Each test calls one DAO method and
 * compares the returned DTOs, DataSet rows or paging count with known fixture values, and usually
 * also checks the empty or null result for a key that has no rows. The collection attribute puts
 * the class in the ApplicationStatusDb collection, so its tests share that fixture instance and do
 * not run in parallel with other tests of the collection. The DAO is taken from a static factory
 * and reads the rows through its own configured connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;
using PermitDataLayer.Dao;
using Xunit;

namespace Permit.Tests
{
    /// <summary>
    /// The supplement DAO (001 ODSupplementDaoSql) against the permit database, with the rows of
    /// Fixtures/ApplicationStatus.sql; its connection comes from this assembly's App.config, as the
    /// web app's does from web.config. Permit AN03-940001 (account 940001, 2026/1, seq 1) has
    /// supplement 0 (application 94000001, new) and 1 (94000004, amendment), both closed.
    /// </summary>
    [Collection("ApplicationStatusDb")]
    public class ODSupplementDaoTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so each test gets the DAO that
        /// the factory returns at that time.
        /// </summary>
        private readonly ODSupplementDao dao = odowDaoFactory.getODSupplementDao();

        /// <summary>
        /// Taking the collection's fixture ties the class to it. The body needs nothing from the
        /// fixture because the DAO reads the rows through its own connection.
        /// </summary>
        public ODSupplementDaoTests(ApplicationStatusDbFixture db)
        {
        }

        [Fact]
        public void TheIssuedSupplementOfAPermitNumberIsItsLatestClosedOne()
        {
            // The permit has two closed supplements, 0 and 1. The one with the higher supplement
            // number (1, application 94000004) is expected, and an unknown permit number yields
            // null rather than an exception.
            ODSupplementDto supplement = dao.getIssuedVCEDtoByVCENbr("AN03-940001");

            Assert.Equal(94000004, supplement.ApplicationNbr);
            Assert.Equal((short)1, supplement.SuppNbr);
            Assert.Null(dao.getIssuedVCEDtoByVCENbr("NO-SUCH-PERMIT"));
        }

        [Fact]
        public void TheSupplementsOfAnApplicationAreRead()
        {
            // Assert.Single checks that application 94000001 has exactly one supplement row and
            // also returns that row.
            ODSupplementDto supplement = Assert.Single(dao.getSupplementDtosByApplicationNbr(94000001));

            Assert.Equal(940001, supplement.AccountNbr);
            Assert.Equal("AN03", supplement.PermitCode);
            Assert.Equal((short)2026, supplement.PermitYear);
            Assert.Equal((short)1, supplement.PermitMm);
            Assert.Equal(1, supplement.SupplimentSeqNbr);
            Assert.Equal((short)0, supplement.SuppNbr);
            Assert.Equal("NEW", supplement.SuppTypeInd);
            Assert.Equal("C", supplement.SuppStateInd);
            // The service provider is null for this application, while the row of application
            // 94000003 carries 940009, so both the null and the set case of the nullable column
            // are covered.
            Assert.Null(supplement.SrvcProviderCan);
            Assert.Equal("ASQ_CARRIER1", supplement.CreateUserId);
            Assert.Equal(new DateTime(2026, 1, 5, 9, 30, 0), supplement.CreateTS);
            Assert.Equal(940009, Assert.Single(dao.getSupplementDtosByApplicationNbr(94000003)).SrvcProviderCan);
            // An unknown application yields an empty list, not null.
            Assert.Empty(dao.getSupplementDtosByApplicationNbr(94099999));
        }

        [Fact]
        public void TheBulkSelectionGivesTheApplicationsPermitsInTheTypesPermitDetailsReads()
        {
            // The bulk selection returns a DataSet whose first table must hold one row for the
            // application. The casts below fix the column types that callers read: int for
            // account, application and sequence, and short for year, month and supplement number.
            DataRow row = Assert.Single(dao.getDataForBulkSupplimentSelectionByApplicationNbr(94000001).Tables[0].Rows.Cast<DataRow>());

            Assert.Equal(940001, (int)row["ACCOUNT_NBR"]);
            Assert.Equal(94000001, (int)row["APPLICATION_NBR"]);
            Assert.Equal("AN03", row["PERMIT_CD"].ToString());
            Assert.Equal((short)2026, (short)row["PERMIT_CCYY"]);
            Assert.Equal((short)1, (short)row["PERMIT_MM"]);
            Assert.Equal(1, (int)row["SEQ_NBR"]);
            // SUP_NBR is 1 although application 94000001 is supplement 0, so the row carries the
            // permit's latest supplement number, not the application's.
            Assert.Equal((short)1, (short)row["SUP_NBR"]);
            Assert.Equal("AN03-940001", row["PERMIT_NBR"].ToString());
            Assert.Equal("ASQ_CLERK", row["LAST_UPD_USERID"].ToString());
            Assert.Equal(new DateTime(2026, 2, 11, 8, 0, 0), (DateTime)row["PERMIT_ISSUE_TS"]);
        }

        [Fact]
        public void TheStatusRowsOfSeveralApplicationsAreRead()
        {
            // The input lists 94000002 before 94000001 and adds an unknown number. The expected
            // array shows the rows ordered by application number ascending, with the unknown
            // number dropped.
            DataTable rows = dao.GetSupplimentByApplicationNbrs(new List<int> { 94000002, 94000001, 94099999 }).Tables[0];

            Assert.Equal(new[] { "94000001|COMPLETED", "94000002|SUBMITTED" },
                rows.Rows.Cast<DataRow>().Select(r => r["APPLICATION_NO"] + "|" + r["APPLICATION_STATUS"]).ToArray());
            // An empty list yields a DataSet with no tables at all, not one empty table, so
            // Tables[0] is not available in that case.
            Assert.Empty(dao.GetSupplimentByApplicationNbrs(new List<int>()).Tables);
        }

        [Fact]
        public void TheSupplementSearchFindsANameWithAnApostrophe()
        {
            // The count starts at -1, so the assertion proves the DAO wrote the total back through
            // the ref parameter.
            int totalCount = -1;
            // Searches account 940001 by business name. The apostrophe must reach the query as
            // part of the value without breaking it. "E" here and "F" in the next test choose the
            // language of PERMIT_NAME, as the English and French names expected by the two tests
            // show.
            DataTable rows = dao.getSupplementData(940001, 0, "", null, "O'Brien", null, -1, DateTime.MinValue, DateTime.MinValue,
                0, 0, "PERMIT_NBR", SortDirection.Ascending, 10, ref totalCount, "E", null).Tables[0];

            Assert.Equal(1, totalCount);
            DataRow row = Assert.Single(rows.Rows.Cast<DataRow>());
            // The permit's latest closed supplement (1), with the permit's current values; the
            // expiry is the latest date set (PERMIT_EXP_DT2).
            Assert.Equal("AN03-940001", row["PERMIT_NBR"].ToString());
            // Convert.ToInt32 accepts whichever integer type the column comes back as.
            Assert.Equal(1, Convert.ToInt32(row["SUP_NBR"]));
            Assert.Equal("O'Brien Hauling Ltd.", row["BUS_NAME"].ToString());
            Assert.Equal("Annual Oversize", row["PERMIT_NAME"].ToString());
            Assert.Equal(new DateTime(2027, 3, 31), (DateTime)row["PERMIT_EXP_DT"]);
        }

        [Fact]
        public void TheSupplementSearchByApplicationTakesThePermitFromHistoryAndPages()
        {
            int totalCount = 0;
            // Searches by application 94000001 within 2026, sorted descending with one row per
            // page. Supplement 0's values come from history: an effective date of 6 Jan 2026 and
            // the original-application flag set.
            DataTable rows = dao.getSupplementData(0, 0, "", null, null, null, 94000001, new DateTime(2026, 1, 1), new DateTime(2026, 12, 31),
                0, 0, "PERMIT_NBR", SortDirection.Descending, 1, ref totalCount, "F", null).Tables[0];

            Assert.Equal(1, totalCount);
            DataRow row = Assert.Single(rows.Rows.Cast<DataRow>());
            Assert.Equal(0, Convert.ToInt32(row["SUP_NBR"]));
            Assert.Equal("Y", row["ORIGINAL_APPLICATION_F"].ToString());
            Assert.Equal(new DateTime(2026, 1, 6), (DateTime)row["PERMIT_EFF_DT"]);
            Assert.Equal("Annuel hors normes", row["PERMIT_NAME"].ToString());

            // The ref count is reset so the second call's total is checked on its own.
            totalCount = 0;
            // Only the argument before the sort column changes, from 0 to 1. With a page size of 1
            // this skips past the single match, so no rows come back while the total stays 1: the
            // count covers all matches, not just the page.
            Assert.Empty(dao.getSupplementData(0, 0, "", null, null, null, 94000001, DateTime.MinValue, DateTime.MinValue,
                0, 1, "PERMIT_NBR", SortDirection.Ascending, 1, ref totalCount, "E", null).Tables[0].Rows);
            Assert.Equal(1, totalCount);
        }

        [Fact]
        public void TheSupplementsOfOneTypeAreRead()
        {
            // Filters by supplement type. AMD finds the one amendment (application 94000004), and
            // RNW finds nothing, giving an empty list.
            ODSupplementDto amendment = Assert.Single(dao.getTotalsupplementsbysuppType(940001, "AN03", 2026, 1, "AMD", 1));

            Assert.Equal(94000004, amendment.ApplicationNbr);
            Assert.Empty(dao.getTotalsupplementsbysuppType(940001, "AN03", 2026, 1, "RNW", 1));
        }

        [Fact]
        public void ThePreviousSupplementIsTheOneBefore()
        {
            // The arguments end with sequence 1 and supplement 1, and the supplement before 1 is 0
            // (application 94000001). Supplement 0 has no predecessor, so null comes back.
            Assert.Equal(94000001, dao.getPrevsupplement(940001, "AN03", 2026, 1, 1, 1).ApplicationNbr);
            Assert.Null(dao.getPrevsupplement(940001, "AN03", 2026, 1, 1, 0));
        }
    }
}
