/*
 * Seeds an issued permit and an amending supplement for one account straight into the database,
 * then loads a host page that shows the amendment's load and dimension confirmation and checks, by
 * each value's inline colour, which values differ from the previous supplement. The static
 * constructor runs once before the fact and deletes the account's rows before inserting them, so a
 * rerun starts from the same rows. The two load rows differ only in load width, RGVW and the
 * second axle's weight, so those three values should be red and the others black.
 */
using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Permit.Tests
{
    /// <summary>
    /// The load and dimension page's confirmation (UserControl/UCLoadDimensionDetailsView.ascx, placed on
    /// Test/LoadDimensionViewHost.aspx) against the running app (PERMIT_BASE_URL): account 100101's SN20
    /// permit, issued with supplement 0, amended (CPR) by supplement 1; its single-load records have no vehicle
    /// group, as the load page stores them.
    /// </summary>
    public class LoadDimensionViewTests
    {
        /// <summary>
        /// Defaults to a local server when PERMIT_BASE_URL is unset; the trailing slash is trimmed
        /// so appended paths never hold a double slash.
        /// </summary>
        private static readonly string baseUrl = (Environment.GetEnvironmentVariable("PERMIT_BASE_URL") ?? "http://127.0.0.1:8080").TrimEnd('/');

        static LoadDimensionViewTests()
        {
            // Supplement 0 (type NPT) points at load row 100101 and supplement 1 (type CPR) at
            // load row 100102; each load row has its own chart and axle rows under the same uid.
            BatchDb.Exec(
            "DELETE FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = 100101;"
            + "DELETE FROM coo.MCS_PERMIT_ODOW_LOAD_DIM WHERE LD_UID IN (100101, 100102);"
            + "DELETE FROM coo.MCS_PERMIT_LOAD_CHART_VAL WHERE LOAD_CHART_UID IN (100101, 100102);"
            + "DELETE FROM coo.MCS_PERMIT_AXLE_WGT WHERE AXLE_UID IN (100101, 100102);"
            + "DELETE FROM dbo.MCS_CLIENT WHERE CAN = 100101;"
            + "DELETE FROM dbo.MCS_BUS_CLIENT WHERE CAN = 100101;"
            + "INSERT INTO dbo.MCS_CLIENT (CAN, CLIENT_STATUS, NSC_NO) VALUES (100101, 'A', 'ON100101');"
            + "INSERT INTO dbo.MCS_BUS_CLIENT (CAN, BUS_NAME) VALUES (100101, 'Load Confirm Haulage');"
            + "INSERT INTO coo.MCS_PERMIT_ODOW_LOAD_DIM (LD_UID, LOAD_CHART_UID, AXLE_UID, NBR_OF_AXLE_PWR_UNIT, GROSS_WEIGHT_HTA_F, LOAD_WIDTH, LD_DESC, "
            + "  MAKE, RGVW, BILL_LADING_NBR, VCE_FILE_NBR, VCE_WEIGHT_TYPE, VIN_GROUP, PLATE_NBR_GROUP) VALUES "
            + "  (100101, 100101, 100101, 2, 'Y', 3.5, 'O', 'Grove', 30000, 'BL1', '', 'N', NULL, NULL), "
            + "  (100102, 100102, 100102, 2, 'Y', 4.25, 'O', 'Grove', 35000, 'BL1', '', 'N', NULL, NULL);"
            + "INSERT INTO coo.MCS_PERMIT_LOAD_CHART_VAL (LOAD_CHART_UID, BASE_JUR, PERMIT_CD, PERMIT_SEQ_NBR, LOAD_TYPE, LOAD_TYPE_QTY) VALUES "
            + "  (100101, 'ON', 'SN20', 1, 'GEN', 1), (100102, 'ON', 'SN20', 1, 'GEN', 1);"
            + "INSERT INTO coo.MCS_PERMIT_AXLE_WGT (AXLE_UID, AXLE_NBR, WEIGHT) VALUES "
            + "  (100101, 1, 9000), (100101, 2, 12000), (100102, 1, 9000), (100102, 2, 15000);"
            + "INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, APPLICATION_NBR, PERMIT_NBR, "
            + "  SUP_TYPE_IND, SUP_STAT_IND, CREATE_USERID, PERMIT_DEF_SEQ_NBR, LD_UID) VALUES "
            + "  (100101, 'SN20', 2026, 1, 1, 0, 100101, 'P100101', 'NPT', 'I', 'CLERK1', 1, 100101), "
            + "  (100101, 'SN20', 2026, 1, 1, 1, 100102, 'P100101', 'CPR', 'O', 'CLERK1', 1, 100102);");
        }

        private static string color(string html, string id)
        {
            // Matches an element whose id ends with the given id and is directly followed by an
            // inline colour, e.g. id="ctl00_x_lblRgvwConfirm" style="color:Red" gives "Red"; no
            // match gives "", so a missing label fails the equality check instead of throwing.
            return Regex.Match(html, "id=\"[^\"]*" + id + "\" style=\"color:(\\w+)").Groups[1].Value;
        }

        [Fact]
        public async Task Amendment_ShowsTheValuesChangedSinceThePreviousSupplementInRed()
        {
            // The key joins account, permit code, year, month, sequence and supplement number with
            // '|', the same columns that identify a row of MCS_PERMIT_ODOW_SUP; supplement 1 is
            // the amendment.
            string html = await new HttpClient().GetStringAsync(baseUrl + "/Test/LoadDimensionViewHost.aspx?key=100101|SN20|2026|1|1|1");

            Assert.Equal("Red", color(html, "lblSLoadWidthConfirm"));
            Assert.Equal("Red", color(html, "lblRgvwConfirm"));
            // Index _1 is the second axle: 12000 kg in supplement 0 and 15000 kg in supplement 1,
            // while the first axle (_0) is 9000 kg in both.
            Assert.Equal("Red", color(html, "txtReqWgtPerAxle_1"));
            Assert.Equal("Black", color(html, "txtReqWgtPerAxle_0"));
            Assert.Equal("Black", color(html, "lblMakeConfirm"));
            Assert.Equal("Black", color(html, "lblSOtherConfirm"));
            Assert.Equal("Black", color(html, "txtEquipType_0"));
            Assert.Contains(">Operate<", html);
        }
    }
}
