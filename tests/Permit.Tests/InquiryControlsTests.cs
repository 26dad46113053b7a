/*
 * Seeds rows for each inquiry control with plain SQL, opens the control's host page with the
 * browser helpers of the home tests, and checks the cells the page renders before and after
 * postbacks. Every seed script first deletes the rows it is about to insert, so the tests can run
 * again on the same database. Paging, sorting, tab switching and Back are all WebForms postbacks
 * whose target is the control's id and whose argument is the grid or tab command.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Npgsql;
using Utility.Standard.Util;
using Xunit;

namespace Permit.Tests
{
    /// <summary>
    /// The inquiry user controls (comment history, permit definition, account inquiry) through their
    /// test hosts in site/Test, against the running app (PERMIT_BASE_URL) and its database; the rows
    /// have account numbers 69000-69999.
    /// </summary>
    public class InquiryControlsTests
    {
        private static readonly string baseUrl = HomeTests.baseUrl;

        /// <summary>
        /// A fresh connection runs the whole script as one command; the comment test ends its
        /// script with a SELECT to get the first comment number back.
        /// </summary>
        private static object sql(string text)
        {
            using (NpgsqlConnection connection = new NpgsqlConnection(ApplicationStatusDbFixture.ConnectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(text, connection))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Collects the first group of each match in page order, so a test can compare what the
        /// grid shows and in which order.
        /// </summary>
        private static List<string> cells(string html, string pattern)
        {
            List<string> found = new List<string>();
            foreach (Match cell in Regex.Matches(html, pattern))
            {
                found.Add(cell.Groups[1].Value);
            }
            return found;
        }

        [Fact]
        public async Task CommentHistoryListsTheSupplementsCommentsUpToTheTimePagedAndSorted()
        {
            // Eight comments on one supplement, by users U7..U0, a day apart from 2026-01-02; and
            // one on another supplement.
            int first = Convert.ToInt32(sql("DELETE FROM dbo.MCS_COMMENT WHERE ACCOUNT_NBR IN (69001, 69002);"
                + " INSERT INTO dbo.MCS_COMMENT (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, COMMENT_TYPE, COMMENT_TEXT, CREATE_USERID, CREATE_TS)"
                + " SELECT 69001, 'AN', 2026, 1, 1, 0, 'PERMIT', 'Note ' || n, 'U' || (8 - n), TIMESTAMP '2026-01-01' + n * INTERVAL '1 day' FROM generate_series(1, 8) n;"
                + " INSERT INTO dbo.MCS_COMMENT (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, COMMENT_TYPE, COMMENT_TEXT, CREATE_USERID, CREATE_TS)"
                + " VALUES (69002, 'AN', 2026, 1, 1, 0, 'PERMIT', 'Other', 'U9', TIMESTAMP '2026-01-03');"
                + " SELECT MIN(COMMENT_NBR) FROM dbo.MCS_COMMENT WHERE ACCOUNT_NBR = 69001"));
            using (HttpClient browser = HomeTests.newBrowser())
            {
                // The host gets only the first comment's number and a cutoff time; the list covers
                // the other comments of that comment's supplement, and the comment on the other
                // account is never shown.
                string url = baseUrl + "/Test/CommentHistInqHost.aspx?commentNbr=" + first + "&histTS=2026-01-07%2000:00:00";
                string html = await (await browser.GetAsync(url)).Content.ReadAsStringAsync();
                // Comment n is n days after the base time, so the cutoff equals Note 6's time and
                // Note 6 is listed, making the cutoff inclusive while Notes 7 and 8 fall after it;
                // newest come first, five to a page, leaving Note 1 for page 2.
                Assert.Equal(new List<string> { "Note 6", "Note 5", "Note 4", "Note 3", "Note 2" }, cells(html, "<td>(Note [0-9]|Other)</td>"));

                html = await (await HomeTests.postBack(browser, url, html, "CommentHistInq1$grdCommentHist", "Page$2")).Content.ReadAsStringAsync();
                Assert.Equal(new List<string> { "Note 1" }, cells(html, "<td>(Note [0-9]|Other)</td>"));

                // A new sort column starts descending (page 2: the last, U2); sorting it again turns
                // it ascending.
                html = await (await HomeTests.postBack(browser, url, html, "CommentHistInq1$grdCommentHist", "Sort$CreateUserId")).Content.ReadAsStringAsync();
                // Note n was written by U(8-n), so descending by user gives U7 to U3 on page 1 and
                // U2 on page 2; the page number is kept across the sort, and ascending leaves U7
                // alone on page 2.
                Assert.Equal(new List<string> { "U2" }, cells(html, "<td>(U[0-9])</td>"));
                html = await (await HomeTests.postBack(browser, url, html, "CommentHistInq1$grdCommentHist", "Sort$CreateUserId")).Content.ReadAsStringAsync();
                Assert.Equal(new List<string> { "U7" }, cells(html, "<td>(U[0-9])</td>"));
                html = await (await HomeTests.postBack(browser, url, html, "CommentHistInq1$grdCommentHist", "Page$1")).Content.ReadAsStringAsync();
                Assert.Equal(new List<string> { "U2", "U3", "U4", "U5", "U6" }, cells(html, "<td>(U[0-9])</td>"));
            }
        }

        [Fact]
        public async Task PermitDefinitionInquiryShowsTheGeneralTabThenTheTabClickedAndBackLeavesIt()
        {
            // Two condition links go to the definition shown and one to another permit code, so
            // the conditions tab must filter by permit code and sequence.
            sql("DELETE FROM coo.MCS_PERMIT_COND_LNK_DEF WHERE COND_ID BETWEEN 69000 AND 69999;"
                + " INSERT INTO coo.MCS_PERMIT_COND_LNK_DEF (PERMIT_CD, PERMIT_SEQ_NBR, COND_ID) VALUES ('AN20', 1, 69001), ('AN20', 1, 69002), ('SN20', 1, 69003)");
            using (HttpClient browser = HomeTests.newBrowser())
            {
                string url = baseUrl + "/Test/InquiryPermitDefinitionViewHost.aspx?permitCd=AN20&seq=1";
                string html = await (await browser.GetAsync(url)).Content.ReadAsStringAsync();
                Assert.Contains("AN20 - Annual Oversize", html);
                Assert.Contains("<td>101</td><td>Annual</td>", html);
                Assert.DoesNotContain("<td>69001</td>", html);

                // Argument 2 selects the conditions tab, which lists only this definition's two
                // conditions and hides the general tab's cells.
                html = await (await HomeTests.postBack(browser, url, html, "InquiryPermitDefinitionView1$MainPnlContainer", "2")).Content.ReadAsStringAsync();
                Assert.Equal(new List<string> { "69001", "69002" }, cells(html, "<td>(69[0-9]{3})</td>"));
                Assert.DoesNotContain("<td>101</td>", html);

                html = await (await HomeTests.postBack(browser, url, html, "InquiryPermitDefinitionView1$BackBtn", "")).Content.ReadAsStringAsync();
                Assert.Contains("Back to the list", html);

                // Opened to copy a definition (Name=CopyTo), the view has no Back.
                html = await (await browser.GetAsync(url + "&Name=" + Uri.EscapeDataString(UrlCipher.encrypt("local-dev-url-key", "CopyTo")))).Content.ReadAsStringAsync();
                // Opened with the encrypted Name value, the view still shows the general tab but
                // renders no Back button.
                Assert.Contains("<td>101</td><td>Annual</td>", html);
                Assert.DoesNotContain("value=\"Back\"", html);
            }
        }

        [Fact]
        public async Task AccountInquiryShowsTheAccountWithWhatChangedSinceItsLastHistoryEntryInRed()
        {
            // Version 2 of account 69101 changed the courier of version 1, kept in the history.
            sql("DELETE FROM dbo.MCS_CLIENT WHERE CAN = 69101; DELETE FROM dbo.MCS_BUS_CLIENT WHERE CAN = 69101;"
                + " DELETE FROM coo.MCS_PERMIT_ACCOUNT WHERE ACCOUNT_NBR = 69101; DELETE FROM coo.MCS_PERMIT_ACCOUNT_HIST WHERE ACCOUNT_NBR = 69101;"
                + " INSERT INTO dbo.MCS_CLIENT (CAN, CLIENT_STATUS) VALUES (69101, 'A');"
                + " INSERT INTO dbo.MCS_BUS_CLIENT (CAN, BUS_NAME, BUS_PHONE) VALUES (69101, 'Inquiry Haulage', '9055550101');"
                + " INSERT INTO coo.MCS_PERMIT_ACCOUNT (ACCOUNT_NBR, ACCOUNT_UID, COURIER_N, AC_STATUS_IND) VALUES (69101, 2, 'New Courier', 'A');"
                + " INSERT INTO coo.MCS_PERMIT_ACCOUNT_HIST (ACCOUNT_NBR, ACCOUNT_UID, COURIER_N, AC_STATUS_IND) VALUES (69101, 1, 'Old Courier', 'A')");
            // The current row has ACCOUNT_UID 2 and the history row ACCOUNT_UID 1, and only the
            // courier differs between them.
            using (HttpClient browser = HomeTests.newBrowser())
            {
                string html = await (await browser.GetAsync(baseUrl + "/Test/AccountInquiryHost.aspx?account=69101")).Content.ReadAsStringAsync();
                // The ten digit phone is shown split as three, three and four digits.
                Assert.Contains("lblCPhoneNo\">905-555-0101<", html);
                // The courier differs from the history entry and is shown in red; the unchanged
                // status is shown in black, with its indicator A spelled out as Active.
                Assert.Contains("lblCCurCourierName\" style=\"color:Red;\">New Courier<", html);
                Assert.Contains("lblCAccountStatus\" style=\"color:Black;\">Active<", html);
            }
        }
    }
}
