/*
 * Builds a credit card payment report as either a PDF or an Excel workbook.
 * generateCCPaymentReport loads a DataSet shaped by an XSD schema and fills its ReportInfo,
 * SearchParameters and CC_Payment_Data tables from rows returned by the payment query service. It
 * then branches on the delivery type: "D" sends the DataSet to a PDF export, and "X" calls
 * generateCCPaymentExcelReport. That method adds a fixed acronym table, builds search-parameter
 * and column-header definitions, and saves one worksheet. getFullNames turns status and
 * application-type codes into display names for both outputs. The shared AppResources.Culture is
 * forced to en-US while Excel labels are built, then set back from the user's language preference.
 */
namespace EntServiceLayer.Standard.Util
{
    using System;
    using System.Diagnostics;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using ExcelUtility.DataSet;
    using ExcelUtility.Excel;
    using ExcelUtility.UI;
    using ExcelUtility.UI.Enums;
    using ExcelUtility.UI.Utility;
    using ExcelUtility.Workbook;
    using ExcelUtility.Workbook.Enums;
    using EntServiceLayer.Standard.Service.IQuery;
    using Utility.Standard.Resources;
    using Utility.Standard.Util;
    using static Utility.Standard.Util.Constants;
    using Utility.Standard.Vo;
    using Utility.Standard.Vo.Enterprise;
    using System.Data;

    /// <summary>
    /// GenerateCreditCardReport
    /// </summary> 
    public class GenerateCreditCardReport
    {
        /// <summary>
        /// logger
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(GenerateCreditCardReport));

        /// <summary>
        /// _paymentQuery
        /// </summary>
        private readonly EntServiceLayer.Standard.Service.IQuery.IPaymentQueryService _paymentQueryService;

        /// <summary>
        /// GenerateCreditCardReport
        /// </summary>
        /// <param name="paymentQueryService">paymentQueryService</param>
        public GenerateCreditCardReport(IPaymentQueryService paymentQueryService)
        {
            // Keeps the query service that generateCCPaymentReport uses as its only data source.
            // No null check is done here, so a null service fails later inside that method's try
            // block and is wrapped by its catch.
            this._paymentQueryService = paymentQueryService;
        }

        /// <summary>
        /// string
        /// </summary>
        private string elecDelType = null;

