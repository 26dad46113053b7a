/*
 * Displays one account's inquiry screen: customer details, account and courier settings, service
 * location, prepaid threshold, mailing addresses, documents, comments and contacts, with fields
 * that differ from the account's history shown in red. There are two entry points.
 * FillInquiryDetail loads the current account by number, and AccHist_Inquiry_details loads a
 * history record and hands it to FillHistConfirmPnl. Both first clear the labels with SetBlank and
 * turn colours back to black with resetFieldColor. They then fill the controls from the service
 * layers, pass the document list to FillDocumentSection, and finish with setFieldColor, which
 * compares against history. Clicking a document's link or image button builds a viewer URL through
 * getViewUrl and opens it in a pop-up window.
 */
using GenServiceLayer.service;
using GenServiceLayer.Util;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using CreditAccountService = PermitServiceLayer.Service.odowServiceLocator;
using GenUtilApp = GenUtil.Util.AppUtil;
using GenUtilString = GenUtil.Util.StringUtil;

namespace WebApp.UserControl
{
    public class AccountInquiry : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Panel pnlEnquiry;
        protected System.Web.UI.WebControls.Panel pnlViewCustDetailHeader;
        protected System.Web.UI.WebControls.Label CustDetailsVerification;
        protected System.Web.UI.WebControls.Label lblHdrOOAccountEnquiry;
        protected System.Web.UI.WebControls.Panel pnlViewCustDetailBody;
        protected System.Web.UI.WebControls.Label Label19;
        protected System.Web.UI.WebControls.Label lblCOOAccountNo;
        protected System.Web.UI.WebControls.Label Label20;
        protected System.Web.UI.WebControls.Label lblCCVOR;
        protected System.Web.UI.WebControls.Label Label21;
        protected System.Web.UI.WebControls.Label lblCClientStatus;
        protected System.Web.UI.WebControls.Label Label104;
        protected System.Web.UI.WebControls.Label lblCNSCNumber;
        protected System.Web.UI.WebControls.Label Label552;
        protected System.Web.UI.WebControls.Label lblCBN;
        protected System.Web.UI.WebControls.Label Label537;
        protected System.Web.UI.HtmlControls.HtmlTableCell Td1;
        protected System.Web.UI.WebControls.Label lblCExemptionCode;
        protected System.Web.UI.WebControls.Panel pnvViewBusinessCustomerDetailHeader;
        protected System.Web.UI.WebControls.Label Label27;
        protected System.Web.UI.WebControls.Panel pnvViewBusinessCustomerDetailBody;
        protected System.Web.UI.WebControls.Label Label538;
        protected System.Web.UI.WebControls.Label lblCLegalName;
        protected System.Web.UI.WebControls.Label Label539;
        protected System.Web.UI.WebControls.Label lblCContactName;
        protected System.Web.UI.WebControls.Label Label543;
        protected System.Web.UI.WebControls.Label lblCEmail;
        protected System.Web.UI.WebControls.Label lblPhNo2;
        protected System.Web.UI.WebControls.Label lblCPhoneNo;
        protected System.Web.UI.WebControls.Label Label22;
        protected System.Web.UI.WebControls.Label lblCExtention;
        protected System.Web.UI.WebControls.Label Label542;
        protected System.Web.UI.WebControls.Label lblCFaxNo;
        protected System.Web.UI.WebControls.Label Label23;
        protected System.Web.UI.WebControls.Label lblCCellPhoneNo;
        protected System.Web.UI.WebControls.Label Label545;
        protected System.Web.UI.WebControls.Label lblCExemptionType;
        protected System.Web.UI.WebControls.Label lblCourierName;
        protected System.Web.UI.WebControls.Label lblCCurCourierName;
        protected System.Web.UI.WebControls.Label Label49;
        protected System.Web.UI.WebControls.Label lblCCurAccountNo;
        protected System.Web.UI.WebControls.Label Label536;
        protected System.Web.UI.WebControls.Label lblCCurPhoneNo;
        protected System.Web.UI.WebControls.Label Label24;
        protected System.Web.UI.WebControls.Label lblCCurExtention;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.Label lblCServiceLocation;
        protected System.Web.UI.WebControls.Label Label17;
        protected System.Web.UI.WebControls.Label lblPreThresholdConfm;
        protected System.Web.UI.WebControls.Panel pnlViewMailAdderssHeader;
        protected System.Web.UI.WebControls.Label Label29;
        protected System.Web.UI.WebControls.Panel pnlViewMailAdderssbody;
        protected System.Web.UI.WebControls.GridView gvViewMailingAddress;
        protected System.Web.UI.WebControls.Panel pnlViewServiceProviderHeader;
        protected System.Web.UI.WebControls.Label Label52;
        protected System.Web.UI.WebControls.Panel pnlViewServiceProviderBody;
        /// <summary>
        /// Nested control for the reporting section; this class drives it through updateGrid,
        /// resetFieldColor and setFieldColor, in the same order as its own labels.
        /// </summary>
        protected ReportingService ReportingService2;
        protected System.Web.UI.WebControls.Panel pnlContactsConf;
        protected System.Web.UI.WebControls.Panel pnlContactsHeaderConf;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Panel pnlContactsBodyConf;
        /// <summary>
        /// Nested contacts control; it receives the contact list through Data and is reset and
        /// recoloured together with this control's labels.
        /// </summary>
        protected PermitWebApp.UserControl.UcContactsInfo UcContactsInfoConf;
        protected System.Web.UI.WebControls.Panel pnlCDocument;
        protected System.Web.UI.WebControls.Panel pnlCHeader;
        protected System.Web.UI.WebControls.Label Label16;
        protected System.Web.UI.WebControls.Panel pnlCDocsCollection;
        protected System.Web.UI.WebControls.Label lblCNationalSafetyCertificate;
        protected System.Web.UI.WebControls.Label lblValNationalSafetyCertificate;
        protected System.Web.UI.WebControls.LinkButton lbnCNationalSafetyCertificate;
        protected System.Web.UI.WebControls.ImageButton ibnCNationalSafetyCertificate;
        /// <summary>
        /// Holds the DocNbr of the shown document, while the link text and image CommandArgument
        /// hold its DocRefNbr; the same pattern repeats for the other two document types.
        /// </summary>
        protected System.Web.UI.WebControls.HiddenField hfNationalSafetyCertificate;
        protected System.Web.UI.WebControls.Label lblCOOAccountApplicationform;
        protected System.Web.UI.WebControls.Label lblValOOAccountApplicationform;
        protected System.Web.UI.WebControls.LinkButton lbnCOOAccountApplicationform;
        protected System.Web.UI.WebControls.ImageButton ibnCOOAccountApplicationform;
        protected System.Web.UI.WebControls.HiddenField hfOOAccountApplicationform;
        protected System.Web.UI.WebControls.Label lblCPermitapplicationform;
        protected System.Web.UI.WebControls.Label lblValPermitapplicationform;
        protected System.Web.UI.WebControls.LinkButton lbnCPermitapplicationform;
        protected System.Web.UI.WebControls.ImageButton ibnCPermitapplicationform;
        protected System.Web.UI.WebControls.HiddenField hfPermitapplicationform;
        protected System.Web.UI.WebControls.Panel pnlViewAccountDetailsHeader;
        protected System.Web.UI.WebControls.Label Label61;
        protected System.Web.UI.WebControls.Panel pnlViewAccountDetailsBody;
        protected System.Web.UI.WebControls.Label Label544;
        protected System.Web.UI.WebControls.Label lblCAccountStatus;
        protected System.Web.UI.WebControls.Label Label25;
        protected System.Web.UI.WebControls.Label lblCLanguagePreference;
        protected System.Web.UI.WebControls.Label EFilerFlbl;
        protected System.Web.UI.WebControls.Label lblCEmailNotification;
        protected System.Web.UI.WebControls.Label lblVHQReviewRequired;
        protected System.Web.UI.WebControls.Label lblCHQReviewRequired;
        protected System.Web.UI.WebControls.Label lblVCertifiedCheque;
        protected System.Web.UI.WebControls.Label lblCCertifiedCheque;
        protected System.Web.UI.WebControls.Label lblVCertifiedChequedate;
        protected System.Web.UI.WebControls.Label lblCCertifiedChequedate;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label lblLastUpdatedUserID;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Label lblLastUpdatedTimeStamp;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.Label lblOfficeId;
        protected System.Web.UI.WebControls.Panel pnlComment;
        protected System.Web.UI.WebControls.Panel PnlCommentHeader;
        protected System.Web.UI.WebControls.Label lblcComment;
        protected System.Web.UI.WebControls.Panel PnlCommentBody;
        /// <summary>
        /// Comment grid; its CommentType is passed to the comment query, so the query depends on
        /// how this control is configured.
        /// </summary>
        protected CommentView CommentView2;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
            }
        }

        /// <summary>
        /// Fills every section for the current account record, looked up by account number. The
        /// history comparison at the end uses the account's own AccountNbr and AccountUID.
        /// </summary>
        public void FillInquiryDetail(int accountno, int uid, string pageHeader)
        {
            // Clearing and recolouring come first so that nothing from a previously shown account
            // survives when a branch below leaves a label untouched.
            SetBlank();
            resetFieldColor();
            // The same context object is updated further down with the account number, after the
            // addresses are bound.
            GenUtil.Util.SessionContext sessionContextInstance = UtilSettings.ChildSessionContext;
            // The code below dereferences entClientDto.bussClient and accountDto without checks,
            // so both lookups must return objects for this method to complete.
            EntClientDto entClientDto = PermitUICOutbound.Service.PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(accountno);

            GenServiceLayer.service.GenServiceFactory.getCodeTableService();
            CodeTableDto codeTableDto = new CodeTableDto();
            List<CodeTableDto> cdPosAddrTypList = GenServiceLayer.Util.ServiceUtil.getCdListByTableName("OADDRTYP");

            List<McsPermitAddrDto> mcsPermitAddrDtoList = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitAddrService().getMcsPermitAddrDtosByAccountNbr(accountno);

            ODAccountDto accountDto = CreditAccountService.getAccountService().getODAccountDtoByAccountNbr(accountno);

            // The PhoneFaxForm objects are built before the length checks, but their parts are
            // only read when the trimmed number has exactly 10 characters.
            PhoneFaxForm vBusPhoneNo = new PhoneFaxForm(entClientDto.bussClient.getBusPhone());
            PhoneFaxForm vBusFaxNo = new PhoneFaxForm(entClientDto.bussClient.getBusFax());
            PhoneFaxForm vCellPhoneNo = new PhoneFaxForm(entClientDto.bussClient.cellNo);

            // Trimming the courier phone here requires CourierPh to be non-null.
            PhoneFaxForm vCurPhoneNo = new PhoneFaxForm(accountDto.CourierPh.Trim());

            lblHdrOOAccountEnquiry.Text = Resources.Text.lblHdrOOAccountEnquiry;

            lblCOOAccountNo.Text = entClientDto.can.ToString();
            // A parent number is shown only when RinCoveInd is "C", padded to nine digits; for
            // example 12345 becomes "000012345".
            lblCCVOR.Text = entClientDto.RinCoveInd == "C" ? entClientDto.ParentRin.ToString("000000000") : "";
            lblCClientStatus.Text = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("ENTCLSTS", entClientDto.clientStatus);

            lblCNSCNumber.Text = entClientDto.NscNo;
            // A tin of 0 is shown as blank rather than as "000000000".
            lblCBN.Text = entClientDto.tin == 0 ? "" : entClientDto.tin.ToString("000000000");
            lblCExemptionCode.Text = entClientDto.NscExempCode;

            lblCLegalName.Text = entClientDto.bussClient.BussName;
            lblCContactName.Text = entClientDto.bussClient.getContactName();
            lblCEmail.Text = entClientDto.bussClient.getEmailId();

            #region Business PhoneNum
            // Only a trimmed number of exactly 10 characters is split into three hyphen-joined
            // groups. Any other length, including empty, blanks both the number and its extension.
            if (entClientDto.bussClient.getBusPhone().Trim().Length == 10)
            {
                lblCPhoneNo.Text = vBusPhoneNo.getFirstNum() + "-" + vBusPhoneNo.getSecNum() + "-" + vBusPhoneNo.getThrdNum();
                lblCExtention.Text = entClientDto.bussClient.busPhoneExt;
            }
            else
            {
                lblCPhoneNo.Text = "";
                lblCExtention.Text = "";
            }
            #endregion

            #region Fax Num
            if (entClientDto.bussClient.getBusFax().Trim().Length == 10)
            {
                lblCFaxNo.Text = vBusFaxNo.getFirstNum() + "-" + vBusFaxNo.getSecNum() + "-" + vBusFaxNo.getThrdNum();
            }
            else
            {
                lblCFaxNo.Text = "";
            }
            #endregion

            #region Cell Phone
            if (entClientDto.bussClient.cellNo.Trim().Length == 10)
            {
                lblCCellPhoneNo.Text = vCellPhoneNo.getFirstNum() + "-" + vCellPhoneNo.getSecNum() + "-" + vCellPhoneNo.getThrdNum();
            }
            else
            {
                lblCCellPhoneNo.Text = "";
            }
            #endregion Cell Phone

            //Current Information
            lblCExemptionType.Text = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("OEXMPTYP", accountDto.ExemptionType.ToString());

            #region Current Courier Details

            lblCCurCourierName.Text = accountDto.CourierN.Trim();
            lblCCurAccountNo.Text = accountDto.CourierAcctNbr.Trim();

            #region Current Phone Number
            // Same 10-character rule as the business numbers; the courier extension is shown only
            // together with a valid courier phone.
            if (accountDto.CourierPh.Trim().Length == 10)
            {
                lblCCurPhoneNo.Text = vCurPhoneNo.getFirstNum() + "-" + vCurPhoneNo.getSecNum() + "-" + vCurPhoneNo.getThrdNum();
                lblCCurExtention.Text = accountDto.CourierPhExt.Trim();
            }
            else
            {
                lblCCurPhoneNo.Text = "";
                lblCCurExtention.Text = "";
            }
            #endregion
            #endregion

            #region

            // The trimmed service location code is turned into display text by the location
            // service.
            lblCServiceLocation.Text = GenServiceLayer.service.GenServiceFactory.getCdLocationService().getCdLocationDescNewWithhif(accountDto.ServiceLocation.Trim());

            #endregion

            #region Confirm Threshold

            decimal PrepaidThreshold = accountDto.PrepaidThreshold;

            // A threshold of zero is shown as blank; any other value is written out with the
            // decimal's own formatting.
            if (accountDto.PrepaidThreshold == Convert.ToDecimal(0.00))
            {
                lblPreThresholdConfm.Text = "";
            }
            else
            {
                lblPreThresholdConfm.Text = accountDto.PrepaidThreshold.ToString();
            }
            #endregion

            #region Mailing Address Section

            List<McsPermitAddrDto> gvViewMailingAddressList = new List<McsPermitAddrDto>();
            McsPermitAddrDto OMcsPermitAddrDto = null;

            // Builds display copies instead of binding the service DTOs directly. A record whose
            // AddrLine1 is exactly "" is left out, so the grid can have fewer rows than the
            // service list.
            foreach (McsPermitAddrDto addr in mcsPermitAddrDtoList)
            {
                if (addr.AddrLine1 != "")
                {
                    OMcsPermitAddrDto = new McsPermitAddrDto();
                    // The address type code is replaced by its description, so the grid shows text
                    // while setFieldColor still compares the raw codes from the original list.
                    OMcsPermitAddrDto.AddrTypeInd = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("OADDRTYP", addr.AddrTypeInd.ToString());
                    OMcsPermitAddrDto.AddrLine1 = addr.AddrLine1;
                    OMcsPermitAddrDto.AddrLine2 = addr.AddrLine2;
                    OMcsPermitAddrDto.City = addr.City;
                    // The zip is reformatted according to the jurisdiction before display.
                    OMcsPermitAddrDto.Zip = GenUtil.Util.AppUtil.convertZipCode(addr.Zip, addr.Jur, "None");
                    // The jurisdiction is shown as the raw code, a hyphen, then the name looked up
                    // by the trimmed code.
                    OMcsPermitAddrDto.Jur = addr.Jur + "-" + GenServiceLayer.service.GenServiceFactory.getJurisdictionService().getJurName(addr.Jur.Trim());
                    OMcsPermitAddrDto.Country = addr.Country.ToString();

                    gvViewMailingAddressList.Add(OMcsPermitAddrDto);
                }
            }
            // The grid is bound before setFieldColor runs, because that method colours cells of
            // the rows created here.
            gvViewMailingAddress.DataSource = gvViewMailingAddressList;
            gvViewMailingAddress.DataBind();
            // The reporting section is loaded with 0 as its second argument, while the history
            // path passes the history record's PermitReportUID.
            ReportingService2.updateGrid(accountno, 0);
            #endregion Mailing Address Section

            // Stores the inquired account number in the child session context taken at the top of
            // the method.
            sessionContextInstance.PermitAccountNo = accountno;

            #region Document Section

            // Every document related to the account is fetched, and FillDocumentSection picks out
            // the three known types.
            List<McsDocumentRelCparsDto> cparsForDestinationList = PermitServiceLayer.Service.odowServiceLocator.getMcsDocumentService().getMcsDocumentRelCparsDtoListByAccountNbr(accountno);

            FillDocumentSection(cparsForDestinationList);
            #endregion Document Section

            // Status and language codes are stored as codes and shown as code-table descriptions;
            // the flag fields below are shown trimmed, with no lookup.
            lblCAccountStatus.Text = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("OACCSTS", accountDto.AcStatusInd.ToString());
            lblCLanguagePreference.Text = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("LANGPREF", accountDto.CredLangPref.ToString());
            lblCEmailNotification.Text = accountDto.EmailInd.Trim();
            lblCHQReviewRequired.Text = accountDto.ViolationF.Trim();
            lblCCertifiedCheque.Text = accountDto.NsfF.Trim();
            lblCCertifiedChequedate.Text = StringUtil.DateToString(accountDto.BadCheckLastDt);
            lblLastUpdatedUserID.Text = accountDto.LastUpdUserId.Trim();
            // Spaces become &nbsp; so that the date and time stay on one line in the rendered
            // label.
            lblLastUpdatedTimeStamp.Text = StringUtil.DateTimeToString(accountDto.LastUpdTs).Replace(" ", "&nbsp;");
            lblOfficeId.Text = accountDto.OfficeId.Trim();

            // The comment panel is shown only when the query returns at least one comment, so an
            // account without comments has no empty panel.
            List<CommentDtoVO> totcommentsbyAcnumber = GenServiceLayer.service.GenServiceFactory.getCommentService().getCommentVOList(accountDto.AccountNbr,
                0, -1, -1, "", "", CommentView2.CommentType, 0);

            if (totcommentsbyAcnumber.Count > 0)
            {
                pnlComment.Visible = true;
                CommentView2.FillDataSource = totcommentsbyAcnumber;
                CommentView2.DataBind();
            }
            else
            {
                pnlComment.Visible = false;
            }

            // Contacts are fetched by account number and AccountUID, and the same list is later
            // compared with the history contacts.
            List<McsPermitContactsDto> mcsPermitContactsDtoList = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitContactsService().getMcsPermitContactsDtoByAccountUid(accountDto.AccountNbr, accountDto.AccountUID);
            UcContactsInfoConf.Data = mcsPermitContactsDtoList;
            UcContactsInfoConf.DataBind();

            if (accountDto != null)
            {
                // Runs last because it colours cells of the grids and nested controls that were
                // bound above.
                setFieldColor(accountDto, mcsPermitAddrDtoList, mcsPermitContactsDtoList, 0);
            }
        }

        private void FillPilotVehicleServiceDetails(int AccountNo)
        {
            var sessionContext = ODOWSettings.SessionContext;

            PermitServiceLayer.Service.odowServiceLocator.getPermitPilotService().getDriversByAccount(AccountNo);
        }

        private void setSkinIdForWidget(Control control)
        {
            foreach (Control child in control.Controls)
            {
                if (!(child is DataList))
                {
                    if (child is Label)
                    {
                        (child as Label).Font.Size = FontUnit.Point(8);
                    }
                    else
                    {
                        if (child is Panel)
                        {
                            Panel pnl = (child as Panel);
                            pnl.Font.Size = FontUnit.Point(8);
                            pnl.Height = Unit.Empty;
                        }
                        setSkinIdForWidget(child);
                    }
                }
            }
        }

        /// <summary>
        /// Loads one history record by account number and Uid and renders it through
        /// FillHistConfirmPnl, so the screen shows that historical version instead of the current
        /// account.
        /// </summary>
        public void AccHist_Inquiry_details(int accountno, int Uid, string pageHeader)
        {
            var sessionContextInstance = ODOWSettings.SessionContext;

            ODAccountHistDto accountHistDto = null;
            // The returned record must not be null, since FillHistConfirmPnl reads its AccountNbr
            // straight away.
            accountHistDto = PermitServiceLayer.Service.odowServiceLocator.getAccountService().fetchHistAccounts(accountno, Uid);
            FillHistConfirmPnl(accountHistDto, Uid, pageHeader);
        }

        /// <summary>
        /// Mirrors FillInquiryDetail but takes its sources from the history record. The addresses
        /// come from its PermitClientAddrUID, the account from its PermitClientUID and the
        /// reporting grid from its PermitReportUID, and the header comes from pageHeader. lblCBN is
        /// never set here, so it keeps the blank left by SetBlank.
        /// </summary>
        private void FillHistConfirmPnl(ODAccountHistDto accountHistDto, int UId, string pageHeader)
        {
            SetBlank();
            resetFieldColor();
            EntClientDto entClientDto = PermitUICOutbound.Service.PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(accountHistDto.AccountNbr);
            CodeTableDto codeTableDto = new CodeTableDto();
            List<CodeTableDto> cdPosAddrTypList = GenServiceLayer.Util.ServiceUtil.getCdListByTableName("OADDRTYP");

            // Addresses are fetched for the specific address version the history record points to,
            // not for the latest one.
            List<McsPermitAddrDto> mcsPermitAddrDtoList = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitAddrService().getAddressDetail(accountHistDto.AccountNbr, accountHistDto.PermitClientAddrUID);
            // The account is read for the client version stored in the history record, so the
            // labels show the values of that version.
            ODAccountDto accountDto = PermitServiceLayer.Service.odowServiceLocator.getAccountService().getODAccountDtoByAccountNbrUid(accountHistDto.AccountNbr, accountHistDto.PermitClientUID);

            PhoneFaxForm vBusPhoneNo = new PhoneFaxForm(entClientDto.bussClient.getBusPhone());
            PhoneFaxForm vBusFaxNo = new PhoneFaxForm(entClientDto.bussClient.getBusFax());
            PhoneFaxForm vCellPhoneNo = new PhoneFaxForm(entClientDto.bussClient.cellNo);

            // The courier phone passes through trimToEmpty both here and in the length check
            // below, whereas the current-account path trims it directly.
            PhoneFaxForm vCurPhoneNo = new PhoneFaxForm(StringUtil.trimToEmpty(accountDto.CourierPh));

            // The header text is supplied by the caller instead of coming from the resource used
            // for the current inquiry.
            lblHdrOOAccountEnquiry.Text = pageHeader;

            #region Customer Information Section
            lblCOOAccountNo.Text = entClientDto.can.ToString();
            lblCCVOR.Text = entClientDto.RinCoveInd == "C" ? entClientDto.ParentRin.ToString("000000000") : "";
            lblCClientStatus.Text = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("ENTCLSTS", entClientDto.clientStatus);
            lblCNSCNumber.Text = entClientDto.NscNo;
            lblCExemptionCode.Text = entClientDto.NscExempCode;

            lblCLegalName.Text = entClientDto.bussClient.BussName;
            lblCContactName.Text = entClientDto.bussClient.getContactName();
            lblCEmail.Text = entClientDto.bussClient.getEmailId();

            #region Business PhoneNum
            // No else branch is needed here, since SetBlank has already emptied the phone, fax and
            // cell labels.
            if (entClientDto.bussClient.getBusPhone().Trim().Length == 10)
            {
                lblCPhoneNo.Text = vBusPhoneNo.getFirstNum() + "-" + vBusPhoneNo.getSecNum() + "-" + vBusPhoneNo.getThrdNum();
                lblCExtention.Text = entClientDto.bussClient.busPhoneExt;
            }
            #endregion

            #region Fax Num
            if (entClientDto.bussClient.getBusFax().Trim().Length == 10)
            {
                lblCFaxNo.Text = vBusFaxNo.getFirstNum() + "-" + vBusFaxNo.getSecNum() + "-" + vBusFaxNo.getThrdNum();
            }
            #endregion

            #region Cell Phone
            if (entClientDto.bussClient.cellNo.Trim().Length == 10)
            {
                lblCCellPhoneNo.Text = vCellPhoneNo.getFirstNum() + "-" + vCellPhoneNo.getSecNum() + "-" + vCellPhoneNo.getThrdNum();
            }
            #endregion Cell Phone
            lblCExtention.Text = entClientDto.bussClient.busPhoneExt;
            #endregion

            #region Account Information Section
            lblCExemptionType.Text = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("OEXMPTYP", accountDto.ExemptionType.ToString());

            #region Current Courier Details

            lblCCurCourierName.Text = accountDto.CourierN.Trim();
            lblCCurAccountNo.Text = accountDto.CourierAcctNbr.Trim();

            #region Current Phone Number
            if (StringUtil.trimToEmpty(accountDto.CourierPh).Length == 10)
            {
                lblCCurPhoneNo.Text = vCurPhoneNo.getFirstNum() + "-" + vCurPhoneNo.getSecNum() + "-" + vCurPhoneNo.getThrdNum();
                lblCCurExtention.Text = accountDto.CourierPhExt.Trim();
            }
            #endregion
            lblCCurExtention.Text = accountDto.CourierPhExt.Trim();
            #endregion

            #region

            lblCServiceLocation.Text = GenServiceLayer.service.GenServiceFactory.getCdLocationService().getCdLocationDescNewWithhif(accountDto.ServiceLocation.Trim());

            #endregion

            #region Confirm Threshold

            decimal PrepaidThreshold = accountDto.PrepaidThreshold;

            if (accountDto.PrepaidThreshold == Convert.ToDecimal(0.00))
            {
                lblPreThresholdConfm.Text = "";
            }
            else
            {
                lblPreThresholdConfm.Text = accountDto.PrepaidThreshold.ToString();
            }
            #endregion
            #endregion

            #region Mailing Address Section

            List<McsPermitAddrDto> gvViewMailingAddressList = new List<McsPermitAddrDto>();
            McsPermitAddrDto OMcsPermitAddrDto = null;
            // Same filtering and formatting as the current-account path, so rows with an AddrLine1
            // of "" are dropped and type codes become descriptions.
            foreach (McsPermitAddrDto addr in mcsPermitAddrDtoList)
            {
                if (addr.AddrLine1 != "")
                {
                    OMcsPermitAddrDto = new McsPermitAddrDto();
                    OMcsPermitAddrDto.AddrTypeInd = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("OADDRTYP", addr.AddrTypeInd.ToString());
                    OMcsPermitAddrDto.AddrLine1 = addr.AddrLine1;
                    OMcsPermitAddrDto.AddrLine2 = addr.AddrLine2;
                    OMcsPermitAddrDto.City = addr.City;
                    OMcsPermitAddrDto.Zip = GenUtil.Util.AppUtil.convertZipCode(addr.Zip, addr.Jur, "None");
                    OMcsPermitAddrDto.Jur = addr.Jur + "-" + GenServiceLayer.service.GenServiceFactory.getJurisdictionService().getJurName(addr.Jur.Trim());
                    OMcsPermitAddrDto.Country = addr.Country.ToString();
                    gvViewMailingAddressList.Add(OMcsPermitAddrDto);
                }
            }
            gvViewMailingAddress.DataSource = gvViewMailingAddressList;
            gvViewMailingAddress.DataBind();
            // Passes the history record's report UID so the reporting grid shows the version tied
            // to this history entry.
            ReportingService2.updateGrid(accountHistDto.AccountNbr, accountHistDto.PermitReportUID);
            #endregion Mailing Address Section

            lblCAccountStatus.Text = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("OACCSTS", accountDto.AcStatusInd.ToString());
            lblCLanguagePreference.Text = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("LANGPREF", accountDto.CredLangPref.ToString());
            lblCEmailNotification.Text = accountDto.EmailInd.Trim();
            lblCHQReviewRequired.Text = accountDto.ViolationF.Trim();
            lblCCertifiedCheque.Text = accountDto.NsfF.Trim();
            lblCCertifiedChequedate.Text = StringUtil.DateToString(accountDto.BadCheckLastDt);
            lblLastUpdatedUserID.Text = accountDto.LastUpdUserId.Trim();
            lblLastUpdatedTimeStamp.Text = StringUtil.DateTimeToString(accountDto.LastUpdTs).Replace(" ", "&nbsp;");
            lblOfficeId.Text = accountDto.OfficeId.Trim();

            List<CommentDtoVO> totcommentsbyAcnumber = GenServiceLayer.service.GenServiceFactory.getCommentService().getCommentVOList(accountDto.AccountNbr,
                0, -1, -1, "", "", CommentView2.CommentType, 0);

            if (totcommentsbyAcnumber.Count > 0)
            {
                pnlComment.Visible = true;
                CommentView2.FillDataSource = totcommentsbyAcnumber;
                CommentView2.DataBind();
            }
            else
            {
                pnlComment.Visible = false;
            }

            #region Document Section

            List<McsDocumentRelCparsDto> cparsForDestinationList = PermitServiceLayer.Service.odowServiceLocator.getMcsDocumentService().getMcsDocumentRelCparsDtoListByAccountNbr(accountHistDto.AccountNbr);

            FillDocumentSection(cparsForDestinationList);

            #endregion Document Section

            List<McsPermitContactsDto> mcsPermitContactsDtoList = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitContactsService().getMcsPermitContactsDtoByAccountUid(accountDto.AccountNbr, accountDto.AccountUID);
            UcContactsInfoConf.Data = mcsPermitContactsDtoList;
            UcContactsInfoConf.DataBind();

            if (accountDto != null)
            {
                // The history record's PermitReportUID is passed as the provider UID, so the
                // reporting colours are worked out for that version.
                setFieldColor(accountDto, mcsPermitAddrDtoList, mcsPermitContactsDtoList, accountHistDto.PermitReportUID);
            }
        }

        /// <summary>
        /// Builds the document-viewer URL from the configured DMSUrl and seven query parameters.
        /// The user id and both ends of the time window are encrypted and URL-encoded, the token is
        /// URL-encoded, and the document number, operation and location id are Base64-encoded.
        /// </summary>
        protected string getViewUrl(string documentNbr)
        {
            GenUtil.Util.SessionContext sessionContextInstance = UtilSettings.SessionContext;

            Base64Encoder encoder = new Base64Encoder();
            // The user id is upper-cased and trimmed before encryption, so the same user always
            // gives the same input whatever its case in the session.
            string encodedLoginUserId = Server.UrlEncode(GenServiceLayer.Util.ServiceUtil.getWelvidexEncrypted(sessionContextInstance.UserId.ToUpper().Trim()));
            // The window runs from RequestTimeOut seconds before the time returned by
            // getCanadianTime to the same number of seconds after it. For example, a timeout of
            // 300 gives a window 600 seconds wide, each end formatted as ddMMyyyyHHmmss before
            // encryption.
            string encodedStartTime = Server.UrlEncode(GenServiceLayer.Util.ServiceUtil.getWelvidexEncrypted((GenUtilApp.getCanadianTime().AddSeconds(UtilSettings.RequestTimeOut * -1)).ToString("ddMMyyyyHHmmss")));
            string encodedEndTime = Server.UrlEncode(GenServiceLayer.Util.ServiceUtil.getWelvidexEncrypted((GenUtilApp.getCanadianTime().AddSeconds(UtilSettings.RequestTimeOut)).ToString("ddMMyyyyHHmmss")));
            // A fresh token is requested on every call, so each click yields a different URL.
            string encodedTokenId = Server.UrlEncode(GenServiceLayer.Util.ServiceUtil.getTokenId());
            // The number passed in is the DocRefNbr that FillDocumentSection put into the button
            // text or CommandArgument, not the DocNbr kept in the hidden field.
            string encodedDocNumber = encoder.getEncoded(documentNbr);
            string encodedOperation = encoder.getEncoded("view");

            string encodedUserLocationId = encoder.getEncoded(UtilSettings.SessionContext.LocId.ToString());

            // The parameters are joined in a fixed order after "?fromWeb=Y", and the result is
            // used as-is inside the window.open script built by the click handlers.
            return UtilSettings.DMSUrl + "?fromWeb=Y&uId=" + encodedLoginUserId + "&startTime=" + encodedStartTime + "&endTime=" + encodedEndTime + "&tokenId=" + encodedTokenId + "&documentNbr=" + encodedDocNumber + "&opr=" + encodedOperation + "&userLocationId=" + encodedUserLocationId;
        }

        /// <summary>
        /// Link-button click handler; it takes the document number from the button's own Text,
        /// which FillDocumentSection set to the DocRefNbr.
        /// </summary>
        protected void lbnCNationalSafetyCertificate_Click(object sender, EventArgs e)
        {
            Base64Encoder encoder = new Base64Encoder();

            string documentUrl = getViewUrl((sender as LinkButton).Text);
            // Registers a script that opens the viewer in a new 865 by 630 window during the
            // partial or full postback. The fixed key "NewScript" is shared by all six handlers.
            ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "NewScript", "window.open('" + documentUrl + "','','height=630,width=865,status=yes,left=100,top=20,toolbar=no,menubar=no,scrollbars=yes,location=center,resizable=yes');", true);
        }

        protected void lbnCOOAccountApplicationform_Click(object sender, EventArgs e)
        {
            Base64Encoder encoder = new Base64Encoder();

            string documentUrl = getViewUrl((sender as LinkButton).Text);
            ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "NewScript", "window.open('" + documentUrl + "','','height=630,width=865,status=yes,left=100,top=20,toolbar=no,menubar=no,scrollbars=yes,location=center,resizable=yes');", true);
        }

        protected void lbnCPermitapplicationform_Click(object sender, EventArgs e)
        {
            Base64Encoder encoder = new Base64Encoder();

            string documentUrl = getViewUrl((sender as LinkButton).Text);
            ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "NewScript", "window.open('" + documentUrl + "','','height=630,width=865,status=yes,left=100,top=20,toolbar=no,menubar=no,scrollbars=yes,location=center,resizable=yes');", true);
        }

        /// <summary>
        /// Image-button version of the handler above; an image has no text, so the number is read
        /// from CommandArgument, which holds the same DocRefNbr.
        /// </summary>
        protected void ibnCNationalSafetyCertificate_Click(object sender, ImageClickEventArgs e)
        {
            Base64Encoder encoder = new Base64Encoder();

            string documentUrl = getViewUrl((sender as ImageButton).CommandArgument);
            ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "NewScript", "window.open('" + documentUrl + "','','height=630,width=865,status=yes,left=100,top=20,toolbar=no,menubar=no,scrollbars=yes,location=center,resizable=yes');", true);
        }

        protected void ibnCOOAccountApplicationform_Click(object sender, ImageClickEventArgs e)
        {
            Base64Encoder encoder = new Base64Encoder();

            string documentUrl = getViewUrl((sender as ImageButton).CommandArgument);
            ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "NewScript", "window.open('" + documentUrl + "','','height=630,width=865,status=yes,left=100,top=20,toolbar=no,menubar=no,scrollbars=yes,location=center,resizable=yes');", true);
        }

        protected void ibnCPermitapplicationform_Click(object sender, ImageClickEventArgs e)
        {
            Base64Encoder encoder = new Base64Encoder();

            string documentUrl = getViewUrl((sender as ImageButton).CommandArgument);
            ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "NewScript", "window.open('" + documentUrl + "','','height=630,width=865,status=yes,left=100,top=20,toolbar=no,menubar=no,scrollbars=yes,location=center,resizable=yes');", true);
        }

        /// <summary>
        /// Updates the three document rows from the account's related documents. Each relation
        /// costs one extra document lookup, and its DocType picks the row. When the same type
        /// occurs more than once, the last one processed wins. A type missing from a non-empty list
        /// keeps whatever its controls already held, because SetBlank does not touch them.
        /// </summary>
        private void FillDocumentSection(List<McsDocumentRelCparsDto> mcsDocumentRelCparsDtoList)
        {
            foreach (McsDocumentRelCparsDto mcsDocumentRelCparsDto in mcsDocumentRelCparsDtoList)
            {
                // The full document record supplies the status code, the reference number and the
                // DocNbr; the relation itself supplies only DocNbr and DocType.
                McsDocumentDto mcsDocumentDto = PermitServiceLayer.Service.odowServiceLocator.getMcsDocumentService().getMcsDocumentDto(mcsDocumentRelCparsDto.DocNbr);
                #region Selecting NationalSafetyCertificate Documents
                // The three type checks are independent ifs, so each relation updates at most one
                // row, namely the one whose constant equals its DocType.
                if (mcsDocumentRelCparsDto.DocType.Equals(GenUtil.Util.Constants.DocumentTypes.NationalSafetyCertificate))
                {
                    lblValNationalSafetyCertificate.Text = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("DOCSTAT", mcsDocumentDto.DocStatInd);
                    // A reference number of 0 means there is nothing to open. The link and image
                    // are hidden and the hidden field is emptied, while the status text is still
                    // shown.
                    if (mcsDocumentDto.DocRefNbr != 0)
                    {
                        lbnCNationalSafetyCertificate.Visible = true;
                        lbnCNationalSafetyCertificate.Text = mcsDocumentDto.DocRefNbr.ToString();
                        ibnCNationalSafetyCertificate.Visible = true;
                        ibnCNationalSafetyCertificate.CommandArgument = mcsDocumentDto.DocRefNbr.ToString();
                        // The hidden field keeps the internal DocNbr, while the visible text and
                        // CommandArgument carry DocRefNbr, which the click handlers pass to
                        // getViewUrl.
                        hfNationalSafetyCertificate.Value = mcsDocumentDto.DocNbr.ToString();
                    }
                    else
                    {
                        lbnCNationalSafetyCertificate.Visible = false;
                        ibnCNationalSafetyCertificate.Visible = false;
                        hfNationalSafetyCertificate.Value = "";
                        lbnCNationalSafetyCertificate.Text = "";
                    }
                }
                #endregion
                #region Selecting OOAccountApplicationform Documents

                if (mcsDocumentRelCparsDto.DocType.Equals(GenUtil.Util.Constants.DocumentTypes.OOAccountApplicationform))
                {
                    lblValOOAccountApplicationform.Text = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("DOCSTAT", mcsDocumentDto.DocStatInd);
                    if (mcsDocumentDto.DocRefNbr != 0)
                    {
                        lbnCOOAccountApplicationform.Visible = true;
                        lbnCOOAccountApplicationform.Text = mcsDocumentDto.DocRefNbr.ToString();
                        ibnCOOAccountApplicationform.Visible = true;
                        ibnCOOAccountApplicationform.CommandArgument = mcsDocumentDto.DocRefNbr.ToString();
                        hfOOAccountApplicationform.Value = mcsDocumentDto.DocNbr.ToString();
                    }
                    else
                    {
                        lbnCOOAccountApplicationform.Visible = false;
                        ibnCOOAccountApplicationform.Visible = false;
                        hfOOAccountApplicationform.Value = "";
                        lbnCOOAccountApplicationform.Text = "";
                    }
                }
                #endregion
                #region Selecting Permitapplicationform Documents
                if (mcsDocumentRelCparsDto.DocType.Equals(GenUtil.Util.Constants.DocumentTypes.Permitapplicationform))
                {
                    lblValPermitapplicationform.Text = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("DOCSTAT", mcsDocumentDto.DocStatInd);
                    if (mcsDocumentDto.DocRefNbr != 0)
                    {
                        lbnCPermitapplicationform.Visible = true;
                        lbnCPermitapplicationform.Text = mcsDocumentDto.DocRefNbr.ToString();
                        ibnCPermitapplicationform.Visible = true;
                        ibnCPermitapplicationform.CommandArgument = mcsDocumentDto.DocRefNbr.ToString();
                        hfPermitapplicationform.Value = mcsDocumentDto.DocNbr.ToString();
                    }
                    else
                    {
                        lbnCPermitapplicationform.Visible = false;
                        ibnCPermitapplicationform.Visible = false;
                        hfPermitapplicationform.Value = "";
                        lbnCPermitapplicationform.Text = "";
                    }
                }
                #endregion
            }
            // With no related documents at all, every row shows the DOCSTAT description for "O"
            // and has no link, image or stored document number.
            if (mcsDocumentRelCparsDtoList.Count == 0)
            {
                lblValNationalSafetyCertificate.Text = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("DOCSTAT", "O");
                lbnCNationalSafetyCertificate.Visible = false;
                ibnCNationalSafetyCertificate.Visible = false;
                hfNationalSafetyCertificate.Value = "";
                lbnCNationalSafetyCertificate.Text = "";

                lblValOOAccountApplicationform.Text = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("DOCSTAT", "O");
                lbnCOOAccountApplicationform.Visible = false;
                ibnCOOAccountApplicationform.Visible = false;
                hfOOAccountApplicationform.Value = "";
                lbnCOOAccountApplicationform.Text = "";

                lblValPermitapplicationform.Text = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("DOCSTAT", "O");
                lbnCPermitapplicationform.Visible = false;
                ibnCPermitapplicationform.Visible = false;
                hfPermitapplicationform.Value = "";
                lbnCPermitapplicationform.Text = "";
            }
        }

        /// <summary>
        /// Empties every data label and unbinds the address grid, so values from an earlier account
        /// cannot stay when a fill method only sets a label conditionally. It does not touch the
        /// document rows, comments, contacts or reporting control, which the fill methods rebind
        /// themselves.
        /// </summary>
        private void SetBlank()
        {
            #region Customer Information
            lblCOOAccountNo.Text = "";
            lblCCVOR.Text = "";
            lblCClientStatus.Text = "";
            lblCNSCNumber.Text = "";
            lblCBN.Text = "";
            lblCExemptionCode.Text = "";

            lblCLegalName.Text = "";
            lblCContactName.Text = "";
            lblCEmail.Text = "";
            lblCPhoneNo.Text = "";
            lblCExtention.Text = "";
            lblCFaxNo.Text = "";
            lblCCellPhoneNo.Text = "";
            #endregion

            #region Account Information
            lblCExemptionType.Text = "";

            lblCCurCourierName.Text = "";
            lblCCurAccountNo.Text = "";
            lblCCurPhoneNo.Text = "";
            lblCCurExtention.Text = "";

            lblCServiceLocation.Text = "";

            #endregion
            lblPreThresholdConfm.Text = "";

            #region Maling Address
            // Binding a null source removes the previous rows, so an account without addresses
            // shows an empty grid instead of stale data.
            gvViewMailingAddress.DataSource = null;
            gvViewMailingAddress.DataBind();
            #endregion

            lblCAccountStatus.Text = "";
            lblCLanguagePreference.Text = "";
            lblCEmailNotification.Text = "";
            lblCHQReviewRequired.Text = "";
            lblCCertifiedCheque.Text = "";
            lblCCertifiedChequedate.Text = "";
            lblLastUpdatedUserID.Text = "";
            lblLastUpdatedTimeStamp.Text = "";
            lblOfficeId.Text = "";
        }

        /// <summary>
        /// Sets every compared label back to black and asks both nested controls to reset theirs.
        /// setFieldColor only paints differences, and colours set on an earlier load would
        /// otherwise remain.
        /// </summary>
        private void resetFieldColor()
        {
            lblCExemptionType.ForeColor = System.Drawing.Color.Black;

            lblCCurCourierName.ForeColor = System.Drawing.Color.Black;
            lblCCurAccountNo.ForeColor = System.Drawing.Color.Black;
            lblCCurPhoneNo.ForeColor = System.Drawing.Color.Black;
            lblCCurExtention.ForeColor = System.Drawing.Color.Black;

            lblCServiceLocation.ForeColor = System.Drawing.Color.Black;
            lblPreThresholdConfm.ForeColor = System.Drawing.Color.Black;
            gvViewMailingAddress.ForeColor = System.Drawing.Color.Black;
            // The nested controls handle their own colour reset, so this method covers only the
            // labels and grid it owns.
            ReportingService2.resetFieldColor();
            UcContactsInfoConf.resetFieldColor();
            lblCAccountStatus.ForeColor = System.Drawing.Color.Black;
            lblCLanguagePreference.ForeColor = System.Drawing.Color.Black;
            lblCEmailNotification.ForeColor = System.Drawing.Color.Black;
            lblCHQReviewRequired.ForeColor = System.Drawing.Color.Black;
            lblCCertifiedCheque.ForeColor = System.Drawing.Color.Black;
            lblCCertifiedChequedate.ForeColor = System.Drawing.Color.Black;
        }

        /// <summary>
        /// Paints labels red where the shown account differs from its history counterpart and black
        /// where they match. When no history counterpart exists, nothing is changed and the black
        /// from resetFieldColor remains. Address cells, the reporting control and the contacts
        /// control are compared as well.
        /// </summary>
        private void setFieldColor(ODAccountDto accountDto, List<McsPermitAddrDto> addressDtos, List<McsPermitContactsDto> mcsPermitContactsDtoList, int srvcProviderUid)
        {
            // The comparison baseline is looked up by the shown record's AccountNbr and
            // AccountUID. Each StringUtil.isEqual below compares a field of the shown account with
            // the same field of this record.
            ODAccountDto accountHistDtoForInquiry = PermitServiceLayer.Service.odowServiceLocator.getAccountService().getAccountHistDetailForInquiry(accountDto.AccountNbr, accountDto.AccountUID);

            if (accountHistDtoForInquiry != null)
            {
                // Drops addresses with a null or empty first line so that this list lines up with
                // the grid rows built from the same source. Reassigning the parameter does not
                // change the caller's list.
                addressDtos = addressDtos.Where(a => a.AddrLine1 != null && a.AddrLine1 != string.Empty).ToList();
                // This second history record supplies the address-version and report UIDs needed
                // to fetch the history addresses and the reporting comparison.
                ODAccountHistDto histAccountDto = PermitServiceLayer.Service.odowServiceLocator.getAccountService().fetchHistAccountsByAccUid(accountHistDtoForInquiry.AccountNbr, accountHistDtoForInquiry.AccountUID);

                #region Account Information
                lblCExemptionType.ForeColor = StringUtil.isEqual(accountDto.ExemptionType, accountHistDtoForInquiry.ExemptionType) ? System.Drawing.Color.Black : System.Drawing.Color.Red;

                lblCCurCourierName.ForeColor = StringUtil.isEqual(accountDto.CourierN, accountHistDtoForInquiry.CourierN) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                lblCCurAccountNo.ForeColor = StringUtil.isEqual(accountDto.CourierAcctNbr, accountHistDtoForInquiry.CourierAcctNbr) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                lblCCurPhoneNo.ForeColor = StringUtil.isEqual(accountDto.CourierPh, accountHistDtoForInquiry.CourierPh) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                lblCCurExtention.ForeColor = StringUtil.isEqual(accountDto.CourierPhExt, accountHistDtoForInquiry.CourierPhExt) ? System.Drawing.Color.Black : System.Drawing.Color.Red;

                lblCServiceLocation.ForeColor = StringUtil.isEqual(accountDto.ServiceLocation, accountHistDtoForInquiry.ServiceLocation) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                // The thresholds are compared as doubles, so stored values such as 100.0 and
                // 100.00 count as equal.
                lblPreThresholdConfm.ForeColor = StringUtil.isEqual(Convert.ToDouble(accountDto.PrepaidThreshold), Convert.ToDouble(accountHistDtoForInquiry.PrepaidThreshold)) ? System.Drawing.Color.Black : System.Drawing.Color.Red;

                // Addresses are compared only when there are rows to colour and a history record
                // to fetch history addresses from.
                if (addressDtos.Count > 0 && histAccountDto != null)
                {

                    // History addresses are fetched for the address version that histAccountDto
                    // points to.
                    List<McsPermitAddrDto> addressDtosList = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitAddrService().getAddressDetail(accountHistDtoForInquiry.AccountNbr, histAccountDto.PermitClientAddrUID);
                    // Grid row i is assumed to show addressDtos[i]. Both come from the same
                    // service list in the same order with blank first lines dropped, and the grid
                    // must have at least as many rows as this list.
                    for (int i = 0; i < addressDtos.Count; i++)
                    {
                        // Addresses whose raw type code is "P" are skipped, so their rows keep the
                        // default colour.
                        if (addressDtos[i].AddrTypeInd != "P")
                        {
                            // Matching is by raw type code, and only the first history address of
                            // that type is used. For example, a current type code of "M" is
                            // compared with the first history address whose type code is "M".
                            McsPermitAddrDto matchAddressDto = addressDtosList.Where(a => a.AddrTypeInd == addressDtos[i].AddrTypeInd).FirstOrDefault();
                            if (matchAddressDto != null && matchAddressDto.AddrLine1 != null && matchAddressDto.AddrLine1 != string.Empty)
                            {
                                gvViewMailingAddress.Rows[i].Cells[1].ForeColor = StringUtil.isEqual(addressDtos[i].AddrLine1, matchAddressDto.AddrLine1) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                                gvViewMailingAddress.Rows[i].Cells[2].ForeColor = StringUtil.isEqual(addressDtos[i].AddrLine2, matchAddressDto.AddrLine2) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                                gvViewMailingAddress.Rows[i].Cells[3].ForeColor = StringUtil.isEqual(addressDtos[i].City, matchAddressDto.City) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                                gvViewMailingAddress.Rows[i].Cells[4].ForeColor = StringUtil.isEqual(addressDtos[i].Jur, matchAddressDto.Jur) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                                gvViewMailingAddress.Rows[i].Cells[5].ForeColor = StringUtil.isEqual(addressDtos[i].Zip, matchAddressDto.Zip) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                                gvViewMailingAddress.Rows[i].Cells[6].ForeColor = StringUtil.isEqual(addressDtos[i].Country, matchAddressDto.Country) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                                // The first cell, the type column, turns red when any one of the
                                // six compared cells is red, so a change anywhere in the address
                                // is flagged at the start of the row.
                                if (gvViewMailingAddress.Rows[i].Cells[1].ForeColor == System.Drawing.Color.Red
                                    || gvViewMailingAddress.Rows[i].Cells[2].ForeColor == System.Drawing.Color.Red
                                    || gvViewMailingAddress.Rows[i].Cells[3].ForeColor == System.Drawing.Color.Red
                                    || gvViewMailingAddress.Rows[i].Cells[4].ForeColor == System.Drawing.Color.Red
                                    || gvViewMailingAddress.Rows[i].Cells[5].ForeColor == System.Drawing.Color.Red
                                    || gvViewMailingAddress.Rows[i].Cells[6].ForeColor == System.Drawing.Color.Red)
                                {
                                    gvViewMailingAddress.Rows[i].Cells[0].ForeColor = System.Drawing.Color.Red;
                                }
                                else
                                {
                                    gvViewMailingAddress.Rows[i].Cells[0].ForeColor = System.Drawing.Color.Black;
                                }
                            }
                            else
                            {
                                // With no history address of the same type, or one with an empty
                                // first line, the whole row is painted red as a new address.
                                gvViewMailingAddress.Rows[i].ForeColor = System.Drawing.Color.Red;
                            }
                        }
                    }
                }

                // The reporting control does its own comparison using the account number, the
                // provider UID passed in and the history report UID.
                if (histAccountDto != null)
                {
                    ReportingService2.setFieldColor(accountDto.AccountNbr, srvcProviderUid, histAccountDto.PermitReportUID);
                }

                // History contacts are fetched only when the current account has contacts. They
                // are fetched for the history AccountUID and compared inside the contacts control.
                if (mcsPermitContactsDtoList.Count > 0)
                {
                    List<McsPermitContactsDto> histMcsPermitContactsDtoList = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitContactsService().getMcsPermitContactsDtoByAccountUid(accountDto.AccountNbr, accountHistDtoForInquiry.AccountUID);
                    UcContactsInfoConf.setFieldColor(mcsPermitContactsDtoList, histMcsPermitContactsDtoList);
                }

                lblCAccountStatus.ForeColor = StringUtil.isEqual(accountDto.AcStatusInd, accountHistDtoForInquiry.AcStatusInd) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                lblCLanguagePreference.ForeColor = StringUtil.isEqual(accountDto.CredLangPref, accountHistDtoForInquiry.CredLangPref) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                lblCEmailNotification.ForeColor = StringUtil.isEqual(accountDto.EmailInd, accountHistDtoForInquiry.EmailInd) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                lblCHQReviewRequired.ForeColor = StringUtil.isEqual(accountDto.ViolationF, accountHistDtoForInquiry.ViolationF) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                lblCCertifiedCheque.ForeColor = StringUtil.isEqual(accountDto.NsfF, accountHistDtoForInquiry.NsfF) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                // The last-bad-cheque date is compared as well, so a change of date alone turns
                // its label red.
                lblCCertifiedChequedate.ForeColor = StringUtil.isEqual(accountDto.BadCheckLastDt, accountHistDtoForInquiry.BadCheckLastDt) ? System.Drawing.Color.Black : System.Drawing.Color.Red;
                #endregion
            }
        }
    }
}
