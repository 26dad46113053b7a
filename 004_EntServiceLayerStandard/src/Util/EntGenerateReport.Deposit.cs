using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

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
            if (currency == "CAD")
                return generateDeposit(context, bussDate, servLoc, depId);

            DataSet depositDataSet = new DataSet();
            depositDataSet.ReadXmlSchema(Constants.AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
            DataTable dt = depositDataSet.Tables["Deposit_Info"];
            MvDepositDto mvDepotDto = _mvDepositDao.getMvDepositDto(depId);
            List<MvDepoDenominationDto> bills = _cashDrawerQueryService.getMvDepoDenominationDtosByDepId(depId).Where(a => a.CurrType == currency).ToList();
            List<MvDepositPayTypeDto> payTypes = _cashDrawerQueryService.getMvDepositPayTypeDtosByDepId(depId).Where(a => a.CurrType == currency).ToList();
            foreach (MvDepoDenominationDto bill in bills)
                dt.Rows.Add(newDepositRow(dt, context, "X" + bill.BillCoin, null, bill.BillCnt, bussDate, mvDepotDto));
            foreach (MvDepositPayTypeDto payType in payTypes)
                dt.Rows.Add(newDepositRow(dt, context, payType.PayTypeDesc, payType.TotalDepositAmtCad, null, bussDate, mvDepotDto));
            DataRow total = newDepositRow(dt, context, "Total Deposit", payTypes.Sum(a => a.TotalDepositAmtCad), bills.Sum(a => a.BillCnt), bussDate, mvDepotDto);
            total["DepId"] = mvDepotDto.DepId;
            dt.Rows.Add(total);

            string path = Constants.ReportFolderPath.Enterprise.DepositInfoPdfPath;
            Directory.CreateDirectory(path);
            string fileName = path + "DepositStatementForUSD_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss.fff") + ".pdf";
            Constants.AppUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.DepositInfoForUSD, depositDataSet, String.Empty, String.Empty, fileName,
                false, ExportFormatType.PortableDocFormat);
            return fileName;
        }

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