        /// <summary>
        /// Gets or sets ElectronicDeliveryType
        /// </summary>
        public string ElectronicDeliveryType
        {
            get
            {
                return elecDelType;
            }
            set
            {
                elecDelType = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsPrintRequired
        /// </summary>
        private bool IsPrintRequired = false;

        /// <summary>
        /// Generate Transaction Summary Report
        /// </summary>
        /// <param name="accountNo">accountNo</param>
        /// <param name="frmDt">frmDt</param>
        /// <param name="toDt">toDt</param>
        /// <param name="payerUserID">payerUserID</param>
        /// <param name="creditCardMaskNBR">creditCardMaskNBR</param>
        /// <param name="paymentStatus">paymentStatus</param>
        /// <param name="authorizationNo">authorizationNo</param>
        /// <param name="appType">appType</param>
        /// <param name="ccAmount">ccAmount</param>
        /// <param name="invoiceNo">invoiceNo</param>
        /// <param name="elecDevType">elecDevType</param>
        /// <param name="sessionContext">sessionContext</param>
        /// <param name="cartId">cartId</param>
        /// <param name="appErrors">appErrors</param>
        /// <returns>Report file name</returns>     
        /// <param name="totalCount">totalCount</param>
        public string generateCCPaymentReport(int accountNo, DateTime frmDt, DateTime toDt, string payerUserID, string creditCardMaskNBR, string[] paymentStatus, 
            string authorizationNo, string[] appType, decimal ccAmount, int invoiceNo, string elecDevType, SessionContext sessionContext,int cartId ,ref AppErrors appErrors, ref int totalCount, ref bool isDataFound)
        {
            // Logged at debug level on entry; the matching exit line is written only when no
            // exception escapes.
            logger.debug("Entering GenerateCreditCardReport.generateCCPaymentReport()");

            // Times the whole request. It is stopped and logged in the finally block, so the total
            // is recorded on failure too.
            Stopwatch totalSw = Stopwatch.StartNew();
            // The caller's AppErrors is replaced with a new instance. Whatever it held before is
            // discarded, and the only error this method can add is the export-limit warning
            // further down.
            appErrors = new AppErrors();
            // The DataSet starts empty. Its table and column layout comes only from the schema
            // read next.
            DataSet MvWebPayDetailDS = new DataSet();
            // The schema defines the SearchParameters, CC_Payment_Data and ReportInfo tables used
            // below. This read sits outside the try, so a missing or bad schema file propagates
            // without the fatal log or the wrapping exception.
            MvWebPayDetailDS.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
            string reportDir = ReportFolderPath.Enterprise.CCPaymentReportFilePath;
            string fileName = string.Empty;
            string excelFilePath = string.Empty;
            // Time to the second, in day.month.year.hour.minute.second order, keeps each user's
            // file names distinct across runs.
            string timeStamp = DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
            // Concatenated with no separator, so the base name is appended directly to whatever
            // text reportDir holds.
            string fileFullPath = reportDir + "CC_Payment_Report".ToUpper() + "_" + timeStamp;
            // The PDF and Excel names are both derived up front from the same base and user id;
            // only one is used, depending on elecDevType.
            fileName = AppUtil.getReportFileName(fileFullPath, CredentialFileSuffix.PDF, sessionContext.getUserId());
            excelFilePath = AppUtil.getReportFileName(fileFullPath, CredentialFileSuffix.XLS, sessionContext.getUserId());
            string[] apptype;
            string[] pmtstatus;
            // Only the Excel ("X") path gets a row cap from settings; every other type passes 0 to
            // the query. Convert.ToInt32 runs outside the try, so a non-numeric setting throws
            // unwrapped.
            int maxRank = StringUtil.equalsIgnoreCase(elecDevType, "X") ? Convert.ToInt32(UtilSettings.MaxLimitForExportData) : 0;
            try
            {
                // Creates the report folder on first use, so the export steps can write into it.
                if (!Directory.Exists(reportDir))
                {
                    Directory.CreateDirectory(reportDir);
                }

                // These lookups return null if the schema lacks a table, and the NewRow or Add
                // calls that follow would then throw inside the try.
                DataTable dtSearchParameter = MvWebPayDetailDS.Tables["SearchParameters"];
                DataTable dttransecdetail11 = MvWebPayDetailDS.Tables["CC_Payment_Data"];
                DataTable dtReportInfo = MvWebPayDetailDS.Tables["ReportInfo"];
                // ReportInfo gets exactly one row, holding the English report header and the
                // watermark text used by the PDF layout.
                DataRow drReportInfo = dtReportInfo.NewRow();
                drReportInfo["Header1"] = UtilSettings.ReportHeaderEn;
                drReportInfo["watermark"] = IrpSettings.WaterMarkTxt; ;
                dtReportInfo.Rows.Add(drReportInfo);
                // Requests ascending sort on CART_ID at priority 1. The grouping loop below
                // compares each row only with the one before it, so it relies on rows of one cart
                // and timestamp arriving next to each other.
                SortDirection theSortDirection = SortDirection.ASC;
                int theSortPriority = 1;
                string theSortColumn = "CART_ID"; 

                // Produces display names only. The raw codes in paymentStatus and appType are
                // still what is passed to the query.
                getFullNames(paymentStatus, appType, out apptype, out pmtstatus);

                Stopwatch dbSw = Stopwatch.StartNew();
                // The service sets isDataFound and totalCount through ref. maxRank 0 is passed for
                // the PDF path, and the configured cap for Excel.
                DataSet theDS = _paymentQueryService.getCreditCardPaymentReportData(accountNo, frmDt, toDt, payerUserID, creditCardMaskNBR, paymentStatus,
                    authorizationNo, appType, ccAmount, invoiceNo, elecDevType, ref isDataFound, sessionContext,cartId,theSortPriority,theSortColumn,
                    theSortDirection,ref totalCount,maxRank);
                dbSw.Stop();
                // Null-safe row count, used for the log line only.
                int sourceRows = theDS != null && theDS.Tables.Count > 0 ? theDS.Tables[0].Rows.Count : 0;
                logger.info("CC payment report DB fetch completed in " + dbSw.ElapsedMilliseconds + " ms. Rows=" + sourceRows +
                    ", TotalCount=" + totalCount + ", ElecType=" + elecDevType);

                // Numeric filters of 0 or less are shown as blank: accountNo 0 gives "", and 4521
                // gives "4521". Amount, invoice and cart id follow the same rule.
                DataRow drSearchParameter = dtSearchParameter.NewRow();
                drSearchParameter["StringColumn1"] = Convert.ToString(accountNo > 0 ? Convert.ToString(accountNo) : string.Empty);
                drSearchParameter["StringColumn2"] = payerUserID;
                // Both dates pass through ConvertToDateTime and DateToString, so only the date
                // part is shown, in StringUtil's format.
                drSearchParameter["StringColumn3"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(frmDt));
                drSearchParameter["StringColumn4"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(toDt));
                drSearchParameter["StringColumn5"] = creditCardMaskNBR;
                drSearchParameter["StringColumn6"] = authorizationNo;
                drSearchParameter["StringColumn7"] = Convert.ToString(ccAmount > 0 ? Convert.ToString(ccAmount) : string.Empty);
                drSearchParameter["StringColumn8"] = Convert.ToString(invoiceNo > 0 ? Convert.ToString(invoiceNo) : string.Empty);
                // An empty list shows "ALL". Because getFullNames drops codes it cannot map, a
                // filter made only of unknown codes also shows "ALL".
                drSearchParameter["StringColumn9"] = pmtstatus.Length == 0 ? "ALL" : string.Join(", ", pmtstatus);
                drSearchParameter["StringColumn10"] = apptype.Length == 0 ? "ALL" : string.Join(", ", apptype);
                drSearchParameter["StringColumn11"] = Convert.ToString(cartId > 0 ? Convert.ToString(cartId) : string.Empty);
                dtSearchParameter.Rows.Add(drSearchParameter);
                // cart_Id 0 and DateTime.MinValue are starting markers, so the first source row
                // counts as a new group unless it has CART_ID 0 and a MinValue timestamp.
                int cart_Id = 0;

                DateTime wpPaymentTimestamp = DateTime.MinValue;
                Stopwatch transformSw = Stopwatch.StartNew();
                // One output row is added per source row. Cart-level columns are filled only when
                // CART_ID or WP_CREATE_TS changes from the previous row. For example, rows (cart
                // 7, t1, invoice 100), (7, t1, 101) and (8, t2, 102) give three rows, and the
                // second holds only invoice, application type, key and supplement status.
                foreach (DataRow item in theDS.Tables[0].Rows)
                {
                    DataRow drworkflow = dttransecdetail11.NewRow();
                    // Direct casts throw InvalidCastException if either column is DBNull or of
                    // another type. The catch below then wraps that exception.
                    int cartiD = (int)item["CART_ID"];
                    DateTime wpPaymentTS = (DateTime)item["WP_CREATE_TS"];
                    if (cartiD != cart_Id || wpPaymentTimestamp != wpPaymentTS)
                    {
                        cart_Id = cartiD;
                        wpPaymentTimestamp = wpPaymentTS;
                        printCommonColumnsForCCReport(item, drworkflow);
                    }
                    // These four columns vary per invoice line, so every output row gets them
                    // whether or not it starts a new group.
                    drworkflow["InvoiceNo"] = item["INV_ID"].ToString();
                    drworkflow["ApplicationType"] = item["APPLICATION_TYPE"].ToString();
                    drworkflow["TransactionKey"] = item["TRANSACTION_KEY"].ToString();
                    drworkflow["SupplementStatus"] = item["SUPPLEMENT_STATUS"].ToString();
                    dttransecdetail11.Rows.Add(drworkflow);
                }
                transformSw.Stop();
                logger.info("CC payment report transformation completed in " + transformSw.ElapsedMilliseconds + " ms. OutputRows=" + dttransecdetail11.Rows.Count);

                // Only "D" and "X" produce a file, compared without regard to case. Any other
                // value still returns the PDF path computed above, with nothing written to it.
                if (StringUtil.equalsIgnoreCase(elecDevType, "D"))
                {
                    Stopwatch pdfSw = Stopwatch.StartNew();
                    // Sends the whole DataSet, including the ReportInfo and SearchParameters rows,
                    // to the credit card payment report layout as PDF at fileName. IsPrintRequired
                    // keeps its declared false.
                    AppUtil.reportLoadAndExportToDisk(false,false, Urls.CrystalRepots.CCPaymentReport, MvWebPayDetailDS, string.Empty, string.Empty, fileName, this.IsPrintRequired, ExportFormatType.PortableDocFormat, null, string.Empty);
                    pdfSw.Stop();
                    logger.info("CC payment report PDF export completed in " + pdfSw.ElapsedMilliseconds + " ms. File=" + fileName);
                }
                else if (StringUtil.equalsIgnoreCase(elecDevType, "X"))
                {                   
                    Stopwatch xlsSw = Stopwatch.StartNew();
                    // fileName is replaced by the path that the Excel method returns, which is the
                    // excelFilePath passed in. The DataSet already holds the transformed rows, and
                    // that method adds one more table to it.
                    fileName = generateCCPaymentExcelReport(MvWebPayDetailDS, accountNo, frmDt, toDt, payerUserID, creditCardMaskNBR, paymentStatus, authorizationNo, appType, ccAmount, invoiceNo,cartId, excelFilePath, sessionContext.UserLanguagePref);
                    xlsSw.Stop();
                    logger.info("CC payment report Excel export completed in " + xlsSw.ElapsedMilliseconds + " ms. File=" + fileName);
                    // Warns when the cap cut the output. For example, maxRank 5000 with totalCount
                    // 8000 adds GEN4504 with the arguments "5000" and "8000". maxRank 0 never
                    // warns.
                    if (maxRank > 0 && maxRank < totalCount)
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4504", new string[] { Convert.ToString(maxRank), Convert.ToString(totalCount) }));
                    }
                }
            }
            catch (Exception e)
            {
                // Logs the full exception text, then rethrows a new Exception that keeps the
                // original as InnerException so callers can reach it.
                logger.fatal("Exception in GenerateCreditCardReport.generateCCPaymentReport():" + e);
                throw new Exception("Exception in GenerateCreditCardReport.generateCCPaymentReport():" + e.Message, e);
            }
            finally
            {
                // Runs on both success and failure, so the total time is always logged.
                totalSw.Stop();
                logger.info("CC payment report total time " + totalSw.ElapsedMilliseconds + " ms.");
            }
            logger.debug("Exiting GenerateCreditCardReport.generateCCPaymentReport()");
            // The path of the generated file, or of the intended PDF when the type matched neither
            // branch.
            return fileName;
        }

        /// <summary>
        /// Maps each code to its full name through the Constants dictionaries. The outputs start at
        /// the same length as the inputs and are filled by position, then nulls are removed. For
        /// example, ["A", "ZZ"] with only "A" known gives one name. Null input arrays throw on
        /// .Length.
        /// </summary>
        private static void getFullNames(string[] paymentStatus, string[] appType, out string[] apptype, out string[] pmtstatus)
        {
            apptype = new string[appType.Length];
            pmtstatus = new string[paymentStatus.Length];

            PopulateFullNames(paymentStatus, Constants.PaymentStatusFullName, ref pmtstatus);
            PopulateFullNames(appType, Constants.ApplicationTypeFullName, ref apptype);

            // Removing nulls means unknown, null or empty codes simply vanish from the display
            // lists instead of showing as blanks.
            pmtstatus = pmtstatus.Where(s => s != null).ToArray();
            apptype = apptype.Where(s => s != null).ToArray();
        }

        /// <summary>
        /// Writes into target at the same index as source, so target must be at least as long as
        /// source. Null, empty or unknown codes leave that slot untouched, which is null for arrays
        /// made by getFullNames.
        /// </summary>
        private static void PopulateFullNames(string[] source, Dictionary<string, string> fullNameDictionary, ref string[] target)
        {
            for (int i = 0; i < source.Length; i++)
            {
                if (!string.IsNullOrEmpty(source[i]) && fullNameDictionary.ContainsKey(source[i]))
                {
                    target[i] = fullNameDictionary[source[i]];
                }
            }
        }

        /// <summary>
        /// Generate CC Payment Excel Report
        /// </summary>
        /// <param name="MvWebPayDetailDS">MvWebPayDetailDS</param>
        /// <param name="accountNo">accountNo</param>
        /// <param name="frmDt">frmDt</param>
        /// <param name="toDt">toDt</param>
        /// <param name="payerUserID">payerUserID</param>
        /// <param name="creditCardMaskNBR">creditCardMaskNBR</param>
        /// <param name="paymentStatus">paymentStatus</param>
        /// <param name="authorizationNo">authorizationNo</param>
        /// <param name="appType">appType</param>
        /// <param name="ccAmount">ccAmount</param>
        /// <param name="invoiceNo">invoiceNo</param>
        /// <param name="cartId">cartId</param>
        /// <param name="excelFilePath">excelFilePath</param>
        /// <param name="userLanguagePref">userLanguagePref</param>
        /// <returns>CC Excel Report file path for download</returns>     
        private string generateCCPaymentExcelReport(DataSet MvWebPayDetailDS, int accountNo, DateTime frmDt, DateTime toDt, string payerUserID, string creditCardMaskNBR, string[] paymentStatus, string authorizationNo,
            string[] appType, decimal ccAmount, int invoiceNo, int cartId,
            string excelFilePath, string userLanguagePref)
        {
            // Logged at info level, unlike the debug-level entry log of the caller.
            logger.info("Entering GenerateCreditCardReport.generateCCPaymentExcelReport()");
            AppErrors appErrors = new AppErrors();

            // The fr-FR culture is the one used whenever the user's preference is not English.
            CultureInfo canadaCulture = new CultureInfo("fr-FR");
            CultureInfo englishBasedCulture = new CultureInfo("en-US");
            // Labels are first built in English; activeCulture is not changed afterwards.
            CultureInfo activeCulture = englishBasedCulture;

            try
            {
                // Passed to the workbook factory below, which handles date formatting for the
                // sheet.
                DateFormatter dateFormater = new DateFormatter(true);
                string workbookName = "CREDIT CARD PAYMENT REPORT";
                List<InputDataSetToWorkSheet> worksheets = new List<InputDataSetToWorkSheet>();
                InputDataSetToWorkSheet worksheet = new InputDataSetToWorkSheet();

                //need to set header in English only
                AppResources.Culture = activeCulture;

                // Runs while AppResources.Culture is en-US, so every parameter label is read in
                // English.
                List<SearchParameter> searchParameteres = getCCSearchParameter(accountNo, frmDt, toDt, payerUserID, creditCardMaskNBR, paymentStatus, authorizationNo,
            appType, ccAmount, invoiceNo,cartId);


                // Column headers are also read from AppResources here, under en-US, and
                // upper-cased.
                List<InputDataTableColumnGroup> exportHeader = getExportCCPaymentColumnHeader();
                List<InputDataTableColumnGroup> paymentHeader = getPaymentMethodDescriptionColumnGroupHeader();

                // The acronym table is added to the caller's DataSet so the workbook builder can
                // find it by name. Adding a second table with the same name to one DataSet would
                // throw, which does not happen here because each report run creates a new DataSet.
                DataTable dtPaymentDescription = getPaymentDiscriptionDatatable();
                MvWebPayDetailDS.Tables.Add(dtPaymentDescription);

                //Work-Sheet 1
                worksheet.SearchParametersCellCount = 9;
                // The same title is used for the sheet name and the subheader. The main header is
                // fixed English text.
                worksheet.WorksheetName = "CREDIT CARD PAYMENT REPORT";
                worksheet.RunDate = DateTime.Now;
                worksheet.MainHeader = "MINISTRY OF TRANSPORTATION";
                worksheet.Subheader = "CREDIT CARD PAYMENT REPORT";
                // Search parameters fill the block above the data, sized by the cell count of 9
                // set just before.
                worksheet.SearchParameteres = searchParameteres;
                // These three lists are matched by index: table 0 (CC_Payment_Data) uses
                // exportHeader and table 1 (the acronym table) uses paymentHeader, and neither is
                // grouped by a column. They must stay the same length and in the same order.
                worksheet.DataTableNames = new List<string>() { "CC_Payment_Data", dtPaymentDescription.TableName };
                worksheet.DataTableColumnGroups = new List<List<InputDataTableColumnGroup>>() { exportHeader, paymentHeader };
                worksheet.DataTablesGroupByColumns = new List<string>() { string.Empty, string.Empty };
                worksheets.Add(worksheet);
                
                //need to set header in English or French based on user preference
                AppResources.Culture = StringUtil.equalsIgnoreCase(userLanguagePref, LanguagePreferences.ENGLISH)
                   ? englishBasedCulture : canadaCulture;

                // Built after the culture has been switched to the user's preference, French
                // unless it equals ENGLISH ignoring case, so any resources the builder reads
                // follow that language. The labels prepared earlier stay English.
                ExcelWorkBook workbook = WorkBookUIUtility.GetWorkBookUI(() => new ExcelWorkBook(dateFormater, workbookName),
                   MvWebPayDetailDS, worksheets);
                // Writes the finished workbook to the path chosen by the caller.
                workbook.SaveFile(excelFilePath);
            }
            catch (Exception e)
            {
                // The culture is also set from the user's preference on failure, so the forced
                // en-US does not remain in effect after an exception.
                AppResources.Culture = StringUtil.equalsIgnoreCase(userLanguagePref, LanguagePreferences.ENGLISH)
                       ? englishBasedCulture : canadaCulture;
                logger.fatal("Exception in GenerateCreditCardReport.generateCCPaymentExcelReport():" + e);
                throw new Exception("Exception in GenerateCreditCardReport.generateCCPaymentExcelReport():" + e.Message, e);
            }
            logger.info("Exiting GenerateCreditCardReport.generateCCPaymentExcelReport()");
            // The same path that was passed in is returned, and the caller uses it as the download
            // file.
            return excelFilePath;
        }

        /// <summary>
        /// Copies the cart-level fields, which are written only on the first row of each cart and
        /// timestamp group. ToString on a DBNull value gives an empty string, so null columns
        /// appear blank rather than throwing. The payment method is trimmed, and the timestamp is
        /// formatted through StringUtil.
        /// </summary>
        private static void printCommonColumnsForCCReport(DataRow item, DataRow drworkflow)
        {
            drworkflow["CartID"] = item["CART_ID"].ToString();
            drworkflow["AccountNo"] = item["ACCOUNT_NBR"].ToString();
            drworkflow["PayerUserID"] = item["CREATE_USERID"].ToString();
            drworkflow["PaymentDate"] = StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(item["WP_CREATE_TS"]));
            drworkflow["AuthorizationNo"] = item["WB_AUTH_CD"].ToString();
            drworkflow["CCMaskNo"] = item["CREDIT_CARD_MASK_NBR"].ToString();
            drworkflow["CCAmount"] = item["CC_TRANSACTION_AMOUNT"].ToString();
            drworkflow["PaymentMethod"] = StringUtil.trim(item["PAYMENT_METHOD"].ToString());
            drworkflow["PaymentStatus"] = item["PAY_STAT_IND"].ToString();
        }

