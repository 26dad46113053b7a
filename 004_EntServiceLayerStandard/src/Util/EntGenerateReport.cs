/*
 * Builds a deposit statement PDF for one deposit id and returns the full path of the written file.
 * generateDeposit loads the deposit record, its per-pay-type totals and its bill and coin
 * denominations. It fills the Deposit_Info table of a DataSet whose shape comes from an XSD
 * schema, then passes that DataSet to the report utility to export to disk. The constructor stores
 * a large set of injected DAOs and query services. The deposit path shown here uses only the
 * cash-drawer query service, the deposit DAO and the static logger. The public properties are
 * plain get/set pairs over private fields and play no part in generateDeposit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using EntDataLayer.Standard.Dao;
using EntDataLayer.Standard.dao;
using EntServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        /// <summary>
        /// Injected dependencies are readonly, so each is assigned once in the constructor and
        /// cannot be swapped later on the same instance.
        /// </summary>
        private readonly GenDataLayer.Standard.Dao.McsPmtVehSupDao _McsPmtVehSupDao;
        private readonly IEntClientQueryService _entClientQueryService;
        private readonly IWebPaymentQueryService _webPaymentQueryService;
        private readonly EntClientDao _entClientDao;
        private readonly AuditSelectionCalcDtlsDao _auditSelectionCalcDtlsDao;
        private readonly AuditSelectionMiscellaneousDao _auditSelectionMiscellaneousDao;
        private readonly MvUserActivityLogDao _mvUserActivityLogDao;
        private readonly MvDepositDao _mvDepositDao;
        private readonly MvCashDrDao _mvCashDrDao;
        private readonly MvCdReconDao _mvCdReconDao;
        private readonly MvCdReconPayTypeDao _mvCdReconPayTypeDao;
        private readonly MvDenDao _mvDenDao;
        private readonly MvFinPayMethodDao _mvFinPayMethodDao;
        private readonly MvFinPayDao _mvFinPayDao;
        private readonly MvTransFeeDistDao _mvTransFeeDistDao;
        private readonly ICashDrawerQueryService _cashDrawerQueryService;
        private readonly MvDepositPayTypeDao _mvDepositPayTypeDao;
        private readonly IPaymentQueryService _paymentQueryService;
        private readonly ActivityLogDao _activityLogDao;
        private readonly CdLocationDao _CdLocationDao;
        private readonly McsRefundTransDao _McsRefundTransDao;
        private readonly EntInvoiceDao _EntInvoiceDao;
        private readonly CdSrvcFeeTypeDao _CdSrvcFeeTypeDao;
        private readonly MvWebPayDao _MvWebPayDao;
        private readonly MvCustCrEscrowDao _MvCustCrEscrowDao;
        private readonly MvInvPayDao _MvInvPayDao;
        private readonly ServiceUtil _ServiceUtil;
        private readonly MvRoleDao _MvRoleDao;
        private readonly MvCartDao _MvCartDao;
        private readonly CdWidgetDao _CdWidgetDao;
        private readonly MvRoleWidgetDao _MvRoleWidgetDao;
        private readonly CdGlCodeDao _CdGlCodeDao;
        private readonly CdPayTypeDao _CdPayTypeDao;
        private readonly CdGlCodeSrvcTypeDao _CdGlCodeSrvcTypeDao;
        private readonly IPermitVehSupQueryService _permitVehSupQueryService;
        private readonly CdBanksDao _CdBanksDao;
        private readonly IAddressQueryService _addressQueryService;
        private readonly IMcsBondQueryService _mcsBondQueryService;
        private readonly ICdTabQueryService _CdTabQueryService;
        private readonly ICommentQueryService _CommentQueryService;
        private readonly IActivityLogQueryService _ActivityLogQueryService;
        private readonly ICartQueryService _CartQueryService;
        private readonly ICdJurQueryService _cdJurQueryService;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly IEntInvoiceQueryService _EntInvoiceQueryService;
        private readonly IMvUserQueryService _MvUserQueryService;
        private readonly ICdCountyQueryService _cdCountyQueryService;
        private readonly ICdLocationQueryService _CdLocationQueryService;
        private readonly IPermitSuppQueryService _PermitSuppQueryService;
        private readonly IPermitQueryService _PermitQueryService;
        private readonly IMiscellaneousFeeQueryService _MiscellaneousFeeQueryService;
        private readonly ICancelPaymentFeeCodeDistribution _CancelPaymentFeeCodeDistribution;
        private readonly IMcsIrVehCreditQueryService _mcsIrVehCreditQueryService;
        private readonly IMcsEventLogQueryService _McsEventLogQueryService;
        private readonly IMvRoleQueryService _MvRoleQueryService;
        private readonly IMcsInventoryQueryService _McsInventoryQueryService;
        private readonly IIRPQueryService _irpQueryService;
        private readonly IIRPCancelPaymentQueryService _irpCancelPaymentQueryService;
        private readonly IOOPostPaymentQueryService _ooPostPaymentQueryService;
        private readonly IOOQueryService _ooQueryService;
        private readonly IIFTAQueryServices _iIFTAQueryServices;
        private readonly IAppUtil appUtil;
        private readonly IUtilSettings utilSettings;
        private readonly IIRPPostPaymentQueryService _IRPPostPaymentQueryService;
        private readonly McsDenialFeeDetailDao _mcsDenialFeeDetailDao;
        private readonly McsIrAuditSummaryDetailDao _mcsIrAuditSummaryDetailDao;
        private readonly IAdminFeeQueryService _AdminFeeQueryService;
        private readonly IMcsIrRegOwnerAddrQueryService _iMcsIrRegOwnerAddrQueryService;
        private readonly ISearchVehForPermitQuery _iSearchVehForPermitQuery;
        private readonly McsOnMpgResponseDao _mcsOnMpgResponseDao;
        /// <summary>
        /// Static, so one logger is shared by every EntGenerateReport instance.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(EntGenerateReport));
        private SessionContext EntSessionContext = null;
        /// <summary>
        /// These backing fields start as null, zero or false and change only when a caller uses the
        /// matching property setters below.
        /// </summary>
        private string elecDelDetails = null;
        private int outPutMode = 0;
        private String elecDelType = null;
        private String message = null;
        private bool IsPrintRequired = false;
        private bool isprint = false;

        /// <summary>
        /// Copies each argument into its matching field without any null checks, so a missing
        /// dependency surfaces only when a method first uses it.
        /// </summary>
        public EntGenerateReport(MvUserActivityLogDao mvUserActivityLogDao, MvDepositDao mvDepositDao,
            MvCashDrDao mvCashDrDao, MvCdReconDao mvCdReconDao, MvCdReconPayTypeDao mvCdReconPayTypeDao,
            MvDenDao mvDenDao, MvFinPayMethodDao mvFinPayMethodDao, MvFinPayDao mvFinPayDao,
            MvTransFeeDistDao mvTransFeeDistDao, MvDepositPayTypeDao mvDepositPayTypeDao, EntClientDao entClientDao,
            AuditSelectionCalcDtlsDao auditSelectionCalcDtlsDao,
            AuditSelectionMiscellaneousDao auditSelectionMiscellaneousDao,
            CdLocationDao cdLocationDao, McsRefundTransDao mcsRefundTransDao,
            EntInvoiceDao entInvoiceDao, CdSrvcFeeTypeDao cdSrvcFeeTypeDao, MvWebPayDao mvWebPayDao,
            MvCustCrEscrowDao mvCustCrEscrowDao, MvInvPayDao mvInvPayDao, MvRoleDao mvRoleDao, MvCartDao mvCartDao,
            CdWidgetDao cdWidgetDao,
            MvRoleWidgetDao mvRoleWidgetDao, CdGlCodeDao cdGlCodeDao, CdPayTypeDao cdPayTypeDao,
            GenDataLayer.Standard.Dao.McsPmtVehSupDao mcsPmtVehSupDao, CdGlCodeSrvcTypeDao cdGlCodeSrvcTypeDao,
            CdBanksDao cdBanksDao, ActivityLogDao activityLogDao,
            IEntClientQueryService iEntClientQueryService, IWebPaymentQueryService webPaymentQueryService
            , ICashDrawerQueryService cashDrawerQueryService
            , IPaymentQueryService paymentQueryService, ServiceUtil serviceUtil,
            IPermitVehSupQueryService permitVehSupQueryService, IAddressQueryService addressQueryService,
            IMcsBondQueryService mcsBondQueryService,
            ICdTabQueryService cdTabQueryService, ICommentQueryService commentQueryService,
            IActivityLogQueryService activityLogQueryService, ICartQueryService cartQueryService,
            ICdJurQueryService cdJurQueryService, ICodeTableQueryService codeTableQueryService,
            IEntInvoiceQueryService entInvoiceQueryService, IMvUserQueryService mvUserQueryService,
            ICdCountyQueryService cdCountyQueryService, ICdLocationQueryService cdLocationQueryService,
            IPermitSuppQueryService permitSuppQueryService,
            IPermitQueryService permitQueryService,
            IMiscellaneousFeeQueryService miscellaneousFeeQueryService,
            ICancelPaymentFeeCodeDistribution CancelPaymentFeeCodeDistribution,
            IMcsIrVehCreditQueryService mcsIrVehCreditQueryService,
            IMcsEventLogQueryService mcsEventLogQueryService, IMvRoleQueryService mvRoleQueryService,
            IMcsInventoryQueryService mcsInventoryQueryService,
            IIRPQueryService irpQueryService, IIRPCancelPaymentQueryService irpCancelPaymentQueryService,
            IOOPostPaymentQueryService ooPostPaymentQueryService, IOOQueryService ooQueryService
            , IIFTAQueryServices iIFTAQueryServices, IAppUtil appUtil, IUtilSettings utilSettings, IIRPPostPaymentQueryService iRPPostPaymentQueryService
            , McsDenialFeeDetailDao mcsDenialFeeDetailDao, McsIrAuditSummaryDetailDao mcsIrAuditSummaryDetailDao,
            IAdminFeeQueryService adminFeeQueryService, IMcsIrRegOwnerAddrQueryService iMcsIrRegOwnerAddrQueryService
            , ISearchVehForPermitQuery iSearchVehForPermitQuery
            , McsOnMpgResponseDao mcsOnMpgResponseDao, IUtilSettings_OO utilSettings_OO)
        {
            this.appUtil = appUtil;
            this.utilSettings = utilSettings;
            this._iIFTAQueryServices = iIFTAQueryServices;
            this._McsInventoryQueryService = mcsInventoryQueryService;
            this._MvRoleQueryService = mvRoleQueryService;
            this._McsEventLogQueryService = mcsEventLogQueryService;
            this._MiscellaneousFeeQueryService = miscellaneousFeeQueryService;
            this._CancelPaymentFeeCodeDistribution = CancelPaymentFeeCodeDistribution;
            this._PermitQueryService = permitQueryService;
            this._PermitSuppQueryService = permitSuppQueryService;
            this._CdLocationDao = cdLocationDao;
            this._activityLogDao = activityLogDao;
            this._mvUserActivityLogDao = mvUserActivityLogDao;
            this._mvDepositDao = mvDepositDao;
            this._mvCashDrDao = mvCashDrDao;
            this._mvCdReconDao = mvCdReconDao;
            this._mvCdReconPayTypeDao = mvCdReconPayTypeDao;
            this._mvDenDao = mvDenDao;
            this._mvFinPayMethodDao = mvFinPayMethodDao;
            this._mvFinPayDao = mvFinPayDao;
            this._mvTransFeeDistDao = mvTransFeeDistDao;
            this._mvDepositPayTypeDao = mvDepositPayTypeDao;
            this._entClientDao = entClientDao;
            this._auditSelectionCalcDtlsDao = auditSelectionCalcDtlsDao;
            this._auditSelectionMiscellaneousDao = auditSelectionMiscellaneousDao;
            this._entClientQueryService = iEntClientQueryService;
            this._webPaymentQueryService = webPaymentQueryService;
            this._cashDrawerQueryService = cashDrawerQueryService;
            this._paymentQueryService = paymentQueryService;
            this._McsRefundTransDao = mcsRefundTransDao;
            this._EntInvoiceDao = entInvoiceDao;
            this._CdSrvcFeeTypeDao = cdSrvcFeeTypeDao;
            this._MvWebPayDao = mvWebPayDao;
            this._MvCustCrEscrowDao = mvCustCrEscrowDao;
            this._MvInvPayDao = mvInvPayDao;
            this._ServiceUtil = serviceUtil;
            this._MvRoleDao = mvRoleDao;
            this._MvCartDao = mvCartDao;
            this._CdWidgetDao = cdWidgetDao;
            this._MvRoleWidgetDao = mvRoleWidgetDao;
            this._CdGlCodeDao = cdGlCodeDao;
            this._CdPayTypeDao = cdPayTypeDao;
            this._McsPmtVehSupDao = mcsPmtVehSupDao;
            this._CdGlCodeSrvcTypeDao = cdGlCodeSrvcTypeDao;
            this._permitVehSupQueryService = permitVehSupQueryService;
            this._CdBanksDao = cdBanksDao;
            this._addressQueryService = addressQueryService;
            this._mcsBondQueryService = mcsBondQueryService;
            this._CdTabQueryService = cdTabQueryService;
            this._CommentQueryService = commentQueryService;
            this._ActivityLogQueryService = activityLogQueryService;
            this._CartQueryService = cartQueryService;
            this._cdJurQueryService = cdJurQueryService;
            this._CodeTableQueryService = codeTableQueryService;
            this._EntInvoiceQueryService = entInvoiceQueryService;
            this._MvUserQueryService = mvUserQueryService;
            this._cdCountyQueryService = cdCountyQueryService;
            this._CdLocationQueryService = cdLocationQueryService;
            this._mcsIrVehCreditQueryService = mcsIrVehCreditQueryService;
            this._irpQueryService = irpQueryService;
            this._irpCancelPaymentQueryService = irpCancelPaymentQueryService;
            this._ooPostPaymentQueryService = ooPostPaymentQueryService;
            this._ooQueryService = ooQueryService;
            this._IRPPostPaymentQueryService = iRPPostPaymentQueryService;
            this._mcsDenialFeeDetailDao = mcsDenialFeeDetailDao;
            this._mcsIrAuditSummaryDetailDao = mcsIrAuditSummaryDetailDao;
            this._AdminFeeQueryService = adminFeeQueryService;
            this._iMcsIrRegOwnerAddrQueryService = iMcsIrRegOwnerAddrQueryService;
            this._iSearchVehForPermitQuery = iSearchVehForPermitQuery;
            this._mcsOnMpgResponseDao = mcsOnMpgResponseDao;
            // This value is written into the injected settings object instead of being kept in a
            // field of this class. Any other code holding the same settings instance sees the new
            // OO value after this constructor runs.
            utilSettings.OO = utilSettings_OO;
        }

        /// <summary>
        /// Plain pass-through to elecDelDetails with no validation; OutPutMode,
        /// ElectronicDeliveryType, Message and Isprint below follow the same pattern.
        /// </summary>
        public string ElectronicDeliveryDetails
        {
            get => this.elecDelDetails;
            set => this.elecDelDetails = value;
        }

        public int OutPutMode
        {
            get => this.outPutMode;
            set => this.outPutMode = value;
        }

        public String ElectronicDeliveryType
        {
            get => this.elecDelType;
            set => this.elecDelType = value;
        }

        public String Message
        {
            get => this.message;
            set => this.message = value;
        }

        public bool Isprint
        {
            set => this.isprint = value;
            get => this.isprint;
        }

        /// <summary>
        /// Only depId drives the data lookups. bussDate is used only to stamp the rows as text,
        /// context supplies the upper-cased user id for the initial columns, and locNm is not read.
        /// The location written to the rows comes from the deposit record's LocId instead.
        /// </summary>
        public string generateDeposit(SessionContext context, DateTime bussDate, string locNm, int depId)
        {
            var depositDataSet =
                new DataSet();

            AppErrors errs = new AppErrors();

            string path = "";
            string fileName = "";

            // The schema is loaded outside the try block, so a missing or invalid XSD propagates
            // as the raw exception rather than the wrapped one thrown below.
            depositDataSet.ReadXmlSchema(Constants.AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));

            try
            {
                IList<MvDepoDenominationDto> denominations = null;
                IList<MvDepositPayTypeDto> mvDepositPayTypeDtos = null;

                MvDepositDto mvDepotDto = null;

                // All three lookups are keyed by the same depId. A null result from any of them
                // leads to a NullReferenceException further down, which the catch block wraps and
                // rethrows.
                mvDepositPayTypeDtos = _cashDrawerQueryService.getMvDepositPayTypeDtosByDepId(depId);
                mvDepotDto = _mvDepositDao.getMvDepositDto(depId);
                denominations = _cashDrawerQueryService.getMvDepoDenominationDtosByDepId(depId);

                /*remove cash from user-entered list and add system collected */
                MvDepositPayTypeDto cash = mvDepositPayTypeDtos.Where(a => a.PayType.Equals("CICSH")).FirstOrDefault();
                // Removing the CICSH entry here keeps the pay-type loop further down from adding
                // cash a second time. Without it, cash would appear both as its own leading row
                // and as an ordinary pay-type row, and it would be added to totalAmount twice.
                mvDepositPayTypeDtos.Remove(cash);

                // Deposit_Info must be defined by the schema; the DataSet holds no tables until
                // ReadXmlSchema runs. Every column name assigned below must exist in that table,
                // or the indexer throws.
                var dt = depositDataSet.Tables["Deposit_Info"];

                decimal totalAmount = 0;
                int totalCnt = 0;
                int totalBillCnt = 0;
                // This first pass only sums CAD bill counts for the total row. For example, CAD
                // denominations with counts 3 and 5 give totalBillCnt 8, while non-CAD
                // denominations add nothing.
                for (int i = 0; i < denominations.Count; i++)
                {
                    if (denominations[i].CurrType == "CAD")
                    {
                        totalBillCnt += denominations[i].BillCnt;
                    }
                }

                // The cash row is added only when a CICSH entry existed. Unlike the later pay-type
                // rows, it is not filtered by CurrType and carries DepId but no bank account
                // number.
                if (cash != null)
                {
                    DataRow newRow = dt.NewRow();
                    newRow["DepositType"] = cash.PayTypeDesc;
                    newRow["DMVInitial"] = context.getUserId().ToUpper();
                    newRow["BankInitial"] = "";
                    newRow["CurrType"] = cash.CurrType;
                    // totalAmount accumulates TotalDepositAmtCad from the cash row and from every
                    // CAD pay-type row. For example, cash 150.00 plus one CAD cheque entry of
                    // 200.00 gives a total row amount of 350.00.
                    totalAmount = totalAmount + cash.TotalDepositAmtCad;
                    newRow["DepositAmount"] = cash.TotalDepositAmtCad;
                    newRow["BussDate1"] = StringUtil.DateToString(bussDate);
                    newRow["LocNM1"] = mvDepotDto.LocId;
                    newRow["DepId"] = mvDepotDto.DepId;
                    dt.Rows.Add(newRow);
                }

                // The header row sets only DepositType and DMVInitial. The denomination rows that
                // follow are grouped under it, because DataTable rows keep their insertion order.
                var coinheader = dt.NewRow();
                coinheader["DepositType"] = "Coin";
                coinheader["DMVInitial"] = context.getUserId().ToUpper();
                dt.Rows.Add(coinheader);

                for (int i = 0; i < denominations.Count; i++)
                {
                    if (denominations[i].CurrType == "CAD")
                    {
                        var row = dt.NewRow();
                        // The label is "X" followed by the denomination's BillCoin value, so a
                        // BillCoin of 20 becomes "X20". These rows carry a count but no amount, so
                        // they do not change totalAmount.
                        row["DepositType"] = "X" + denominations[i].BillCoin;
                        totalCnt = totalCnt + denominations[i].BillCnt;
                        row["DepositCount"] = denominations[i].BillCnt;
                        row["DMVInitial"] = context.getUserId().ToUpper();
                        row["BankInitial"] = "";
                        dt.Rows.Add(row);
                    }
                }

                for (int i = 0; i < mvDepositPayTypeDtos.Count; i++)
                {
                    // Non-CAD pay types are skipped entirely, so they appear in no row and never
                    // reach totalAmount.
                    if (mvDepositPayTypeDtos[i].CurrType == "CAD")
                    {
                        DataRow newRow1 = dt.NewRow();
                        newRow1["DepositType"] = mvDepositPayTypeDtos[i].PayTypeDesc;
                        newRow1["DMVInitial"] = context.getUserId().ToUpper();
                        newRow1["BankInitial"] = "";
                        newRow1["CurrType"] = mvDepositPayTypeDtos[i].CurrType;
                        totalAmount = totalAmount + mvDepositPayTypeDtos[i].TotalDepositAmtCad;
                        newRow1["DepositAmount"] = mvDepositPayTypeDtos[i].TotalDepositAmtCad;
                        newRow1["BussDate1"] = StringUtil.DateToString(bussDate);
                        newRow1["LocNM1"] = mvDepotDto.LocId;
                        newRow1["CADBankAccNo"] = "256-421-9";
                        dt.Rows.Add(newRow1);
                    }
                }

                // The total row always comes last. It combines the summed amount from the cash and
                // CAD pay-type rows with the CAD bill count from the first denomination pass.
                var newRow2 = dt.NewRow();
                newRow2["DepositType"] = "Total Deposit";
                newRow2["DepositAmount"] = totalAmount;
                newRow2["DepositCount"] = totalBillCnt;
                newRow2["BankInitial"] = "Initial:";
                newRow2["DMVInitial"] = "Initial:";
                newRow2["BussDate1"] = StringUtil.DateToString(bussDate);
                newRow2["LocNM1"] = mvDepotDto.LocId;
                newRow2["CADBankAccNo"] = "256-421-9";
                // Pin1 is built by string concatenation. The sequence number is padded to three
                // digits, so a LocId of 123 with DepStatSeqNbr 7 gives "000000123007".
                newRow2["Pin1"] = "000000" + mvDepotDto.LocId +
                                  mvDepotDto.DepStatSeqNbr.ToString("000");
                newRow2["Pin4"] = "89";
                newRow2["TransName"] = "MINISTRY OF TRANSPORTATION";
                newRow2["DepId"] = mvDepotDto.DepId;
                dt.Rows.Add(newRow2);
                path = Constants.ReportFolderPath.Enterprise.DepositInfoPdfPath;
                // The name embeds the current local time down to the second in
                // day.month.year.hour.minute.second order.
                fileName = "DepositStatementForCAD_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss") + ".pdf";
                // CreateDirectory builds any missing parent folders as well, so only the existence
                // check is needed before exporting.
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                String ToDayDate = DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");

                // The path is joined by plain string concatenation, so DepositInfoPdfPath has to
                // end with a separator or the file name merges into the folder name.
                Constants.AppUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.DepositInfo, depositDataSet, String.Empty,
                    String.Empty, path + fileName, false, ExportFormatType.NoFormat);
                // fileName is reassigned to the full path here, so the caller receives the
                // location of the exported PDF and not just its name.
                fileName = path + fileName;
            }
            catch (Exception ex)
            {
                // Any failure inside the try block is logged at fatal level with the full
                // exception text. It is then rethrown as a new Exception that keeps the original
                // as InnerException, so callers see one exception type for every failure in this
                // block.
                logger.fatal("Exception in EntGenerateReport.generateDeposit():" + ex);
                throw new Exception("Exception in EntGenerateReport.generateDeposit():" + ex.Message, ex);
            }

            logger.debug("Exiting EntGenerateReport.generateDeposit()");
            // Reaching this return means the export succeeded. Every failure inside the try block
            // exits through the throw above, so an empty string is never returned from this point.
            return fileName;
        }
    }
}
