using System;
using System.Data;
using System.IO;
using Utility.Standard.Util;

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