        /// <summary>
        /// Get CC Search Parameters
        /// </summary>
        /// <param name="ccAmount"></param>
        /// <param name="invoiceNo"></param>
        /// <param name="accountNo"></param>
        /// <param name="frmDt"></param>
        /// <param name="toDt"></param>
        /// <param name="payerUserID"></param>
        /// <param name="creditCardMaskNBR"></param>
        /// <param name="paymentStatus"></param>
        /// <param name="authorizationNo"></param>
        /// <param name="appType"></param>
        /// <returns></returns>     
        private List<SearchParameter> getCCSearchParameter(int accountNo, DateTime frmDt, DateTime toDt, string payerUserID, string creditCardMaskNBR, string[] paymentStatus,
            string authorizationNo, string[] appType, decimal ccAmount, int invoiceNo, int cartId)
        {
            // Uses the same full-name mapping as the SearchParameters row, so the PDF and Excel
            // filter text agree.
            string[] apptype;
            string[] pmtstatus;
            getFullNames(paymentStatus, appType, out apptype, out pmtstatus);

            // The list order here is the order in which the parameters appear in the sheet header.
            List<SearchParameter> reportParameteres = new List<SearchParameter>();

            // Account, invoice and cart id use the same rule as the PDF row: a value of 0 or less
            // is shown as blank.
            reportParameteres.Add(new SearchParameter(Utility.Standard.Resources.AppResources.lblAccountNo, Convert.ToString((accountNo > 0 ? Convert.ToString(accountNo) : string.Empty))));
            reportParameteres.Add(new SearchParameter(Utility.Standard.Resources.AppResources.lblInvoiceNo, Convert.ToString((invoiceNo > 0 ? Convert.ToString(invoiceNo) : string.Empty))));
            reportParameteres.Add(new SearchParameter(Utility.Standard.Resources.AppResources.lblCartId, Convert.ToString((cartId > 0 ? Convert.ToString(cartId) : string.Empty))));
            reportParameteres.Add(new SearchParameter(Utility.Standard.Resources.AppResources.lblCreditCardMaskNBR, creditCardMaskNBR));
            // The currency marker is appended to the localized label text.
            reportParameteres.Add(new SearchParameter(Utility.Standard.Resources.AppResources.lblCreditCardAmonut + " ($)", Convert.ToString(ccAmount > 0 ? Convert.ToString(ccAmount) : string.Empty)));
            reportParameteres.Add(new SearchParameter(Utility.Standard.Resources.AppResources.lblAuthorizationNo, Convert.ToString(authorizationNo)));
            reportParameteres.Add(new SearchParameter(Utility.Standard.Resources.AppResources.lblPayerUserId, payerUserID));
            reportParameteres.Add(new SearchParameter(Utility.Standard.Resources.AppResources.lblPaymentStartDate, StringUtil.DateToString(StringUtil.ConvertToDateTime(frmDt))));
            reportParameteres.Add(new SearchParameter(Utility.Standard.Resources.AppResources.lblPaymentEndDate, StringUtil.DateToString(StringUtil.ConvertToDateTime(toDt))));
            // Empty lists show "ALL", matching the SearchParameters row built for the PDF.
            reportParameteres.Add(new SearchParameter(Utility.Standard.Resources.AppResources.lblApplicationType, apptype == null || apptype.Length == 0 ? "ALL" : string.Join(", ", apptype)));
            reportParameteres.Add(new SearchParameter(Utility.Standard.Resources.AppResources.lblPaymentStatus, pmtstatus == null || pmtstatus.Length == 0 ? "ALL" : string.Join(", ", pmtstatus)));

            return reportParameteres;
        }


