/*
 * Holds the collaborators and the small write helpers that the rest of the partial
 * PaymentCommandService uses while posting a payment. The constructor stores the injected query
 * services, command services and DAOs in readonly fields, and every helper works through those
 * shared instances. The helpers insert a counter card payment and then its pay-method children,
 * copy the card payment's status down to those children, and link service-transaction fees to a
 * financial transaction id. They also pick the fee type an overpayment is credited to, and render
 * a credential PDF whose path is recorded on the session context. insertMvWebPay must run before
 * insertMvWebPayChild, because the children are linked by the WebPayUid it returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>The services and DAOs of posting a payment, and its helpers.</summary>
    public partial class PaymentCommandService
    {
        /// <summary>
        /// One logger keyed to the PaymentCommandService type, shared by every instance because it
        /// is static.
        /// </summary>
        private static readonly AppLogger logger = new AppLogger(typeof(PaymentCommandService));

        private readonly GenServiceLayer.Standard.Service.Impl.CommandService.ActivityLog _ActivityLog;
        private readonly TransLog _TransLog;
        private readonly ICartCommandService _CartCommandService;
        private readonly ICartQueryService _CartQueryService;
        private readonly ICorrespondenceQueryService _CorrespondenceQueryService;
        private readonly IEntInvoiceQueryService _EntInvoiceQueryService;
        private readonly IMvUserQueryService _MvUserQueryService;
        private readonly ITransLogCommandService _TransLogCommandService;
        private readonly ITransLogQueryService _TransLogQueryService;
        private readonly IEntClientQueryService _entClientQueryService;
        private readonly IUICConnectorQueryService _iUICConnectorQueryService;
        private readonly IIRPCancelPaymentQueryService _irpCancelPaymentQueryService;
        private readonly IIRPPostPaymentQueryService _irpPostPaymentQueryService;
        private readonly IIRPQueryService _irpQueryService;
        private readonly IOOQueryService _ooQueryService;
        private readonly IPaymentQueryService _paymentQueryService;
        private readonly IUserActivityLogCommandService _userActivityLogCommandService;
        private readonly CdGlCodeSrvcTypeDao _CdGlCodeSrvcTypeDao;
        private readonly EntInvoiceDao _EntInvoiceDao;
        private readonly McsPaymentPlanDao _McsPaymentPlanDao;
        private readonly McsRefundTransDao _McsRefundTransDao;
        private readonly MvCartInvPayDao _MvCartInvPayDao;
        private readonly MvCartSrvcFeeDao _MvCartSrvcFeeDao;
        private readonly MvCustCrEscrowDao _MvCustCrEscrowDao;
        private readonly MvInvPayDao _MvInvPayDao;
        private readonly MvSrvcTransFeeDao _MvSrvcTransFeeDao;
        private readonly MvWebPayDao _MvWebPayDao;
        private readonly ServiceTransDao _ServiceTransDao;
        private readonly McsOnMpgResponseDao _mcsOnMpgResponseDao;
        private readonly MvFinPayDao _mvFinPayDao;
        private readonly MvFinPayMethodDao _mvFinPayMethodDao;
        private readonly MvTransFeeDistDao _mvTransFeeDistDao;
        private readonly TransLogDao _transLogDao;

        /// <summary>
        /// Assigns each injected collaborator to its field and checks none of them, so a null
        /// argument only fails when a helper first dereferences that field.
        /// </summary>
        public PaymentCommandService(GenServiceLayer.Standard.Service.Impl.CommandService.ActivityLog activityLog, TransLog transLog, ICartCommandService cartCommandService, ICartQueryService cartQueryService,
            ICorrespondenceQueryService correspondenceQueryService, IEntInvoiceQueryService entInvoiceQueryService, IMvUserQueryService mvUserQueryService,
            ITransLogCommandService transLogCommandService, ITransLogQueryService transLogQueryService, IEntClientQueryService entClientQueryService,
            IUICConnectorQueryService uicConnectorQueryService, IIRPCancelPaymentQueryService irpCancelPaymentQueryService, IIRPPostPaymentQueryService irpPostPaymentQueryService,
            IIRPQueryService irpQueryService, IOOQueryService ooQueryService, IPaymentQueryService paymentQueryService, IUserActivityLogCommandService userActivityLogCommandService,
            CdGlCodeSrvcTypeDao cdGlCodeSrvcTypeDao, EntInvoiceDao entInvoiceDao, McsPaymentPlanDao mcsPaymentPlanDao, McsRefundTransDao mcsRefundTransDao,
            MvCartInvPayDao mvCartInvPayDao, MvCartSrvcFeeDao mvCartSrvcFeeDao, MvCustCrEscrowDao mvCustCrEscrowDao, MvInvPayDao mvInvPayDao, MvSrvcTransFeeDao mvSrvcTransFeeDao,
            MvWebPayDao mvWebPayDao, ServiceTransDao serviceTransDao, McsOnMpgResponseDao mcsOnMpgResponseDao, MvFinPayDao mvFinPayDao, MvFinPayMethodDao mvFinPayMethodDao,
            MvTransFeeDistDao mvTransFeeDistDao, TransLogDao transLogDao)
        {
            _ActivityLog = activityLog;
            _TransLog = transLog;
            _CartCommandService = cartCommandService;
            _CartQueryService = cartQueryService;
            _CorrespondenceQueryService = correspondenceQueryService;
            _EntInvoiceQueryService = entInvoiceQueryService;
            _MvUserQueryService = mvUserQueryService;
            _TransLogCommandService = transLogCommandService;
            _TransLogQueryService = transLogQueryService;
            _entClientQueryService = entClientQueryService;
            _iUICConnectorQueryService = uicConnectorQueryService;
            _irpCancelPaymentQueryService = irpCancelPaymentQueryService;
            _irpPostPaymentQueryService = irpPostPaymentQueryService;
            _irpQueryService = irpQueryService;
            _ooQueryService = ooQueryService;
            _paymentQueryService = paymentQueryService;
            _userActivityLogCommandService = userActivityLogCommandService;
            _CdGlCodeSrvcTypeDao = cdGlCodeSrvcTypeDao;
            _EntInvoiceDao = entInvoiceDao;
            _McsPaymentPlanDao = mcsPaymentPlanDao;
            _McsRefundTransDao = mcsRefundTransDao;
            _MvCartInvPayDao = mvCartInvPayDao;
            _MvCartSrvcFeeDao = mvCartSrvcFeeDao;
            _MvCustCrEscrowDao = mvCustCrEscrowDao;
            _MvInvPayDao = mvInvPayDao;
            _MvSrvcTransFeeDao = mvSrvcTransFeeDao;
            _MvWebPayDao = mvWebPayDao;
            _ServiceTransDao = serviceTransDao;
            _mcsOnMpgResponseDao = mcsOnMpgResponseDao;
            _mvFinPayDao = mvFinPayDao;
            _mvFinPayMethodDao = mvFinPayMethodDao;
            _mvTransFeeDistDao = mvTransFeeDistDao;
            _transLogDao = transLogDao;
        }

        /// <summary>The fee type (CD_GL_CODE_SRVC_TYPE) an overpayment of the program area is credited to.</summary>
        private static string getSrvcFeeTypeForOverPayment(string appType)
        {
            // Exact, case-sensitive match: "IRP" gives "IRPOP", "O/O" gives "OOOP", and any other
            // value, including null or "irp", falls through to "OVERP".
            return appType == "IRP" ? "IRPOP" : appType == "O/O" ? "OOOP" : "OVERP";
        }

        /// <summary>Marks the cart's service fee as paid by the payment.</summary>
        private void insertMvSrvcTransDistDto(List<EntInvoiceDto> invoiceList, MvCartSrvcFeeDto fee, MvFinPayDto mvFinPayDto, SessionContext context, List<int> sessionNbrs)
        {
            // Cart overload: takes the fee type from the cart fee's SrvcTransFeeNm and makes the
            // same update as the session overload.
            markSrvcTransFeePaid(fee.SrvcTransFeeNm, fee.SrvcTransId, mvFinPayDto);
        }

        /// <summary>Marks the session's service fee as paid by the payment.</summary>
        private void insertMvSrvcTransDistDto(List<EntInvoiceDto> invoiceList, MvTransFeeDistDto fee, MvFinPayDto mvFinPayDto, SessionContext context, List<int> sessionNbrs)
        {
            // Session overload: same update as the cart overload, but the fee type comes from
            // SrvcFeeType of the distribution row.
            markSrvcTransFeePaid(fee.SrvcFeeType, fee.SrvcTransId, mvFinPayDto);
        }

        /// <summary>
        /// Writes the payment's FinTransId onto the fee row identified by fee type and service
        /// transaction id; the id written is whatever FinTransId holds at the call, so the
        /// financial payment must already carry it, and mvFinPayDto must not be null.
        /// </summary>
        private void markSrvcTransFeePaid(string srvcFeeType, long srvcTransId, MvFinPayDto mvFinPayDto)
        {
            _MvSrvcTransFeeDao.updateFinTransId(srvcFeeType, srvcTransId, mvFinPayDto.FinTransId);
        }

        /// <summary>Adds a card payment keyed in at the counter; returns its WebPayUid.</summary>
        private int insertMvWebPay(MvWebPayDto mvWebPayDto, SessionContext context)
        {
            // Mutates the caller's DTO: office and user come from the session, and SendTs and
            // LastUpdTs share one DateTime.Now reading, so the two stamps are identical.
            mvWebPayDto.OfficeId = context.OfficeId;
            mvWebPayDto.SendTs = mvWebPayDto.LastUpdTs = DateTime.Now;
            mvWebPayDto.CreateUserid = mvWebPayDto.LastUpdUserid = context.UserId;
            // The DAO's return value is passed back as the WebPayUid that insertMvWebPayChild
            // needs to link the pay methods.
            return _MvWebPayDao.insertMvWebPayDto(mvWebPayDto);
        }

        /// <summary>Adds the pay methods to the card payment, waiting (W).</summary>
        private void insertMvWebPayChild(List<MvFinPayMethodDto> mvFinPayMethodDtos, int webPayUid, SessionContext context)
        {
            // One child row per pay method, copying only type and amount; every child starts at
            // status W, and an empty list inserts nothing.
            foreach (MvFinPayMethodDto payMethod in mvFinPayMethodDtos)
                _MvWebPayDao.insertMvWebPayChildDto(new MvWebPayChildDto { WebPayUid = webPayUid, PayType = payMethod.PayType, PayAmt = payMethod.PayAmt, PayStatInd = "W" });
        }

        /// <summary>Gives the pay methods the card payment's status.</summary>
        private void updateMvWebPayChild(List<MvWebPayChildDto> children, MvWebPayDto mvWebPayDto)
        {
            // Overwrites each child's PayStatInd with the parent's, both in memory and with one
            // database update per child; the caller must pass children of this same card payment,
            // since WebPayUid is not compared here.
            foreach (MvWebPayChildDto child in children)
            {
                child.PayStatInd = mvWebPayDto.PayStatInd;
                _MvWebPayDao.updateMvWebPayChildDto(child);
            }
        }

        /// <summary>
        /// Prints the credential of a paid invoice: a PDF (through the report engine) under
        /// ReportFolderPath:Enterprise:CredentialPath, added to context.Reports.
        /// </summary>
        private AppErrors generateCredentials(int invoiceNo, int finTransId, string programArea, SessionContext context, int cashDrId, bool isICCBatchProcess,
            bool isReprint, bool isDuplicate, string userId)
        {
            // One-row DataTable that feeds Credential.rpt; the columns are added without a type,
            // so each value is stored in its string form.
            DataTable credential = new DataTable("Credential");
            credential.Columns.Add("InvoiceNo");
            credential.Columns.Add("ProgramArea");
            credential.Columns.Add("FinancialTrans");
            credential.Columns.Add("CashDrawer");
            credential.Columns.Add("IssuedTo");
            // IssuedTo falls back to the session user when userId is null, empty or blank.
            credential.Rows.Add(invoiceNo, programArea, finTransId, cashDrId, StringUtil.isNotBlank(userId) ? userId : context.UserId);
            DataSet data = new DataSet();
            data.Tables.Add(credential);
            string folder = Constants.ReportFolderPath.Enterprise.CredentialPath;
            // Creates any missing folders on the path and does nothing if the folder already
            // exists.
            Directory.CreateDirectory(folder);
            // The millisecond timestamp keeps repeated prints of one invoice apart, e.g. invoice
            // 1042 gives Credential_1042_ followed by yyyyMMddHHmmssfff and the PDF suffix.
            string file = Path.Combine(folder, "Credential_" + invoiceNo + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + Constants.CredentialFileSuffix.PDF);
            // Exports straight to disk as PDF; the path is recorded on the context afterwards, so
            // a failed export adds nothing to context.Reports.
            Constants.AppUtil.reportLoadAndExportToDisk(false, false, "Credential.rpt", data, string.Empty, string.Empty, file, false, ExportFormatType.PortableDocFormat);
            // Creates the list on first use, so several credentials printed in one session
            // accumulate instead of replacing each other.
            if (context.Reports == null)
                context.Reports = new List<string>();
            context.Reports.Add(file);
            // Always returns an empty AppErrors; export and file-system failures are not caught
            // here, so they reach the caller as exceptions.
            return new AppErrors();
        }
    }
}
