using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Util
{
    /// <summary>The cash drawer screens' reports (CashDrawerController), written as PDFs through the report engine.</summary>
    public partial class EntGenerateReport
    {
        /// <summary>The transactions of the drawer, of the application appType (blank: all), as a PDF; returns its path.</summary>
        public string generateTransactionEnquiry(int cashDrId, SessionContext context, string appType)
        {
            return exportCashDrawerReport(_mvCashDrDao.searchTransactions(cashDrId, DateTime.MinValue, DateTime.MinValue, appType), "Transaction_Enquiry",
                Constants.Urls.CrystalRepots.TransactionEnquiry, "TransactionEnquiry_" + cashDrId);
        }

        /// <summary>The transactions of all the drawers of the business dates, of the application appType (blank: all), as a PDF.</summary>
        public string generateTransactionEnquiryForAlluser(DateTime fromDt, DateTime toDt, SessionContext context, string appType)
        {
            return exportCashDrawerReport(_mvCashDrDao.searchTransactions(0, fromDt, toDt, appType), "Transaction_Enquiry",
                Constants.Urls.CrystalRepots.TransactionEnquiry, "TransactionEnquiry_ALL");
        }

        /// <summary>
        /// The cheques and certified funds (CAD cheques, USD cheques, CAD and USD certified funds) of the drawer cashDrId or
        /// the deposit depId as a PDF; returns its path, "" when there are none (found false).
        /// </summary>
        public string generateChequeDetailsReport(List<CheckDetailVO> cadCheques, List<CheckDetailVO> usdCheques, List<CheckDetailVO> cadCertified, List<CheckDetailVO> usdCertified,
            int depId, int cashDrId, ref bool found, string title, SessionContext context, bool isPrint = false)
        {
            DataSet data = new DataSet();
            DataTable table = data.Tables.Add();
            table.Columns.Add("PayType");
            table.Columns.Add("PayRefNbr");
            table.Columns.Add("PayAmt");
            foreach (CheckDetailVO cheque in cadCheques.Concat(usdCheques).Concat(cadCertified).Concat(usdCertified).Where(c => cashDrId == 0 || c.CashDrId == cashDrId))
                table.Rows.Add(cheque.PayType, cheque.PayRefNbr, cheque.PayAmt.ToString("0.00"));
            found = table.Rows.Count > 0;
            if (!found)
                return string.Empty;
            return exportCashDrawerReport(data, title, Constants.Urls.CrystalRepots.ChequeDetails, "ChequeDetails_" + (cashDrId != 0 ? cashDrId : depId));
        }

        /// <summary>The drawer's latest count in the currency (USD or CAD): its float and amounts by pay type, as a PDF; returns its path.</summary>
        public string generateCashDrawerHoldReport(SessionContext context, DateTime busDt, string locId, int cashDrId, string mode, string printer, AppErrors errors, string currency)
        {
            int reconId = _mvCdReconDao.getMaxReconDto(cashDrId).ReconId;
            MvCashDrDto drawer = _mvCashDrDao.getMvCashDrDto(cashDrId);
            List<MvCdReconPayTypeDto> payTypes = _cashDrawerQueryService.getMvCdReconPayTypeDtos(reconId, drawer.DrStat).Where(p => p.CurrencyType == currency).ToList();
            DataSet data = new DataSet();
            DataTable table = data.Tables.Add();
            table.Columns.Add("CashDrId");
            table.Columns.Add("UserId");
            table.Columns.Add("BusDt");
            table.Columns.Add("PayType");
            table.Columns.Add("Amount");
            decimal amount(MvCdReconPayTypeDto p) => drawer.DrStat == "O" ? p.TotSysAmt : p.Amt;
            foreach (MvCdReconPayTypeDto payType in payTypes)
                table.Rows.Add(cashDrId, drawer.UserId, StringUtil.DateToString(drawer.BusDt), payType.PayTypeDesc, amount(payType).ToString("0.00"));
            table.Rows.Add(cashDrId, drawer.UserId, StringUtil.DateToString(drawer.BusDt), "Float", _mvCdReconDao.getFloatAmt(reconId, currency == "USD").ToString("0.00"));
            table.Rows.Add(cashDrId, drawer.UserId, StringUtil.DateToString(drawer.BusDt), "Total", payTypes.Sum(amount).ToString("0.00"));
            return exportCashDrawerReport(data, "Cash_Drawer_" + currency, Constants.Urls.CrystalRepots.CashDrawerHold, "CashDrawer" + currency + "_" + cashDrId);
        }

        /// <summary>The data set's first table, named table, written to a PDF of the template; returns the file's path.</summary>
        private static string exportCashDrawerReport(DataSet data, string table, string template, string name)
        {
            data.Tables[0].TableName = table;
            string path = Constants.ReportFolderPath.Enterprise.CashDrawerReportPath;
            Directory.CreateDirectory(path);
            string fileName = path + name + "_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss.fff") + ".pdf";
            Constants.AppUtil.reportLoadAndExportToDisk(false, false, template, data, String.Empty, String.Empty, fileName, false, ExportFormatType.PortableDocFormat);
            return fileName;
        }
    }
}