        /// <summary>
        ///  Excel Column Header for Credit Card Payment Report
        /// </summary>
        private List<InputDataTableColumnGroup> getExportCCPaymentColumnHeader()
        {
            // Each ColumnKey must match a column name written into CC_Payment_Data by the
            // transformation loop. Headers come from AppResources in the current culture and are
            // upper-cased, and widths are fixed per column.
            InputDataTableColumnFilter cartid = new InputDataTableColumnFilter { ColumnKey = "CartID", HeaderText = Utility.Standard.Resources.AppResources.hdrCartID.ToUpper(), ColumnWidth = 28, DataHAlignment = HorizontalAlignment.Center };
            InputDataTableColumnFilter accountno = new InputDataTableColumnFilter { ColumnKey = "AccountNo", HeaderText = Utility.Standard.Resources.AppResources.lblAccountNo.ToUpper(), ColumnWidth = 18 };
            InputDataTableColumnFilter payeruserid = new InputDataTableColumnFilter { ColumnKey = "PayerUserID", DataVAlignment = VerticalAlignment.Top, DataWrapText = true, HeaderText = Utility.Standard.Resources.AppResources.lblPayerUserId.ToUpper(), ColumnWidth = 19 };
            // Marked as DateTime, although the cell values are strings made by
            // StringUtil.DateTimeToString.
            InputDataTableColumnFilter paymentDate = new InputDataTableColumnFilter { ColumnKey = "PaymentDate", DataVAlignment = VerticalAlignment.Top, DataWrapText = true, HeaderText = Utility.Standard.Resources.AppResources.lblPaymentDate.ToUpper(), Datatype = DataItemColumnDataType.DateTime, ColumnWidth = 23 };
            InputDataTableColumnFilter authorizationNo = new InputDataTableColumnFilter { ColumnKey = "AuthorizationNo", DataVAlignment = VerticalAlignment.Top, DataWrapText = true, HeaderText = Utility.Standard.Resources.AppResources.lblAuthorizationNo.ToUpper(), ColumnWidth = 18 };
            InputDataTableColumnFilter ccmaskno = new InputDataTableColumnFilter { ColumnKey = "CCMaskNo", DataVAlignment = VerticalAlignment.Top, DataWrapText = true, HeaderText = Utility.Standard.Resources.AppResources.lblCreditCardMaskNBR.ToUpper(), ColumnWidth = 20 };
            InputDataTableColumnFilter ccamount = new InputDataTableColumnFilter { ColumnKey = "CCAmount", HeaderText = Utility.Standard.Resources.AppResources.lblCreditCardAmonut.ToUpper() + " ($)", ColumnWidth = 16 };
            InputDataTableColumnFilter paymentmethod = new InputDataTableColumnFilter { ColumnKey = "PaymentMethod", DataVAlignment = VerticalAlignment.Top, DataWrapText = true, HeaderText = Utility.Standard.Resources.AppResources.lblPaymentMethod.ToUpper(), ColumnWidth = 20 };
            InputDataTableColumnFilter paymentStatus = new InputDataTableColumnFilter { ColumnKey = "PaymentStatus", DataVAlignment = VerticalAlignment.Top, DataWrapText = true, HeaderText = Utility.Standard.Resources.AppResources.lblPaymentStatus.ToUpper(), ColumnWidth = 20 };
            InputDataTableColumnFilter invoiceno = new InputDataTableColumnFilter { ColumnKey = "InvoiceNo", DataVAlignment = VerticalAlignment.Top, DataWrapText = true, HeaderText = Utility.Standard.Resources.AppResources.lblInvoiceNo.ToUpper(), ColumnWidth = 15, DataHAlignment = HorizontalAlignment.Center };
            InputDataTableColumnFilter applicationType = new InputDataTableColumnFilter { ColumnKey = "ApplicationType", DataVAlignment = VerticalAlignment.Top, DataWrapText = true, HeaderText = Utility.Standard.Resources.AppResources.lblApplicationType.ToUpper(), ColumnWidth = 17 };
            InputDataTableColumnFilter transkey = new InputDataTableColumnFilter { ColumnKey = "TransactionKey", DataVAlignment = VerticalAlignment.Top, DataWrapText = true, HeaderText = Utility.Standard.Resources.AppResources.lblTransKey.ToUpper(), ColumnWidth = 32 };
            InputDataTableColumnFilter SupplementStatusKey = new InputDataTableColumnFilter { ColumnKey = "SupplementStatus", DataVAlignment = VerticalAlignment.Top, DataWrapText = true, HeaderText = Utility.Standard.Resources.AppResources.lblSupplementStatus.ToUpper(), ColumnWidth = 21 };


            // Each column gets its own group with no group header, added in this fixed
            // left-to-right sequence.
            List<InputDataTableColumnGroup> groups = new List<InputDataTableColumnGroup>();
            groups.Add(new InputDataTableColumnGroup() { Columns = new List<InputDataTableColumnFilter>() { cartid } });
            groups.Add(new InputDataTableColumnGroup() { Columns = new List<InputDataTableColumnFilter>() { accountno } });
            groups.Add(new InputDataTableColumnGroup() { Columns = new List<InputDataTableColumnFilter>() { payeruserid } });
            groups.Add(new InputDataTableColumnGroup() { Columns = new List<InputDataTableColumnFilter>() { paymentDate } });
            groups.Add(new InputDataTableColumnGroup() { Columns = new List<InputDataTableColumnFilter>() { authorizationNo } });
            groups.Add(new InputDataTableColumnGroup() { Columns = new List<InputDataTableColumnFilter>() { ccmaskno } });
            groups.Add(new InputDataTableColumnGroup() { Columns = new List<InputDataTableColumnFilter>() { ccamount } });
            groups.Add(new InputDataTableColumnGroup() { Columns = new List<InputDataTableColumnFilter>() { paymentmethod } });
            groups.Add(new InputDataTableColumnGroup() { Columns = new List<InputDataTableColumnFilter>() { paymentStatus } });
            groups.Add(new InputDataTableColumnGroup() { Columns = new List<InputDataTableColumnFilter>() { invoiceno } });
            groups.Add(new InputDataTableColumnGroup() { Columns = new List<InputDataTableColumnFilter>() { applicationType } });
            groups.Add(new InputDataTableColumnGroup() { Columns = new List<InputDataTableColumnFilter>() { transkey } });
            groups.Add(new InputDataTableColumnGroup() { Columns = new List<InputDataTableColumnFilter>() { SupplementStatusKey } });
            return groups;
        }

