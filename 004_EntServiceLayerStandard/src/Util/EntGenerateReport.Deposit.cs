/*
 * Builds the cash drawer's deposit reports as PDFs: a USD deposit statement filled into the
 * Deposit_Info table of a schema file, a list of card payments paid to the bank, and a
 * per-pay-type analysis of a deposit. The statement's rows are made by newDepositRow and added by
 * the caller. The other two reports are built as untyped three- or four-column tables and written
 * through exportCashDrawerReport from the cash drawer part of this class. Every amount is
 * formatted as text with two decimals before export.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Util
{
    /// <summary>The deposit statements of the cash drawer (CashDrawerController).</summary>
    public partial class EntGenerateReport
    {
        /// <summary>OutPutMode: the report goes to a printer.</summary>
        public const int OUTPUT_PRINT = 1;

        /// <summary>
        /// The deposit statement of the currency ("CAD" or "USD") as a PDF; returns its full path. The USD
        /// statement lists the USD pay types and bills, with their total.
        /// </summary>
        public string generateDepositForUSD(SessionContext context, DateTime bussDate, string servLoc, int depId, string elecDelType, string printer, AppErrors appErrors, string currency)
        {
            // Only exactly "CAD" (case matters) is handed over; any other currency takes the path
            // below, which filters rows by that currency but reads the USD amount columns.
            if (currency == "CAD")
                return generateDeposit(context, bussDate, servLoc, depId);

            DataSet depositDataSet = new DataSet();
            // The schema supplies the Deposit_Info table and its columns; newDepositRow sets
            // columns by name, and the DataRow indexer throws if the schema lacks one.
            depositDataSet.ReadXmlSchema(Constants.AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
            DataTable dt = depositDataSet.Tables["Deposit_Info"];
            MvDepositDto mvDepotDto = _mvDepositDao.getMvDepositDto(depId);
            List<MvDepoDenominationDto> bills = _cashDrawerQueryService.getMvDepoDenominationDtosByDepId(depId).Where(a => a.CurrType == currency).ToList();
            List<MvDepositPayTypeDto> payTypes = _cashDrawerQueryService.getMvDepositPayTypeDtosByDepId(depId).Where(a => a.CurrType == currency).ToList();
            // A bill row carries its count and no amount, with "X" before the bill or coin value
            // as its DepositType; a pay type row below carries its amount and no count.
            foreach (MvDepoDenominationDto bill in bills)
                dt.Rows.Add(newDepositRow(dt, context, "X" + bill.BillCoin, null, bill.BillCnt, bussDate, mvDepotDto));
            foreach (MvDepositPayTypeDto payType in payTypes)
                dt.Rows.Add(newDepositRow(dt, context, payType.PayTypeDesc, payType.TotalDepositAmtUsd, null, bussDate, mvDepotDto));
            // The total adds both kinds: bills with counts 3 and 5 give DepositCount 8, and pay
            // types of 120.00 and 30.50 give DepositAmount 150.50; only this row gets DepId.
            DataRow total = newDepositRow(dt, context, "Total Deposit", payTypes.Sum(a => a.TotalDepositAmtUsd), bills.Sum(a => a.BillCnt), bussDate, mvDepotDto);
            total["DepId"] = mvDepotDto.DepId;
            dt.Rows.Add(total);

            string path = Constants.ReportFolderPath.Enterprise.DepositInfoPdfPath;
            Directory.CreateDirectory(path);
            // The millisecond timestamp keeps repeated runs from writing over each other's files.
            string fileName = path + "DepositStatementForUSD_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss.fff") + ".pdf";
            Constants.AppUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.DepositInfoForUSD, depositDataSet, String.Empty, String.Empty, fileName,
                false, ExportFormatType.PortableDocFormat);
            return fileName;
        }

        /// <summary>
        /// The card payments (Constants.CreditCardDetails) paid to the bank from the drawer cashDrId or the drawers of the
        /// deposit depId, with their pay types' descriptions, as a PDF; its path, "" when there are none (found false).
        /// </summary>
        public string GenerateCCPayToBankReport(ref bool found, List<CdPayTypeDto> payTypes, List<CheckDetailVO> usdCheques, List<CheckDetailVO> cadCheques,
            List<CheckDetailVO> cadCertified, List<CheckDetailVO> usdCertified, int depId, int cashDrId, SessionContext context, bool isPrint)
        {
            DataSet data = new DataSet();
            DataTable table = data.Tables.Add();
            table.Columns.Add("PayType");
            table.Columns.Add("PayRefNbr");
            table.Columns.Add("PayAmt");
            // An empty id array is passed beside the drawer and deposit ids.
            foreach (CheckDetailVO payment in _mvDepositDao.getPayments(Constants.CreditCardDetails, cashDrId, new int[0], depId))
                table.Rows.Add(payTypes.Where(p => p.PayType == payment.PayType).Select(p => p.PayTypeDesc).FirstOrDefault() ?? payment.PayType, payment.PayRefNbr, payment.PayAmt.ToString("0.00"));
            found = table.Rows.Count > 0;
            if (!found)
                return string.Empty;
            return exportCashDrawerReport(data, "CC_Pay_To_Bank", Constants.Urls.CrystalRepots.CCPayToBank, "CCPayToBank_" + (cashDrId != 0 ? cashDrId : depId));
        }

        /// <summary>
        /// The analysis of the deposit depId: by pay type, the drawers' reconciled total, the amount deposited and the
        /// difference, as a PDF whose path is in the map's list under CommandConstants.REPORT (empty without a deposit).
        /// </summary>
        public WelvidexDecimalHashMap GenerateAnalysisReport(decimal depId, DateTime busDt, int copies, bool isPdf, bool isPrint)
        {
            WelvidexDecimalHashMap map = new WelvidexDecimalHashMap();
            List<string> reports = new List<string>();
            List<MvDepositPayTypeDto> payTypes = _cashDrawerQueryService.getMvDepositPayTypeDtosByDepId((int)depId);
            // Without pay types no file is written, yet the map still gets an empty list, so
            // callers can read the REPORT key either way.
            if (payTypes.Count > 0)
            {
                DataSet data = new DataSet();
                DataTable table = data.Tables.Add();
                table.Columns.Add("PayType");
                table.Columns.Add("Reconciled");
                table.Columns.Add("Deposited");
                table.Columns.Add("Difference");
                foreach (MvDepositPayTypeDto payType in payTypes)
                {
                    // Only CurrType "CAD" reads the CAD columns; every other currency reads the
                    // USD ones. Difference is deposited minus reconciled: reconciled 100.00 and
                    // deposited 95.50 give -4.50.
                    decimal reconciled = payType.CurrType == "CAD" ? payType.TotalReconAmtCad : payType.TotalReconAmtUsd;
                    decimal deposited = payType.CurrType == "CAD" ? payType.TotalDepositAmtCad : payType.TotalDepositAmtUsd;
                    table.Rows.Add(payType.PayTypeDesc + " (" + payType.CurrType + ")", reconciled.ToString("0.00"), deposited.ToString("0.00"), (deposited - reconciled).ToString("0.00"));
                }
                reports.Add(exportCashDrawerReport(data, "Deposit_Analysis", Constants.Urls.CrystalRepots.DepositAnalysis, "DepositAnalysis_" + depId));
            }
            map.put(CommandConstants.REPORT, reports);
            return map;
        }

        /// <summary>
        /// Returns a detached row of dt that the caller must add. A null amount or count becomes
        /// DBNull so that cell stays empty, CurrType is always USD, and the user id is upper-cased.
        /// </summary>
        private static DataRow newDepositRow(DataTable dt, SessionContext context, string depositType, decimal? amount, int? count, DateTime bussDate, MvDepositDto mvDepotDto)
        {
            DataRow row = dt.NewRow();
            row["DepositType"] = depositType;
            row["DMVInitial"] = context.getUserId().ToUpper();
            row["CurrType"] = "USD";
            row["DepositAmount"] = (object)amount ?? DBNull.Value;
            row["DepositCount"] = (object)count ?? DBNull.Value;
            row["BussDate1"] = StringUtil.DateToString(bussDate);
            row["LocNM1"] = mvDepotDto.LocId;
            return row;
        }
    }
}
