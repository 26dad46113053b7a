/*
 * Drives a two-step page that uploads or validates certificate files for permits of the account
 * held in the session, with labels, columns and rules chosen by the session's IrpFunction (upload
 * or validate, plain or SN batch). The main panel searches permits and lists them in
 * grvPermitDetailsCF, where the user ticks rows, attaches a JPG, PNG or PDF file and picks a
 * status. btnProceed_Click validates the rows, saves attached files to a temp folder and fills the
 * confirmation grid GVConfirm. btnProceedConfm_Click then moves those files into the certificate
 * folder, updates the permit, supplement and document records row by row, can ask the document
 * system to scan, and redirects. Row binding writes each row's permit keys into the shared session
 * context, which the scan and document lookups read later, and ViewState carries the temp file
 * list between the two postbacks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenUtil.Util;
using GenUtil.Dto;
using PermitWebApp.UserControls.OO;
using System.IO;
using AjaxControlToolkit;
using GenServiceLayer.service;
using PermitServiceLayer.Service;
using OdFeeDllProject.Fee.Executor;
using OdFeeDllProject.Fee.Util;
using OdFeeDllProject.Util;
using PermitServiceLayer.Util;
using GenServiceLayer.Util;
using System.Transactions;
using GenOutBound.Service;
using PermitUICOutbound.Service;
using GenUtil.Dto.vo;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.odsInterface;
using GenUtil.Dto.Enterprise;

namespace PermitWebApp.Certificate
{
    public partial class ValidateCertificate : McsPage
    {
        #region Logger

        /// <summary>
        /// One logger is shared by all instances of the page and records entry to and exit from the
        /// main handlers.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ValidateCertificate));

        #endregion

        #region "Events"

        /// <summary>
        /// Status choices for the grid's status drop-down. The list is filled lazily by the
        /// CertificateStatus property and lives only as long as this page instance, so it is
        /// rebuilt on each request.
        /// </summary>
        private ListItemCollection certificateStatus = new ListItemCollection();


        /// <summary>
        /// Runs on every request, but the page setup happens only on the first GET. Postbacks rely
        /// on view state to keep labels, visibility and grid contents.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // FileUpload controls only post their file content when the form is sent as multipart,
            // so this must be set before any upload reaches the server.
            Page.Form.Attributes.Add("enctype", "multipart/form-data");
            logger.debug("Entering in ValidateCertificate.Page_Load()");

            ((ScriptManager)(Master.FindControl("ScriptManager1") as ToolkitScriptManager)).RegisterPostBackControl(grvPermitDetailsCF);
            ((ScriptManager)(Master.FindControl("ScriptManager1") as ToolkitScriptManager)).RegisterPostBackControl(btnProceed); 
            // Registers a script that checks a cookie and turns off the progress bar. This matters
            // when a response streams a file download instead of reloading the page.
            AppUtil.registerScriptOnPageForAdditionOfCookieCheckingForDisbalingProgressBar(this.Page); 
            if (!Page.IsPostBack)
            {
                setPageTitle(Resources.Text.ttlValidateCertificate);
                SessionContext context = UtilSettings.SessionContext;



                // Help Setup
                HelpUtil.setHelpLink(btnHelp, context, "ValidateCertificate");
                // The order of the function checks below matters only for visibility: annual
                // permit number fields are hidden for the SN functions, and the scan choice is
                // shown for the validate functions.
                trTT1.Visible = true;

                // Hiding unwanted controls according to IrpFunction 
                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "UPLOAD_SN_CER", "VALIDATE_SN_CER"))
                {
                    tdAnPmtNoLbl.Visible = false;
                    tdAnPmtNoCol.Visible = false;
                    tdAnPmtNoTxt.Visible = false;
                }

                // The client header values come from the account number in the session. They are
                // shown on the main panel and later copied to the confirmation panel by
                // fillConfirmPnl.
                EntClientDto entClientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(context.PermitAccountNo);
                this.FillMainPnl(entClientDto);
                if (context.PermitNo != null && context.PermitNo.Trim() != "")
                {
                    this.txtCertificateNo.Text = context.PermitNo;
                    // When the session already names a permit, the search runs straight away with
                    // a dummy sender, so the grid arrives filled without a click on Find.
                    btnFind_Click(new object(), new EventArgs());
                }

                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "VALIDATE_CERTIFICATES", "VALIDATE_SN_CER"))
                {
                    this.rdoDmsScan.Visible = true;
                }

                // These checks use an exact, case-sensitive comparison, unlike the
                // case-insensitive StringUtil checks elsewhere. A function value in a different
                // case keeps the default heading.
                if(context.IrpFunction == "UPLOAD_CERTIFICATES") {
                   this.lblSubModule.Text = Resources.Text.hdrUploadCertificate;
                   this.lblSubModuleConf.Text = Resources.Text.hdrUploadCertificate;
                } else if(context.IrpFunction == "UPLOAD_SN_CER") {
                   this.lblSubModule.Text = Resources.Text.hdrUploadSnBatchCertificate; 
                   this.lblSubModuleConf.Text = Resources.Text.hdrUploadSnBatchCertificate;
                } else if(context.IrpFunction == "VALIDATE_CERTIFICATES") {
                   this.lblSubModule.Text = Resources.Text.hdrValidateCertificate;
                   this.lblSubModuleConf.Text = Resources.Text.hdrValidateCertificate;
                } else if(context.IrpFunction == "VALIDATE_SN_CER") {
                   this.lblSubModule.Text = Resources.Text.hdrValidateSnBatchCertificate; 
                   this.lblSubModuleConf.Text = Resources.Text.hdrValidateSnBatchCertificate;
                }


                // Arriving with fromQueue=Y locks the search inputs and the Find button.
                // btnProceedConfm_Click later reads exactly this locked state to decide whether to
                // send the user back to the permit queue.
                if (Request.QueryString["fromQueue"] != null && Request.QueryString["fromQueue"].ToString().Equals("Y"))
                {
                    this.txtAnnualPermitNo.ReadOnly = true;
                    this.txtCertificateNo.ReadOnly = true;
                    btnFind.Enabled = false;
                }

                if (!context.IsInternal)
                {
                    doForExternal(context);
               }
            }
            logger.debug("Ending in ValidateCertificate.Page_Load()");
        }

        /// <summary>
        /// Validates the search inputs, runs the certificate search and binds the first grid. It is
        /// also called from Page_Load and after a grid page change, so it must not depend on its
        /// sender or event arguments.
        /// </summary>
        protected void btnFind_Click(object sender, EventArgs e)
        {
            logger.debug("Entering in btnFind_Click.Page_Load()");
            AppErrors appErrors = new AppErrors();
            SessionContext context = UtilSettings.SessionContext;

            // MANDATORIES VALIDATIONS
            // Mandatory at least any of the one out of 2 fields
            if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "UPLOAD_CERTIFICATES", "VALIDATE_CERTIFICATES"))
            {
                if (txtAnnualPermitNo.Text.Trim() == "" && txtCertificateNo.Text.Trim() == "")
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4054", new string[] { lblAnnualPermitNo.Text, lblPermitNo.Text }));

                }
            }
            // Mandatory at least Certificate No
            else
            {
                if (txtCertificateNo.Text.Trim() == "")
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { lblPermitNo.Text }));
                }
            }
            // SetValidateMessage returns true only when appErrors holds no errors and no messages,
            // so the search runs only after the required fields pass.
            if (SetValidateMessage(appErrors))
            {
                DataSet dataSet = new DataSet();
                // The grid is cleared first, so a failed or empty search never leaves the previous
                // results on screen.
                grvPermitDetailsCF.DataSource = null;
                grvPermitDetailsCF.DataBind();
                int upload_or_Validate = -1;
                int blkSize = GenUtil.Util.OO.ODOWSettings.BlockSize;
                string blockOrBatch;
                // The search call takes "U" for the two upload functions and "V" for the two
                // validate functions.
                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "UPLOAD_CERTIFICATES", "UPLOAD_SN_CER"))
                {
                    blockOrBatch = "U";
                }
                else
                {
                    blockOrBatch = "V";
                }

                string scbOrSns;
                // The SN functions search SingleTripBatchCertificates and the others
                // TowTruckCertificates, both taken from ODOWSettings.
                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "UPLOAD_SN_CER", "VALIDATE_SN_CER"))
                {
                    scbOrSns = GenUtil.Util.OO.ODOWSettings.SingleTripBatchCertificates;
                }
                else
                {
                    scbOrSns = GenUtil.Util.OO.ODOWSettings.TowTruckCertificates;
                }

                // Results are sorted by application number, descending, and the call asks for page
                // 1. The account number and permit status come from the session, and the date
                // range is left at DateTime.MinValue.
                String sortOrder = "APPLICATION_NBR";
                dataSet = odowServiceLocator.getPermitService().getTowTruckCertificateSearchRecords(context.PermitAccountNo, "", txtCertificateNo.Text.Trim(), 0
                                , DateTime.MinValue, DateTime.MinValue,
                                                            txtAnnualPermitNo.Text.Trim(), context.PermitStatus, blockOrBatch, scbOrSns, ref upload_or_Validate, 1
                                , sortOrder, SortDirection.Descending);
                if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[0] != null
                        && dataSet.Tables[0].Rows.Count > 0)
                {
                    // When a certificate number was typed and the first returned row has a blank
                    // PERMIT_STATUS, the page shows GEN4313 and does not bind the grid. Only the
                    // first row is checked.
                    if (txtCertificateNo.Text.Trim() != String.Empty && dataSet.Tables[0].Rows[0]["PERMIT_STATUS"].ToString().Trim() == String.Empty)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4313"));
                        SetValidateMessage(appErrors);
                    }
                    else
                    {
                        grvPermitDetailsCF.DataSource = dataSet;
                        grvPermitDetailsCF.DataBind();
                    }
                }
                else
                {
                    // A null data set, no tables or zero rows all lead to the same GEN4032
                    // message.
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4032"));
                    SetValidateMessage(appErrors);
                }
            }
            logger.debug("Ending in btnFind_Click.Page_Load()");
        }

        /// <summary>
        /// First step of the submission. It runs the per-row validation, checks file extensions and
        /// requires at least one ticked row, and only when no errors remain does it switch from
        /// MainPnl to ConfirmPnl.
        /// </summary>
        protected void btnProceed_Click(object sender, EventArgs e)
        {

            AppErrors appErrors = new AppErrors();
            SessionContext context = UtilSettings.SessionContext;
            // validateCertificates adds its errors to appErrors and returns the same object, so
            // when this check fails the extension checks below are skipped.
            if (SetValidateMessage(validateCertificates(appErrors)))
            {
                int selectedCnt = 0;
                foreach (GridViewRow row in this.grvPermitDetailsCF.Rows)
                {
                    CheckBox chkSelect = (CheckBox)row.FindControl("chkSelect");
                    FileUpload fuDocUpload = (FileUpload)row.FindControl("fuDocUpload");
                    HiddenField hfCerPath = (HiddenField)row.FindControl("hfCerPath");
                    if (chkSelect.Checked)
                    {
                        if (fuDocUpload.HasFile)
                        {
                            try
                            {
                                // The extension is the text after the last dot, compared in upper
                                // case. For example "scan.final.pdf" gives "PDF" and is accepted,
                                // while "scan" with no dot compares the whole name and is rejected
                                // with GEN4136.
                                String[] stringArr = System.IO.Path.GetFileName(fuDocUpload.FileName).Split('.');
                                if (!(stringArr[stringArr.Length - 1].ToUpper().Equals("JPG") || stringArr[stringArr.Length - 1].ToUpper().Equals("JPEG")
                                    || stringArr[stringArr.Length - 1].ToUpper().Equals("PNG") || stringArr[stringArr.Length - 1].ToUpper().Equals("PDF")))
                                {
                                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4136"));
                                }
                            }
                            catch (Exception ex)
                            {
                                ex.ToString();
                            }
                        }
                        // A ticked row counts toward the selection whether or not it carries a
                        // file. The file requirement itself is enforced in validateCertificates.
                        selectedCnt++;
                    }
                }
                if (selectedCnt == 0)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4135"));
                }
                if (SetValidateMessage(appErrors))
                {
                    fillConfirmPnl(context);
                    MainPnl.Visible = false;
                    ConfirmPnl.Visible = true;
                }
            }
        }


        /// <summary>
        /// Copies the account header values onto the confirmation labels, syncs the scan choice and
        /// binds GVConfirm. It calls getMainPnlRecordsforConfirmPnl, which saves uploaded files, so
        /// it must run only once validation has passed.
        /// </summary>
        public void fillConfirmPnl(SessionContext context)
        {
            lblAccNoConfm.Text = txtOOAccountNo.Text;
            lblCvorConfm.Text = txtCvor.Text;
            lblClientStsConfm.Text = txtClientStatus.Text;
            lblNscNoConfm.Text = txtNscNumber.Text;

            // The exemption checkbox is shown on the confirmation panel as the YES or NO constant.
            lblExemptionCdConfm.Text = (chkExemptionCodeF.Checked == true) ? GenUtil.Util.Constants.YES : GenUtil.Util.Constants.NO;
            lblTinConfm.Text = TinTxt.Text;  
               if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "VALIDATE_CERTIFICATES"
                                    , "VALIDATE_SN_CER"))  
                    {
                        this.lblrdoDmsScan.Visible = true;
                    }

                // The scan choice must be copied before the user confirms, because
                // btnProceedConfm_Click reads only the confirmation-panel controls and
                // HiddenDmsScan.
                changeScanOptions();
                GVConfirm.DataSource = getMainPnlRecordsforConfirmPnl().Tables["Certificate"];
                GVConfirm.DataBind();
        }


        /// <summary>
        /// Builds a DataSet with one Certificate row per ticked grid row, taking the keys from
        /// hidden fields. As a side effect, each newly attached file is saved to the temp folder
        /// under a timestamped name, and those paths are stored in ViewState.
        /// </summary>
        private DataSet getMainPnlRecordsforConfirmPnl()
        {
            DataSet dataSet = new DataSet();
            // The column layout of the Certificate table comes from this XSD, so every column
            // assigned below must exist in it.
            dataSet.ReadXmlSchema(AppUtil.getServerMapPathForAsync("~/Permit Report/CrystalReport.xsd"));
            DataTable dataTable = dataSet.Tables["Certificate"];
            List<String> filePathList = new List<String>();
            foreach (GridViewRow row in grvPermitDetailsCF.Rows)
            {
                // A new row is created for every grid row, but only ticked rows are added to the
                // table.
                DataRow dataRow = dataTable.NewRow();
                if (((CheckBox)row.FindControl("chkSelect")).Checked)
                {
                    dataRow["ACCOUNT_NBR"] = ((HiddenField)row.FindControl("hFAccNo")).Value;
                    dataRow["PERMIT_CD"] = ((HiddenField)row.FindControl("hFPermitCd")).Value;
                    dataRow["PERMIT_CCYY"] = ((HiddenField)row.FindControl("hFPermitYear")).Value;
                    dataRow["SEQ_NBR"] = ((HiddenField)row.FindControl("hFSeqNbr")).Value;
                    dataRow["SUP_NBR"] = ((HiddenField)row.FindControl("HFSupNbr")).Value;
                    dataRow["BUS_NAME"] = "";
                    dataRow["PERMIT_NBR"] = ((Label)row.FindControl("lblPermiNo")).Text;
                    dataRow["PERMIT_MM"] = ((HiddenField)row.FindControl("hfPermitMm")).Value;
                    dataRow["REFS_AN_PERMIT_NBR"] = ((Label)row.FindControl("lblAnPermitNo")).Text;
                    
                    FileUpload fuDocUpload = (FileUpload)row.FindControl("fuDocUpload");
                    // The upload control is disabled in RowDataBound for the validate functions
                    // when a certificate already exists. In that case the existing path is reused
                    // instead of a new file.
                    if (fuDocUpload.Enabled)
                    {
                        if (fuDocUpload.HasFile)
                        {
                            String fileName = System.IO.Path.GetFileName(fuDocUpload.FileName);
                            // The file is first saved under its client file name in the temp
                            // folder, and the folder is created on first use.
                            String NFilePath = GenUtil.Util.OO.ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfTempPath + fileName;
                            if (!Directory.Exists(GenUtil.Util.OO.ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfTempPath))
                            {
                                Directory.CreateDirectory(GenUtil.Util.OO.ODOWConstants.ReportFolderPath
                                                                .Permit.ApplicationFromPdfTempPath);
                            }
                            fuDocUpload.SaveAs(NFilePath);

                            FileInfo fileInfo = new FileInfo(NFilePath);

                            // The saved file is renamed with a timestamp suffix. For example
                            // "cert.pdf" becomes "cert_dd_MM_yyyy_HH_mm_ss.pdf" with the current
                            // date and time filled in, so files with the same client name can sit
                            // side by side.
                            string fileWoExstn = NFilePath.Replace(fileInfo.Extension, "").Trim() + "_" + DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss")
                                                                + fileInfo.Extension; ;
                            fileInfo.MoveTo(fileWoExstn);
                            // The grid keeps only a bare file name, built the same name_timestamp
                            // way from the client file name. The full moved path goes into
                            // filePathList.
                            dataRow["TOW_TRUCK_CERTIFICATE_PATH"] = fileName.Replace(fileInfo.Extension, "").Trim() + "_" + DateTime.Now.ToString("dd_MM_yyyy_HH_mm_ss")
                                                                + fileInfo.Extension;
                            
                            filePathList.Add(fileWoExstn);
                        }
                    }
                    else
                    {
                        // Only the last backslash-separated segment of the stored path is kept.
                        // For example "a\b\cert.pdf" becomes "cert.pdf".
                        String[] certificatePathArr = ((HiddenField)row.FindControl("hfCerPath")).Value.Split('\\');
                        if (certificatePathArr.Length > 0)
                        {
                            dataRow["TOW_TRUCK_CERTIFICATE_PATH"] = certificatePathArr[certificatePathArr.Length - 1];
                        }

                    }
                    // The status is stored as "code - text", for example "A - Text". RowDataBound
                    // splits it back into the code for the hidden field and the text for the
                    // label.
                    dataRow["PERMIT_STATUS"] = ((DropDownList)row.FindControl("ddlCertificateStatus")).SelectedValue + " - " +
                                                   ((DropDownList)row.FindControl("ddlCertificateStatus")).SelectedItem.Text;
                    dataRow["CHK_SELECT"] = GenUtil.Util.Constants.YES;
                    dataTable.Rows.Add(dataRow);
                }
            }
            // The temp paths survive the postback through ViewState. btnProceedConfm_Click takes
            // them in order, one for each GVConfirm row with a certificate path.
            ViewState["filePathList"] = filePathList;
            return dataSet;

        }
        /// <summary>
        /// Adds per-row errors for ticked rows. It reports work queue entries that are not in
        /// status "A", missing files where a file is required, and file names longer than 80
        /// characters. It returns the same appErrors instance it was given.
        /// </summary>
        private AppErrors validateCertificates(AppErrors appErrors)
        {
            SessionContext context = UtilSettings.SessionContext;
            var validateExists = new List<string>();
            Dictionary<string, string> permiNoDocRefNbr = new Dictionary<string, string>();
            // This map from permit number to document reference, held in the session, counts as an
            // attached document for a row even when no file is uploaded.
            permiNoDocRefNbr = context.getDocumentNameArray();

            foreach (GridViewRow row in grvPermitDetailsCF.Rows)
            {
                CheckBox chkSelect = (CheckBox)row.FindControl("chkSelect");
                FileUpload fuDocUpload = (FileUpload)row.FindControl("fuDocUpload");
                HiddenField hdfQueueID = (HiddenField)row.FindControl("hdfQueueID");
                Label lblPermiNo = (Label)row.FindControl("lblPermiNo");
                LinkButton linkDocNbr = (LinkButton)row.FindControl("lbtnDocumentNo");
                // The queue lookup runs only for the validate functions, on ticked rows whose
                // queue id is not "0", and only when the certificate number box is editable, which
                // means the page was not opened from the queue.
                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "VALIDATE_CERTIFICATES", "VALIDATE_SN_CER")
                                                && chkSelect.Checked && hdfQueueID.Value != null && !hdfQueueID.Value.Trim().Equals("0")
                                                && !txtCertificateNo.ReadOnly)
                {
                    ODWorkQueueDto odWorkQueueDto = odowServiceLocator.getODWorkQueueService().getWorkQueueDto(Convert.ToInt32(hdfQueueID.Value.Trim()));

                    if (odWorkQueueDto != null && odWorkQueueDto.Status != "A")
                    {
                        validateExists.Add(odWorkQueueDto.PermitNo);
                    }
                }
                if (fuDocUpload.Enabled)
                {
                    // A ticked row with an enabled upload needs a new file, an entry in the
                    // session document map, or a document number on its link. The error names the
                    // 1-based row on the current grid page, so the third row reports "3".
                    if (chkSelect.Checked && !fuDocUpload.HasFile && !permiNoDocRefNbr.ContainsKey(lblPermiNo.Text) && StringUtil.isEmpty(linkDocNbr.Text)) 
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4123", new string[] { (row.RowIndex + 1).ToString() }));
                    }
                    if (fuDocUpload.HasFile)
                    {
                        // Only the file name is measured, not the path. A 81-character name fails
                        // with GEN4289.
                        if (System.IO.Path.GetFileName(fuDocUpload.FileName).Length > 80)
                        {
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4289"));
                        }
                    }
                }
            }
            if (validateExists.Count > 0)
            {
                String permitNos = string.Empty; 

                // The collected permit numbers are joined with ", " and no trailing separator. For
                // example P1 and P2 become "P1, P2", which fills the GEN4293 message.
                for (int i = 0; i < validateExists.Count; i++)
                {
                    if (i == (validateExists.Count - 1))
                    {
                        permitNos += validateExists[i];
                    }
                    else
                    {
                        permitNos += validateExists[i] + ", ";
                    }
                }
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4293", new string[] { permitNos }));
            }

            return appErrors;
        }
        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            // Redirecting to the same URL starts a fresh GET, so the first-load setup in Page_Load
            // runs again and all posted state is dropped.
            Response.Redirect(Request.RawUrl);
        }

        protected void QuitBtn_Click(object sender, EventArgs e)
        {
            // The current action is cleared before leaving, so the menu opens with no action in
            // progress.
            GenUtil.Util.OO.ODOWSettings.SessionContext.CurrentAction = "";
            PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted("MainMenu"), false, false, true);
        }

        protected void btnHelp_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fills the main panel's account header from the client record. It assumes entClientDto is
        /// not null.
        /// </summary>
        private void FillMainPnl(EntClientDto entClientDto)
        {
            SessionContext context = UtilSettings.SessionContext;

            this.txtOOAccountNo.Text = entClientDto.can.ToString();
            // The CVOR box is filled only when RinCoveInd is "C", padded to nine digits. For
            // example ParentRin 1234 shows as "000001234".
            this.txtCvor.Text = entClientDto.RinCoveInd == "C" ? entClientDto.ParentRin.ToString("000000000") : "";
            this.txtClientStatus.Text = GenServiceFactory.getCodeTableService().getCodeTableDescNew("ENTCLSTS"
                                                                                  , entClientDto.clientStatus);
            this.txtNscNumber.Text = entClientDto.NscNo;
            this.chkExemptionCodeF.Checked = (entClientDto.NscExempCode.Equals(GenUtil.Util.Constants.YES)) ? true : false;
            this.TinTxt.Text = entClientDto.tin.ToString();
        }

        /// <summary>
        /// Returns true when appErrors carries neither errors nor messages. Otherwise it marks the
        /// ValidateAll validator invalid and shows the combined text on it.
        /// </summary>
        private bool SetValidateMessage(AppErrors appErrors)
        {
            bool isValid = true;
            if (AppUtil.extractErrors(appErrors) != null || AppUtil.extractMessages(appErrors) != null)
            {
                isValid = false;
                ValidateAll.IsValid = false;
                ValidateAll.ErrorMessage = AppUtil.extractString(appErrors);
            }
            return isValid;
        }

        protected void ValidateAll_ServerValidate(object source, ServerValidateEventArgs args)
        {
        }



        /// <summary>
        /// Shared by both grids, which are told apart by the sender's ID. For each data row it
        /// copies the row's permit keys into the session context, sets the download link, hides
        /// columns by function and looks up the latest linked document.
        /// </summary>
        protected void grvPermitDetailsCF_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            SessionContext context = UtilSettings.SessionContext;
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                HiddenField hfCerPath = (HiddenField)e.Row.FindControl("hfCerPath");
                LinkButton lbtnDownload = (LinkButton)e.Row.FindControl("lbtnDownload");
                FileUpload fuDocUpload = (FileUpload)e.Row.FindControl("fuDocUpload");
                Label lblDocUploade = (Label)e.Row.FindControl("lblDocUpload");
                LinkButton lblDocumentNo = (LinkButton)e.Row.FindControl("lbtnDocumentNo");
                ImageButton ibtnViewDocument = (ImageButton)e.Row.FindControl("ibtnViewDocument");
                
                HiddenField hFAccNo = (HiddenField)e.Row.FindControl("hFAccNo");
                // These writes overwrite the session keys on every bound row, so after binding
                // they hold the last row's values. The document lookup below and loadScanDocuments
                // both read these keys.
                context.PermitAccountNo = Convert.ToInt32(hFAccNo.Value.Trim());
                HiddenField hFPermitCd = (HiddenField)e.Row.FindControl("hFPermitCd");
                context.PermitCd = hFPermitCd.Value.Trim();
                HiddenField hFPermitYear = (HiddenField)e.Row.FindControl("hFPermitYear");
                context.PermitCcYy = (short)Convert.ToInt32(hFPermitYear.Value.Trim());
                HiddenField hFSeqNbr = (HiddenField)e.Row.FindControl("hFSeqNbr");
                context.PermitSupSeqNo = Convert.ToInt32(hFSeqNbr.Value.Trim());
                HiddenField HFSupNbr = (HiddenField)e.Row.FindControl("HFSupNbr");
                context.SupplementNbr = (short)Convert.ToInt32(HFSupNbr.Value.Trim());
                Label lblPermiNo = (Label)e.Row.FindControl("lblPermiNo");
                HiddenField hfPermitMm = (HiddenField)e.Row.FindControl("hfPermitMm");
                context.PermitMm = Convert.ToInt16(hfPermitMm.Value.Trim());

                // A stored certificate path shows the download link. In the first grid under the
                // validate functions it also disables the upload, which makes later steps reuse
                // the existing path.
                if (hfCerPath.Value.Trim() != "")
                {
                    lbtnDownload.Text = Resources.Text.lblDownload;

                    if (((GridView)sender).ID != "GVConfirm")
                    {
                        if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "VALIDATE_CERTIFICATES", "VALIDATE_SN_CER"))
                        {
                            fuDocUpload.Enabled = false;
                        }
                    }
                }
                else
                {
                    lbtnDownload.Text = "";
                }
                // Hiding is done by column index (1, 4, 5, 6). The header branch below repeats the
                // same rules so that header and data cells stay aligned if columns change.
                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "VALIDATE_SN_CER", "UPLOAD_SN_CER"))
                {
                    e.Row.Cells[1].Visible = false;
                }
                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "UPLOAD_CERTIFICATES", "UPLOAD_SN_CER"))
                {
                    e.Row.Cells[4].Visible = false;
                    e.Row.Cells[6].Visible = false;
                }
                else
                {
                    // Outside the upload functions, internal users get columns 4 and 6. For
                    // external users they keep whatever visibility the markup gives them.
                    if (context.IsInternal)
                    {
                        e.Row.Cells[4].Visible = true;
                        e.Row.Cells[6].Visible = true;
                    }

                }

                if (((GridView)sender).ID == "GVConfirm")
                {
                    Label lblCertificateStatus = (Label)e.Row.FindControl("lblCertificateStatus");
                    HiddenField hdfCertificateStatusCd = (HiddenField)e.Row.FindControl("hdfCertificateStatusCd");
                    // Splits the "code - text" value built in getMainPnlRecordsforConfirmPnl. The
                    // code goes to the hidden field that btnProceedConfm_Click reads, and the
                    // label keeps the text.
                    hdfCertificateStatusCd.Value = lblCertificateStatus.Text.Split('-')[0].Trim();
                    lblCertificateStatus.Text = lblCertificateStatus.Text.Split('-')[1].Trim();
                    e.Row.Cells[5].Visible = false;
                    Dictionary<string, string> permiNoDocRefNbr = new Dictionary<string, string>();
                    permiNoDocRefNbr = context.getDocumentNameArray();
                    // A document reference held in the session for this permit number shows the
                    // document link and the view button on the confirmation row.
                    if (permiNoDocRefNbr.ContainsKey(lblPermiNo.Text))
                    {
                        lblDocumentNo.Text = permiNoDocRefNbr[lblPermiNo.Text];
                        lblDocumentNo.CommandArgument = permiNoDocRefNbr[lblPermiNo.Text];
                        lblDocumentNo.Visible = true;
                        ibtnViewDocument.CommandArgument = permiNoDocRefNbr[lblPermiNo.Text];
                        ibtnViewDocument.Visible = true;
                    }
                }
                List<McsDocumentRelCparsDto> mcsDocumentRelCparsDtoList = new List<McsDocumentRelCparsDto>();
                String moduleName = "VALIDATE_CER";
                // Relation records are found through the session keys set just above for this row,
                // under the same "VALIDATE_CER" module name that getMcsDocRelCparsDtoList writes.
                mcsDocumentRelCparsDtoList = odowServiceLocator.getMcsDocumentService().getMcsDocumentRelCparsDtoList(context, moduleName);
                if (mcsDocumentRelCparsDtoList.Count > 0)
                {
                    McsDocumentDto mcsDocumentDto = new McsDocumentDto();
                    // When several documents are linked, the one with the highest DocNbr is shown.
                    // Its reference appears only when it is non-zero, and it replaces any value
                    // set from the session map above.
                    int documentNbr = mcsDocumentRelCparsDtoList.Max(a => a.DocNbr);
                    mcsDocumentDto = odowServiceLocator.getMcsDocumentService().getMcsDocumentDto(documentNbr);
                    if (mcsDocumentDto != null && mcsDocumentDto.DocRefNbr != 0)
                    {
                        lblDocumentNo.Text = mcsDocumentDto.DocRefNbr.ToString();
                        lblDocumentNo.CommandArgument = mcsDocumentDto.DocRefNbr.ToString();
                        lblDocumentNo.Visible = true;
                        ibtnViewDocument.Visible = true;
                    }
                }
            }
            else if (e.Row.RowType == DataControlRowType.Header)
            {
                // Applies the same column rules to the header row as to the data rows.
                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "VALIDATE_SN_CER", "UPLOAD_SN_CER"))
                {
                    e.Row.Cells[1].Visible = false;
                }
                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "UPLOAD_CERTIFICATES", "UPLOAD_SN_CER"))
                {
                    e.Row.Cells[4].Visible = false;
                    e.Row.Cells[6].Visible = false;
                }
                else
                {
                    if (context.IsInternal)
                    {
                        e.Row.Cells[4].Visible = true;
                        e.Row.Cells[6].Visible = true;
                    }

                }
                if (((GridView)sender).ID == "GVConfirm")
                {
                    e.Row.Cells[5].Visible = false;
                }
            }
        }

        protected void grvPermitDetailsCF_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds the status list once per page instance from code table "OOPMTSTS", keeping only
        /// entries whose TableCode is "D". The text is English (TableE, trimmed) when the user
        /// language is "E", and TableF otherwise.
        /// </summary>
        public ListItemCollection CertificateStatus
        {
            get
            {
                if (certificateStatus.Count == 0)
                {
                    List<CodeTableDto> codeTableDtoList = GenServiceFactory.getCodeTableService().getAllCodeTable("OOPMTSTS")
                                                                      .Where(a => a.TableCode == "D").ToList<CodeTableDto>();
                    SessionContext context = UtilSettings.SessionContext;
                    foreach (CodeTableDto codeTableDto in codeTableDtoList)
                    {
                        certificateStatus.Add(new ListItem(context.UserLanguagePref.Equals("E")
                                                         ? codeTableDto.TableE.Trim() : codeTableDto.TableF, codeTableDto.TableCode.Trim()));
                    }
                }
                return certificateStatus;

            }
        }



        /// <summary>
        /// Builds the document-system scan URL for the ticked permits and opens it in a pop-up
        /// window. The permit and supplement are found through the session keys that RowDataBound
        /// last wrote.
        /// </summary>
        private void loadScanDocuments()
        {
            SessionContext context = UtilSettings.SessionContext;
            List<McsPermitDefDocDtoVo> mcsPermitDefDocDtoList = GetRowsFromDocumentGrid();

            List<string> docDescList = new List<string>();

            foreach (McsPermitDefDocDtoVo mcsPermitDefDocDtoVo in mcsPermitDefDocDtoList)
            {
                docDescList.Add(mcsPermitDefDocDtoVo.DocDesc);
            }

            string docType = "CRTF";

            List<string> docPath = new List<string>();

            // One "0" placeholder is added per ticked permit, so three ticked rows give "0,0,0"
            // for documentNbrSelectionArray.
            for (int i = 0; i < docDescList.Count; i++)
            {
                docPath.Add("0");
            }

            string strDocUploadDesc = StringUtil.join(docPath.ToArray(), ",");

            int can = context.getCan();

            EntClientDto entClientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(can);
            String boneName = entClientDto.bussClient.BussName;
            // The business name is cut to 30 characters. A 42-character name keeps its first 30.
            boneName = boneName.Length > 30 ? boneName.Substring(0, 30) : boneName;
            Base64Encoder encoder = new Base64Encoder();

            // A TIN of zero gives an empty string. Any other TIN is padded to nine digits, so
            // 12345 becomes "000012345".
            String suppTin = entClientDto.tin == 0 ? "" : entClientDto.tin.ToString("000000000");
            ODPermitDto odPermitDto1 = null;
            String returnExpYear = "";
            String appNo = "";
            odPermitDto1 = odowServiceLocator.getPermitService().getPermitDto(context.getCan(), context.PermitCd
                                                   , context.PermitCcYy, context.PermitSupSeqNo, context.PermitMm);
            if (odPermitDto1 != null)
            {

                // The expiry year comes from PermitExpDt2 when it is set, otherwise from
                // PermitExpDT, otherwise it is left empty.
                returnExpYear = odPermitDto1.PermitExpDt2 != DateTime.MinValue ? odPermitDto1.PermitExpDt2.Year.ToString()
                                            : odPermitDto1.PermitExpDT != DateTime.MinValue ? odPermitDto1.PermitExpDT.Year.ToString()
                                             : "";
                ODSupplementDto odSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(odPermitDto1.AccountNbr
                                                                        , odPermitDto1.PermitCD, odPermitDto1.PermitCCYY, odPermitDto1.SeqNbr
                                                                       , context.SupplementNbr, odPermitDto1.PermitMm);
                if (odSupplementDto != null)
                {
                    appNo = odSupplementDto.ApplicationNbr.ToString();
                }
            }

                // The start and end times span RequestTimeOut seconds on each side of now; with
                // 300 the window runs from five minutes before to five minutes after. nameArray
                // and valueArray are matched by position: ten names and ten values, so the mvType
                // slot carries the permit number and fleet carries the application number.
                string redirectionUrl = UtilSettings.DMSUrl + "?fromWeb=Y&uId=" + Server.UrlEncode(ServiceUtil.getWelvidexEncrypted(context.UserId))
                                               + "&startTime=" + Server.UrlEncode(ServiceUtil.getWelvidexEncrypted(
                                               AppUtil.getCanadianTime().AddSeconds(UtilSettings.RequestTimeOut * -1).ToString("ddMMyyyyHHmmss")))
                                               + "&endTime=" + Server.UrlEncode(ServiceUtil.getWelvidexEncrypted(
                                               AppUtil.getCanadianTime().AddSeconds(UtilSettings.RequestTimeOut).ToString("ddMMyyyyHHmmss")))
                                               + "&tokenId=" + Server.UrlEncode(ServiceUtil.getTokenId())
                                               + "&nameArray="
                                               + encoder.getEncoded("packageType,can,suppAmendNo,name,mvType,tin,supfuel,returnExpYear,usdot,fleet")
                                               + "&valueArray="
                                               + encoder.getEncoded("O/O" + "," + can.ToString() + "," + context.getSupplementNbr().ToString() + "," + boneName + "," + UtilSettings.SessionContext.PermitNo + ","
                                                                              + suppTin + "," + context.PermitCd + "," + returnExpYear + "," + entClientDto.NscNo
                                                                              + "," + appNo)
                                               + "&documentInField=" + encoder.getEncoded("O/O")
                                               + "&opr=" + encoder.getEncoded("scan")
                                               + "&returnUrl=" + encoder.getEncoded(UtilSettings.AppUrl + "WebServices/DMSReceiver.aspx" + "?a=Y")
                                               + "&documentTypeSelectionArray=" + encoder.getEncoded(docType)
                                               + "&documentNbrSelectionArray=" + encoder.getEncoded(strDocUploadDesc)
                                               + "&userLocationId=" + encoder.getEncoded(UtilSettings.SessionContext.LocId.ToString())
                                               + "&locale=" + encoder.getEncoded(context.UserLanguagePref);
                // The URL is opened in a new browser window through a script registered on this
                // response under the key "NewScript1".
                ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "NewScript1", "window.open('" + redirectionUrl + "','','height=630,width=865,status=yes,left=100,top=20,toolbar=no,menubar=no,scrollbars=yes,location=center,resizable=yes');", true);
        }


        /// <summary>
        /// Returns one descriptor per ticked data row, with DocDesc set to the permit number. The
        /// grid's selected row is skipped, and when no row is selected (SelectedIndex -1) every
        /// ticked row is included.
        /// </summary>
        public List<McsPermitDefDocDtoVo> GetRowsFromDocumentGrid()
        {
            List<McsPermitDefDocDtoVo> McsPermitDefDocDtoList = new List<McsPermitDefDocDtoVo>();
            foreach (GridViewRow row in grvPermitDetailsCF.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow && row.RowIndex != grvPermitDetailsCF.SelectedIndex)
                {
                    McsPermitDefDocDtoVo mcsPermitDefDocDtoVo = new McsPermitDefDocDtoVo();
                    if (((CheckBox)row.FindControl("chkSelect")).Checked)
                    {
                        Label lblPermiNo = (Label)row.FindControl("lblPermiNo");
                        mcsPermitDefDocDtoVo.DocDesc = lblPermiNo.Text;
                        McsPermitDefDocDtoList.Add(mcsPermitDefDocDtoVo);
                    }
                }
            }
            return McsPermitDefDocDtoList;
        }

        /// <summary>
        /// Builds a descriptor from one row's permit number, in the same shape as the items
        /// GetRowsFromDocumentGrid returns.
        /// </summary>
        private McsPermitDefDocDtoVo getMcsPermitDefDocDto(GridViewRow row)
        {
            McsPermitDefDocDtoVo mcsPermitDefDocDtoVo = new McsPermitDefDocDtoVo();
            Label lblPermiNo = (Label)row.FindControl("lblPermiNo");
            mcsPermitDefDocDtoVo.DocDesc = lblPermiNo.Text;
            return mcsPermitDefDocDtoVo;
        }

        /// <summary>
        /// Handles the grid's row commands. "Download" streams the stored certificate file named in
        /// the command argument, and "Scan" opens the scan window.
        /// </summary>
        protected void grvPermitDetailsCF_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            AppErrors appErrors = new AppErrors();
            SessionContext context = UtilSettings.SessionContext;
            if (e.CommandName == "Download")
            {
                
                    // The command argument is treated as a file name inside the certificate
                    // folder. A missing file gives GEN4029 instead of a download.
                    if (File.Exists(GenUtil.Util.OO.ODOWConstants.ReportFolderPath.Permit.ApplicationCertificatePath + Convert.ToString(e.CommandArgument)))
                    {
                        AppUtil.fileOpenSaveCancelDisplay(Response, GenUtil.Util.OO.ODOWConstants.ReportFolderPath.Permit.ApplicationCertificatePath + Convert.ToString(e.CommandArgument));
                    }
                    else
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4029", new string[] { Resources.Text.lblUploadedCer }));
                        SetValidateMessage(appErrors);
                    }
            }
            else if (e.CommandName == "Scan")
            {
                loadScanDocuments();
            }

        }


        /// <summary>
        /// Builds document records for the ticked rows whose permit number equals permitNo.
        /// DocRefNbr comes from the session map when the trimmed number is a key and is 0
        /// otherwise; DocStatInd is "C" in both cases.
        /// </summary>
        private List<McsDocumentDto> getMcsDocumentDto(String permitNo)
        {
            SessionContext context = GenUtil.Util.OO.ODOWSettings.SessionContext;
            List<McsDocumentDto> mcsDocumentDtoList = new List<McsDocumentDto>();
            Dictionary<string, string> permiNoDocRefNbr = new Dictionary<string, string>();
            permiNoDocRefNbr = context.getDocumentNameArray();


            foreach (GridViewRow row in grvPermitDetailsCF.Rows)
            {
                CheckBox chkSelect = (CheckBox)row.FindControl("chkSelect");
                Label lblPermiNo = (Label)row.FindControl("lblPermiNo");


                if (chkSelect.Checked && lblPermiNo.Text.Equals(permitNo))
                {

                    McsDocumentDto mcsDocumentDto = new McsDocumentDto();
                    mcsDocumentDto.ApplicationType = AppType.OO;
                    mcsDocumentDto.AccountNbr = context.getPermitAccountNo();

                    if (permiNoDocRefNbr.ContainsKey(lblPermiNo.Text.Trim()))
                    {
                        mcsDocumentDto.DocRefNbr = Convert.ToInt32(permiNoDocRefNbr[lblPermiNo.Text.Trim()]);
                        mcsDocumentDto.DocStatInd = "C";
                    }
                    else
                    {
                        mcsDocumentDto.DocRefNbr = 0;
                        mcsDocumentDto.DocStatInd = "C";
                    }
                    mcsDocumentDtoList.Add(mcsDocumentDto);
                }
            }
            return mcsDocumentDtoList;

        }


        /// <summary>
        /// Builds relation records that link the ticked row for permitNo to its permit keys. Both
        /// DocType and PermitNbr get the permit number, and the module name is "VALIDATE_CER" so
        /// the RowDataBound lookup finds them.
        /// </summary>
        private List<McsDocumentRelCparsDto> getMcsDocRelCparsDtoList(String permitNo)
        {
            SessionContext context = UtilSettings.SessionContext;
            List<McsDocumentRelCparsDto> McsDocumentRelCparsDtoList = new List<McsDocumentRelCparsDto>();
            foreach (GridViewRow row in grvPermitDetailsCF.Rows)
            {
                CheckBox chkSelect = (CheckBox)row.FindControl("chkSelect");
                Label lblPermiNo = (Label)row.FindControl("lblPermiNo");


                if (chkSelect.Checked && lblPermiNo.Text.Equals(permitNo))
                {
                    Label lblAnPermitNo = (Label)row.FindControl("lblAnPermitNo");
                    FileUpload fuDocUpload = (FileUpload)row.FindControl("fuDocUpload");
                    DropDownList ddlStatus = (DropDownList)row.FindControl("ddlCertificateStatus");
                    HiddenField hFAccNo = (HiddenField)row.FindControl("hFAccNo");
                    HiddenField hFPermitCd = (HiddenField)row.FindControl("hFPermitCd");
                    HiddenField hFPermitYear = (HiddenField)row.FindControl("hFPermitYear");
                    HiddenField hFSeqNbr = (HiddenField)row.FindControl("hFSeqNbr");
                    HiddenField HFSupNbr = (HiddenField)row.FindControl("HFSupNbr");
                    HiddenField hfCerPath = (HiddenField)row.FindControl("hfCerPath");
                    HiddenField hfPermitMm = (HiddenField)row.FindControl("hfPermitMm");

                    McsDocumentRelCparsDto mcsDocumentRelCparsDto = new McsDocumentRelCparsDto();
                    mcsDocumentRelCparsDto.AccountNbr = Convert.ToInt32(hFAccNo.Value.Trim());
                    mcsDocumentRelCparsDto.DocType = lblPermiNo.Text.Trim();
                    mcsDocumentRelCparsDto.PermitCcyy = (short)Convert.ToInt32(hFPermitYear.Value.Trim());
                    mcsDocumentRelCparsDto.PermitCd = hFPermitCd.Value.Trim();
                    mcsDocumentRelCparsDto.PermitNbr = lblPermiNo.Text.Trim();
                    mcsDocumentRelCparsDto.SeqNbr = Convert.ToInt32(hFSeqNbr.Value.Trim());
                    mcsDocumentRelCparsDto.SupNbr = (short)Convert.ToInt32(HFSupNbr.Value.Trim());
                    mcsDocumentRelCparsDto.PermitMm = Convert.ToInt16(hfPermitMm.Value.Trim());
                    mcsDocumentRelCparsDto.ModuleName = "VALIDATE_CER";
                    McsDocumentRelCparsDtoList.Add(mcsDocumentRelCparsDto);
                }
            }
            return McsDocumentRelCparsDtoList;
        }


        /// <summary>
        /// Requires at least one ticked row (GEN4132) before opening the scan window.
        /// ibtnScanDocuments_Click below follows the same steps for the image button.
        /// </summary>
        protected void lbtnScanDocuments_Click(object sender, EventArgs e)
        {
            AppErrors appErrors = new AppErrors();
            int selectedCount = 0;
            foreach (GridViewRow dr in this.grvPermitDetailsCF.Rows)
            {
                if (((CheckBox)dr.FindControl("chkSelect")).Checked)
                {
                    selectedCount++;
                }
            }
            if (selectedCount == 0)
            {
                this.ValidateAll.IsValid = false;
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4132"));
            }

            if (SetValidateMessage(appErrors))
            {
                loadScanDocuments();
            }
        }

        protected void ibtnScanDocuments_Click(object sender, EventArgs e)
        {
            AppErrors appErrors = new AppErrors();
            int selectedCount = 0;
            foreach (GridViewRow dr in this.grvPermitDetailsCF.Rows)
            {
                if (((CheckBox)dr.FindControl("chkSelect")).Checked)
                {
                    selectedCount++;
                }
            }
            if (selectedCount == 0)
            {
                this.ValidateAll.IsValid = false;
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4132"));
            }

            if (SetValidateMessage(appErrors))
            {
                loadScanDocuments();
            }
        }

        /// <summary>
        /// Opens the document viewer for the document number in the link's command argument, using
        /// the pop-up script from GiveInquiryPopUpString.
        /// </summary>
        protected void lbtnDocumentNo_Click(object sender, EventArgs e)
        {
            Base64Encoder encoder = new Base64Encoder();
            String url = GenUtil.Util.OO.ODOWConstants.GiveInquiryPopUpString(getViewUrl(((sender) as LinkButton).CommandArgument), true);
            // Both view handlers register under "NewScript2", so one response carries a single
            // viewer script.
            ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "NewScript2", ((url)), true);
        }



        protected void ibtnViewDocument_Click(object sender, ImageClickEventArgs e)
        {
            Base64Encoder encoder = new Base64Encoder();
            String url = GenUtil.Util.OO.ODOWConstants.GiveInquiryPopUpString(getViewUrl(((sender) as ImageButton).CommandArgument), true);
            ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "NewScript2", ((url)), true);
        }

        /// <summary>
        /// Builds the document-system view URL. It uses the same time window and token as the scan
        /// URL, but the user id is upper-cased and trimmed, and the document number and "view"
        /// operation are encoded.
        /// </summary>
        protected string getViewUrl(string documentNbr)
        {
            SessionContext context = UtilSettings.SessionContext;
            Base64Encoder encoder = new Base64Encoder();

            string redirectionUrl = UtilSettings.DMSUrl + "?fromWeb=Y&uId=" + Server.UrlEncode(ServiceUtil.getWelvidexEncrypted(context.UserId.ToUpper().Trim()))
                                               + "&startTime=" + Server.UrlEncode(ServiceUtil.getWelvidexEncrypted(
                                               AppUtil.getCanadianTime().AddSeconds(UtilSettings.RequestTimeOut * -1)
                                               .ToString("ddMMyyyyHHmmss")))
                                               + "&endTime=" + Server.UrlEncode(ServiceUtil.getWelvidexEncrypted(
                                               AppUtil.getCanadianTime().AddSeconds(UtilSettings.RequestTimeOut)
                                               .ToString("ddMMyyyyHHmmss")))
                                               + "&tokenId=" + Server.UrlEncode(ServiceUtil.getTokenId())
                                               + "&documentNbr=" + encoder.getEncoded(documentNbr)
                                               + "&opr=" + encoder.getEncoded("view")
                                               + "&userLocationId=" + encoder.getEncoded(UtilSettings.SessionContext.LocId.ToString());

            return redirectionUrl;

        }
        /// <summary>
        /// Final step. For each confirmation row it moves the temp file into place and updates the
        /// permit, supplement and documents in one service call, optionally sends the documents to
        /// scanning, sets the session message and redirects.
        /// </summary>
        protected void btnProceedConfm_Click(object sender, EventArgs e)
        {
            AppErrors appErrors = new AppErrors();
            SessionContext context = UtilSettings.SessionContext;

            List<McsDocumentDto> mcsDocumentDtoList = new List<McsDocumentDto>();
            List<McsDocumentRelCparsDto> McsDocumentRelCparsDtoList = null;

            // The function is saved before the loop and written back after each row, so the upload
            // or validate checks later in this method read the value captured here.
            string tempAction = context.IrpFunction;

            try
            {
                List<String> docDescList = new List<string>();
                List<McsPermitDefDocDtoVo> mcsPermitDefDocDtoList = GetRowsFromDocumentGrid();
                foreach (McsPermitDefDocDtoVo mcsPermitDefDocDtoVo in mcsPermitDefDocDtoList)
                {
                    docDescList.Add(mcsPermitDefDocDtoVo.DocDesc);
                }
                // filePathListCount walks the saved temp paths in order. Each confirmation row
                // with a certificate path takes the next one, so rows and files must keep the
                // order in which getMainPnlRecordsforConfirmPnl added them.
                List<String> filePathList = ViewState["filePathList"] as List<String>;
                int filePathListCount = 0;
                ODSupplementDto odSupplementDtoCerti = null;
                foreach (GridViewRow row in GVConfirm.Rows)
                {
                    Label lblPermitNo = (Label)row.FindControl("lblPermiNo");
                    HiddenField hFAccNo = (HiddenField)row.FindControl("hFAccNo");
                    HiddenField hFPermitCd = (HiddenField)row.FindControl("hFPermitCd");
                    HiddenField hFPermitYear = (HiddenField)row.FindControl("hFPermitYear");
                    HiddenField hFSeqNbr = (HiddenField)row.FindControl("hFSeqNbr");
                    HiddenField HFSupNbr = (HiddenField)row.FindControl("HFSupNbr");
                    HiddenField hfCerPath = (HiddenField)row.FindControl("hfCerPath");
                    HiddenField hfPermitMm = (HiddenField)row.FindControl("hfPermitMm");
                    HiddenField hdfCertificateStatusCd =
                                        (HiddenField)row.FindControl("hdfCertificateStatusCd");
                    // A row is processed when it carries a certificate path or the function is a
                    // validate one. Upload rows without a file are skipped.
                    if (hfCerPath.Value.Trim() != "" || StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "VALIDATE_CERTIFICATES", "VALIDATE_SN_CER"))
                    {
                        odSupplementDtoCerti = odowServiceLocator.getODSupplementService().getSupplement(Convert.ToInt32(hFAccNo.Value), hFPermitCd.Value, (short)Convert.ToInt32(hFPermitYear.Value), Convert.ToInt32(hFSeqNbr.Value), (short)Convert.ToInt32(HFSupNbr.Value), Convert.ToInt16(hfPermitMm.Value));

                        // The stored path is replaced when the supplement has none yet or when
                        // uploading. When validating over an existing path, the stored path is
                        // kept.
                        if (odSupplementDtoCerti.TowTruckCertificatePath.Trim() == "" || StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "UPLOAD_CERTIFICATES",  "UPLOAD_SN_CER"))
                        {
                            if (hfCerPath.Value.Trim() != string.Empty)
                            {
                                FileInfo fileInfo = new FileInfo(filePathList[filePathListCount]);
                                string uploadFilePath = hfCerPath.Value.Trim();
                                string fileWoExstn = filePathList[filePathListCount++];
                                if (!Directory.Exists(GenUtil.Util.OO.ODOWConstants.ReportFolderPath.Permit.ApplicationCertificatePath))
                                {
                                    Directory.CreateDirectory(GenUtil.Util.OO.ODOWConstants.ReportFolderPath.Permit.ApplicationCertificatePath);
                                }
                                string oldName = Path.GetFileName(uploadFilePath);
                                // The temp file is moved into the certificate folder under the
                                // last segment of the row's path, which is the timestamped name.
                                // For example "cert_dd_MM_yyyy_HH_mm_ss.pdf" ends up as
                                // ApplicationCertificatePath plus that name.
                                fileWoExstn = GenUtil.Util.OO.ODOWConstants.ReportFolderPath.Permit.ApplicationCertificatePath + oldName;
                                fileInfo.MoveTo(fileWoExstn);
                                odSupplementDtoCerti.TowTruckCertificatePath = oldName;
                            }
                            else
                            {
                                odSupplementDtoCerti.TowTruckCertificatePath = string.Empty;
                            }
                        }

                        ODPermitDto odPermitDto = odowServiceLocator.getPermitService().getPermitDto(Convert.ToInt32(hFAccNo.Value), hFPermitCd.Value, (short)Convert.ToInt32(hFPermitYear.Value), Convert.ToInt32(hFSeqNbr.Value), Convert.ToInt16(hfPermitMm.Value));
                        // Uploads always set status "DR". Validations use the status code that
                        // RowDataBound split out of the confirmation row.
                        if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "UPLOAD_CERTIFICATES", "UPLOAD_SN_CER"))
                        {
                            odPermitDto.PermitStatus = "DR";
                        }
                        else
                        {
                           odPermitDto.PermitStatus = hdfCertificateStatusCd.Value; 
                        }
                        List<McsDocumentDto> rowDocumentDtoList = getMcsDocumentDto(lblPermitNo.Text);
                        McsDocumentRelCparsDtoList = getMcsDocRelCparsDtoList(lblPermitNo.Text);

                        // The permit, the supplement and this row's document and relation lists
                        // are handed to the service in one call. The row's documents are also
                        // collected for the scan request below.
                        odowServiceLocator.getPermitService().updatePermitStatusforUploadedCertificate(odPermitDto, odSupplementDtoCerti, rowDocumentDtoList, McsDocumentRelCparsDtoList);
                        mcsDocumentDtoList.AddRange(rowDocumentDtoList);

                        context.IrpFunction = tempAction;
                    }
                }
                if (!(AppUtil.extractErrors(appErrors) != null))
                {
                    List<McsDocumentTrackingVO> mcsDocumentTrackingVOList = new List<McsDocumentTrackingVO>();
                    DMSResponseVo dMSResponseVo = null;
                    PermitTransLog permitTransLog = new PermitTransLog();
                    TransactionOptions transactionOptions;
                    transactionOptions = new TransactionOptions();
                    transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                    transactionOptions.Timeout = (new TimeSpan(0, GenUtil.Util.OO.ODOWSettings.TransactionTimeout, 0));

                    // The document system is called only for scan-now or scan-later. dMSResponseVo
                    // is set only then, and the DMS URL check below reads it only when scan-now is
                    // checked.
                    if (this.lblScanNow.Checked || this.lblScanLater.Checked)
                    {
                        List<DocumentsVo> documentsVoList = convertToDocumentsVo(mcsDocumentDtoList);
                        context.ModuleName = "account".ToUpper();
                        DMSRequestVo dMSRequestVo = new DMSRequestVo();
                        dMSRequestVo.DocumentsVos = documentsVoList;
                        dMSRequestVo.DMSRedirectionURL = "";
                        dMSRequestVo.ScanNowOrLater = HiddenDmsScan.Value;
                        dMSRequestVo.Context = context;
                        dMSRequestVo.AppType = "O/O";
                        dMSRequestVo.Module = "Billing";
                        dMSRequestVo.ModuleKey = "";

                        dMSResponseVo = PermitUICFactory.getEnterpriseService().getDmsRedirectionUrlForScanUsingWebService(dMSRequestVo);
                        foreach (DocumentsVo documentsVo in dMSResponseVo.DocumentsVos)
                        {
                            McsDocumentDto mcsDocumentDto = GenServiceFactory.getDocumentService().getMcsDocumentDto(documentsVo.DocNo);
                            // Each document's queue id update runs in its own ReadCommitted
                            // transaction, with log rows written before ("B") and after ("A") the
                            // change. Documents already processed stay updated if a later one
                            // fails.
                            using (TransactionScope ts = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                            {
                                permitTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "U",
                                    "B", TransLog.BLANK, mcsDocumentDto.getString());
                                mcsDocumentDto.QueueId = documentsVo.QueueId;
                                mcsDocumentDto.LastUpdTs = System.DateTime.Now;
                                GenServiceFactory.getDocumentService().updateMcsDocumentDto(mcsDocumentDto);

                                permitTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "U",
                                    "A", TransLog.BLANK, mcsDocumentDto.getString());
                                ts.Complete();
                            }
                        }

                    }

                    // Open DMS Url In New Window
                    if (this.lblScanNow.Checked && StringUtil.isNotBlank(dMSResponseVo.DMSRedirectionURL))
                    {
                        context.OpenDMSUrl = dMSResponseVo.DMSRedirectionURL;
                    }
                }

                // The session message depends on the function: GEN4124 for uploads and GEN4164 for
                // validations.
                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "UPLOAD_CERTIFICATES", "UPLOAD_SN_CER"))
                {
                    context.IrpMessage = IrpSettings.ApplicationMessages("GEN4124").getMessage();
                }
                else
                {
                    context.IrpMessage = IrpSettings.ApplicationMessages("GEN4164").getMessage();
                }
                // Locked search inputs mean the page came from the work queue. The user goes back
                // there with the account, application and queue id of the last processed
                // supplement, each encrypted and URL-encoded.
                if(this.txtAnnualPermitNo.ReadOnly && this.txtCertificateNo.ReadOnly && !this.btnFind.Enabled){
                    OdowTabAction odowTabaction = new OdowTabAction();
                    string toPage = odowTabaction.GotoMenu("PermitQueue");
                    Response.Redirect(toPage +"?accountNbr=" 
                        + Server.UrlEncode(ServiceUtil.getWelvidexEncrypted(odSupplementDtoCerti.AccountNbr + string.Empty))  
                        + "&applNbr=" + Server.UrlEncode(ServiceUtil.getWelvidexEncrypted(odSupplementDtoCerti.ApplicationNbr + string.Empty)) 
                        + "&queueId=" + Server.UrlEncode(ServiceUtil.getWelvidexEncrypted(odSupplementDtoCerti.QueueId + string.Empty)),false); 

                }
                else
                {
                    // Passing false lets the request finish instead of ending it with an abort.
                    Response.Redirect("~/ODOW_Default.aspx", false);
                }
                
            
            }
            catch (Exception ex)
            {
                // Any failure is rethrown with the method name prefixed to the message, and the
                // original exception is kept as the inner exception.
                throw new Exception("Exception in ValidateCertificate.btnProceedConfm_Click():" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Maps each document record to a scan request entry. Every entry gets the "CRTF" code used
        /// in loadScanDocuments, and the reference number is converted to a string.
        /// </summary>
        public List<DocumentsVo> convertToDocumentsVo(List<McsDocumentDto> mcsDocumentDtos)
        {
            List<DocumentsVo> documentsVoList = new List<DocumentsVo>();
            foreach (McsDocumentDto mcsDocumentDto in mcsDocumentDtos)
            {
                DocumentsVo documentsVo = new DocumentsVo();
                documentsVo.DocumentCode = "CRTF";
                documentsVo.DocNo = mcsDocumentDto.DocNbr;
                documentsVo.DocumentRefNo = StringUtil.numberToString(mcsDocumentDto.DocRefNbr);
                documentsVoList.Add(documentsVo);
            }
            return documentsVoList;
        }

        /// <summary>
        /// Returns to the main panel without undoing anything. Files already moved to the temp
        /// folder stay there, and the temp file list remains in ViewState.
        /// </summary>
        protected void brnBack_Click(object sender, EventArgs e)
        {
            MainPnl.Visible = true;
            ConfirmPnl.Visible = false;
        }

        protected void grvPermitDetailsCF_PageIndexChanged(object sender, EventArgs e)
        {
            // PageIndexChanging runs first and sets the new page, and this handler then reruns the
            // search so the grid is bound again at that page.
            btnFind_Click(sender, e);
        }

        protected void grvPermitDetailsCF_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            this.grvPermitDetailsCF.PageIndex = e.NewPageIndex;
        }

        /// <summary>
        /// For external users, hides the business number/TIN and client status rows on both the
        /// main and the confirmation panels.
        /// </summary>
        void doForExternal(SessionContext context)
        {
            lblBn.Visible = false;
            lblBnCol.Visible = false;
            TinTxt.Visible = false;

            lblBnConfm.Visible = false;
            lblbnColConfm.Visible = false;
            lblTinConfm.Visible = false;

            lblClientSts.Visible = false;
            lblClientStsCol.Visible = false;
            txtClientStatus.Visible = false;

            lblClStsConfm.Visible = false;
            lblClientStsColConfm.Visible = false;
            lblClientStsConfm.Visible = false;

        }
        /// <summary>
        /// Copies the scan choice from the main panel radios to the confirmation controls, disables
        /// the options not chosen, and stores the choice as "Y" (now), "L" (later) or "N" for the
        /// DMS request.
        /// </summary>
        void changeScanOptions()
        {
            this.lblScanNow.Checked = this.rdoScanNow.Checked;
            this.lblScanLater.Checked = this.rdoScanLater.Checked;
            this.lblNoScan.Checked = this.rdoNoScan.Checked;

            this.lblScanNow.Enabled = this.rdoScanNow.Checked;
            this.lblScanLater.Enabled = this.rdoScanLater.Checked;
            this.lblNoScan.Enabled = this.rdoNoScan.Checked;

            HiddenDmsScan.Value = this.lblScanNow.Checked ? "Y" : this.lblScanLater.Checked ? "L" : "N";
        }
        #endregion
    }
}