        /// <summary>
        /// Excel Column Header for the payment method acronym descriptions
        /// </summary>
        /// <returns>column groups for the acronym description table</returns>     
        public List<InputDataTableColumnGroup> getPaymentMethodDescriptionColumnGroupHeader()
        {
            // The keys match the three columns created in getPaymentDiscriptionDatatable. These
            // headers are fixed English text, not resource lookups.
            InputDataTableColumnFilter paymentDetails = new InputDataTableColumnFilter { ColumnKey = "Payment_Details", HeaderText = "Payment Details" };
            InputDataTableColumnFilter zCode = new InputDataTableColumnFilter { ColumnKey = "Payment_Method_Code", HeaderText = "Payment Method Code", ColumnWidth = 20 };
            InputDataTableColumnFilter zDescription = new InputDataTableColumnFilter { ColumnKey = "Description", HeaderText = "Description" };

            List<InputDataTableColumnGroup> groups = new List<InputDataTableColumnGroup>();
            // One group spans all three columns under a single ACRONYM DESCRIPTIONS header.
            groups.Add(new InputDataTableColumnGroup() { HeaderText = "ACRONYM DESCRIPTIONS", Columns = new List<InputDataTableColumnFilter>() { paymentDetails, zCode, zDescription } });

            return groups;
        }
        /// <summary>
        ///  to get the paymentTable for Acronym
        /// </summary>
        public DataTable getPaymentDiscriptionDatatable()
        {
            // This table name is what worksheet.DataTableNames refers to through
            // dtPaymentDescription.TableName.
            DataTable dt = new DataTable("getDsPaymentDescription");
            dt.Columns.Add("Payment_Details", typeof(string));
            dt.Columns.Add("Payment_Method_Code", typeof(string));
            dt.Columns.Add("Description", typeof(string));

            // A fixed list: nine CAD codes and nine USD codes, each with a plain-text description.
            AddPaymentRow(dt, "CAD", "CICEF", "CERTIFIED FUNDS");
            AddPaymentRow(dt, "CAD", "CICHQ", "CHEQUE");
            AddPaymentRow(dt, "CAD", "CICRD", "CREDIT CARD");
            AddPaymentRow(dt, "CAD", "CICSH", "CASH");
            AddPaymentRow(dt, "CAD", "CIDEC", "DEBIT CARD");
            AddPaymentRow(dt, "CAD", "CIIPR", "IRP PRE-PAID");
            AddPaymentRow(dt, "CAD", "CIISC", "IRP STORED CREDIT");
            AddPaymentRow(dt, "CAD", "CIOPR", "OO PRE-PAID");
            AddPaymentRow(dt, "CAD", "CIOSC", "OO STORED CREDIT");
            AddPaymentRow(dt, "USD", "UICEF", "CERTIFIED FUNDS");
            AddPaymentRow(dt, "USD", "UICHQ", "CHEQUE");
            AddPaymentRow(dt, "USD", "UICSH", "CASH");
            AddPaymentRow(dt, "USD", "UIIPR", "IRP PRE-PAID");
            AddPaymentRow(dt, "USD", "UIISC", "IRP STORED CREDIT");
            AddPaymentRow(dt, "USD", "UIOPR", "OO PRE-PAID");
            AddPaymentRow(dt, "USD", "UIOSC", "OO STORED CREDIT");
            AddPaymentRow(dt, "USD", "UICRD", "CREDIT CARD");
            AddPaymentRow(dt, "USD", "UIDEC", "DEBIT CARD");

            return dt;
        }

        /// <summary>
        /// The table must already have the Payment_Details, Payment_Method_Code and Description
        /// columns. Each call appends one row.
        /// </summary>
        public static void AddPaymentRow(DataTable dataTable, string paymentDetails, string methodCode, string description)
        {
            DataRow row = dataTable.NewRow();
            row["Payment_Details"] = paymentDetails;
            row["Payment_Method_Code"] = methodCode;
            row["Description"] = description;
            dataTable.Rows.Add(row);
        }

    }
}
