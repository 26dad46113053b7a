/// ***********************************************************************
/// <summary>
///This UI component provide the driver to perform Cancel Payment Search Functionalty
/// </summary>
/// ***********************************************************************
using System;
using System.Linq;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using WebApp.UserControl;
using PermitServiceLayer.Service;
using PermitServiceLayer;
using PermitGenUtil;
using GenServiceLayer.Util;
using GenUtil.Util.OO;
using GenUtil.Util;
using GenServiceLayer;
using GenUtil;
using PermitUtil;
using GenUtil.Dto.OO;
using GenUtil.Dto.Phoenix;
using GenUtil.Dto;
using GenServiceLayer.service;
using GenServiceLayer.DAO;
using PermitServiceLayer.Service.DAO;
using GenUtil.Dao;
using GenServiceLayer.Dao;
using GenServiceLayer.Dao.Exception;
using GenServiceLayer.DAO.Oracle;

namespace WebApp.Payment
{
    public partial class CancelPaymentSearch :GenUtil.Util.McsPage
    {
        /// <summary>
        /// One logger is shared by every instance of the page and only writes the entering and
        /// ending debug traces of the handlers.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(CancelPaymentSearch));
        /// <summary>
        /// Starts true on each new page instance, so it lasts for one request only.
        /// SelectLnkBtn_Click and setValidateMessage set it false, and
        /// CustomValidator1_ServerValidate reads it, so any later validation in the same request
        /// also fails.
        /// </summary>
        private bool isValid = true;  
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.debug("Entering in CancelPaymentSearch.Page_Load()");
            if (!IsPostBack)
            {
                // The session context is read once on the first load and serves both the help link
                // and the permit type lookup.
                SessionContext sessionContext = ODOWSettings.SessionContext;
                HelpUtil.setHelpLink(btnHelp, sessionContext, "CancelPayment");// Set Help link
                setPageTitle(Resources.Text.ttlCancelPaymentSearch);
                ViewState["direction"] = "ASC";
                PermitAccNoTxt.Focus();
                loadPermitType(sessionContext);
                // The grid page size comes from UtilSettings.BlockSize, while getPaymentSearchds
                // passes ODOWSettings.BlockSize to the service as the block of rows to fetch.
                CancelPaymentGrid.PageSize = Convert.ToInt32(UtilSettings.BlockSize);
                // The range validator messages are set on the first load only, not again on
                // postbacks.
                RangeValidatorPermitYr.ErrorMessage = IrpSettings.ApplicationMessages(
                     "PERMIT05").getMessage();
                RangeValidatorCan.ErrorMessage = IrpSettings.ApplicationMessages(
                     "PERMIT00").getMessage();
            }
            logger.debug("Ending in CancelPaymentSearch.Page_Load()");

        }

        /// <summary>
        ///  Fetching Permit Type list from database
        /// </summary>       
        private void loadPermitType(SessionContext context)
        {
            // Lists the permit types for the base jurisdiction that are in effect today, and fills
            // the permit type dropdown with them.
            List<CdPermitTypesDto> PermitTypeList = odowServiceLocator.getCdPermitTypesService()
                                  .getPermitTypesDtoList(ODOWSettings.BaseJuris, DateTime.Today);
            AppUtil.fillDropdownPermitTypeList(permitTypeDdl, PermitTypeList, true);
        }

        /// <summary>
        ///  Validation logic for mandatory validator
        /// </summary>
        protected void CustomValidator1_ServerValidate(object source, ServerValidateEventArgs args)
        {
            logger.debug("Entering in CancelPaymentSearch.CustomValidator1_ServerValidate()");
            AppErrors appErrors = new AppErrors();

            // The account number is the only required field. A blank year, permit type or permit
            // number becomes 0 or "" in getPaymentSearchds and is sent to the search that way.
            if (PermitAccNoTxt.Text.Trim() == "")                
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223"
                , new string[] { Resources.Text.lblOOAccountNo }));

            // A non-null result from extractErrors means at least one error was added, and
            // extractString joins their texts into the validator message.
            if (AppUtil.extractErrors(appErrors) != null)
            {
                CustomValidator1.ErrorMessage = AppUtil.extractString(appErrors);
                args.IsValid = false;
            }

            // Keeps a failure recorded earlier in this request, so the validator fails even when
            // the account number is filled in.
            if (!isValid)
            {
                args.IsValid = false;
            }

            logger.debug("Ending in CancelPaymentSearch.CustomValidator1_ServerValidate()");
        }

        /// <summary>
        /// Proceeding the Permit Payment Refund Search screen
        /// </summary>
        protected void ProceedBtn_Click(object sender, EventArgs e)
        {
            logger.debug("Entering in CancelPaymentSearch.ProceedBtn_Click()");
            if (!Page.IsPostBack)
            {
                this.Fillgridview();
            }
            else
            {
                // The search runs only when every validator on the page has passed.
                if (this.Page.IsValid)
                {
                    this.Fillgridview();
                }
            }
            logger.debug("Ending in CancelPaymentSearch.ProceedBtn_Click()");
        }

        /// <summary>
        /// Performs the search
        /// </summary>
        protected void Fillgridview()
        {
            // Fillgridview checks Page.IsValid again, so it does nothing if any validator failed.
            if (Page.IsValid)
            {
                DataSet dsPermitPaymentRefundSearchResult = null;
                int accountNbr = Convert.ToInt32(PermitAccNoTxt.Text.Trim());
                short permitYyYy = PermitYearTxt.Text.Trim() == "" ? ((short)0) : Convert.ToInt16(PermitYearTxt.Text.Trim());
                string PermitType = permitTypeDdl.SelectedValue.Trim() != "" ?
                    permitTypeDdl.SelectedValue.Trim() : "";
                string PermitNBr = PermitNoTxt.Text.Trim() != "" ? PermitNoTxt.Text.Trim() : "";
                int totalCount = -1;

                // Always asks for page 1 with an empty sort, which getPaymentSearchds turns into
                // APPLICATION_NBR. totalCount comes back through the ref argument.
                dsPermitPaymentRefundSearchResult = getPaymentSearchds(ref totalCount, 1, "", SortDirection.Descending);

                // With no rows, getPaymentSearchds has already set the IRPGEN032 message. This
                // block replaces it with GEN4032, empties the grid and hides the pager.
                if (dsPermitPaymentRefundSearchResult == null || dsPermitPaymentRefundSearchResult.Tables[0].Rows.Count == 0)
                {
                    CustomValidator1.IsValid = false;
                    CustomValidator1.ErrorMessage =
                           IrpSettings.ApplicationMessages("GEN4032").getMessage();
                    CancelPaymentGrid.DataSource = null;
                    CancelPaymentGrid.DataBind();
                    GridPager1.Visible = false;
                    return;
                }
          
                // Binds the dataset for the first page and shows the pager.
                this.CancelPaymentGrid.DataSource = dsPermitPaymentRefundSearchResult;
                CancelPaymentGrid.DataBind();
                this.GridPager1.Visible = true;
               
               
            }

        }

        /// <summary>
        /// Checking the permit details for the selected record and proceed to Detail page
        /// </summary>
        protected void SelectLnkBtn_Click(object sender, EventArgs e)
        {
            logger.debug("Entering in CancelPaymentSearch.SelectLnkBtn_Click()");
            SessionContext sessionContext = UtilSettings.SessionContext;
            LinkButton linkbtn = (LinkButton)sender;
            AppErrors appErrors = new AppErrors();
            // CommandArgument holds ten '#'-separated fields in a fixed order: account, year,
            // month, permit number, permit code, supplement, permit id, sequence, application type
            // and application number. Fewer fields raise an index error, and a non-numeric field
            // raises a format error.
            string[] arguments = linkbtn.CommandArgument.Split('#');

            int accountNbr = Convert.ToInt32(arguments[0]);
            short permitYyYy = Convert.ToInt16(arguments[1]);
            short permitMm = Convert.ToInt16(arguments[2]);
            // A blank permit number becomes an empty string.
            string permitNo = arguments[3] != null && arguments[3].Trim() != "" ? arguments[3] : "";
            string permitCd = arguments[4];
            short suppNbr = Convert.ToInt16(arguments[5]);
            int intPermitId = Convert.ToInt32(arguments[6]);

            int permitseqnbr=Convert.ToInt32(arguments[7]);
            string applnType = arguments[8];
            int applNbr = Convert.ToInt32(arguments[9]);

            // For a new permit or new request, any permit under the application with a supplement
            // number above 0 blocks the cancel with GEN4292. An empty list makes Max throw.
            if (StringUtil.equalsIgnoreCaseOr(applnType,
                    ODOWConstants.PermitSupplementType.NEW_PERMIT,
                    ODOWConstants.PermitSupplementType.NEW_REQUEST))
            {
                var suppNoLst = odowServiceLocator.getPermitService().
                                getPermitDtoListByRequestNbr(applNbr).Select(a => a.SuppNbr).ToList();
                if (suppNoLst.Max() > 0)
                {
                    CustomValidator1.ErrorMessage =
                  IrpSettings.ApplicationMessages("GEN4292").getMessage();
                    CustomValidator1.IsValid = false;
                    isValid = CustomValidator1.IsValid;
                    return;
                }
            }
            
            // Checks the supplement after the selected one. For example, selected supplement 2
            // looks up supplement 3. If that one is open or invoiced, the cancel stops and the
            // message names its type and status.
            short tempSuppNbr = (short)(suppNbr + 1);
            ODSupplementDto odSupplementDtoNeworReplacement =
             odowServiceLocator.getODSupplementService().getSupplement(
                     accountNbr, permitCd, permitYyYy, permitseqnbr, tempSuppNbr, permitMm);
            if (odSupplementDtoNeworReplacement != null
                     && StringUtil.equalsIgnoreCaseOr(odSupplementDtoNeworReplacement.getSuppStateInd(),
                     ODOWConstants.SupplementStatusCode.OPEN, ODOWConstants.SupplementStatusCode.INVOICED))
            {
                var supTypeDesc = GenServiceLayer.service.GenServiceFactory.getCodeTableService()
                   .getCodeTableDesc("PMTTRNS",
                   odSupplementDtoNeworReplacement.SuppTypeInd);
                var statusDesc = GenServiceLayer.service.GenServiceFactory.getCodeTableService()
                    .getCodeTableDesc("SUPPSTS",
                    odSupplementDtoNeworReplacement.SuppStateInd);
                // English users get the TableE description. Any other language preference gets
                // TableF.
                string supTypeDes = (sessionContext.UserLanguagePref == Constants.LanguagePreferences.ENGLISH) ?
                                        supTypeDesc.TableE : supTypeDesc.TableF;
                string statusDes = (sessionContext.UserLanguagePref == Constants.LanguagePreferences.ENGLISH) ?
                                        statusDesc.TableE : statusDesc.TableF;

                CustomValidator1.ErrorMessage = IrpSettings.ApplicationMessages(IRPConstants.ErrorMessages
                                                   .IRPGEN67, new string[] { supTypeDes, statusDes }).getMessage();
                CustomValidator1.IsValid = false;
                isValid = CustomValidator1.IsValid;
                return;
            }

            // Reloads the selected supplement itself, because its financial transaction and
            // invoice number drive the next checks.
            odSupplementDtoNeworReplacement =
              odowServiceLocator.getODSupplementService().getSupplement(
                          accountNbr, permitCd, permitYyYy, permitseqnbr, suppNbr, permitMm);
            // If the cart has not been inserted into RMS, the error is IRPPAY55 when the payment
            // date is today and IRPPAY56 otherwise.
            if (!odowServiceLocator.getPaymentService()
                  .IsCartInsertedIntoRMS(odSupplementDtoNeworReplacement.FinancialTrans))
            {
                var paymentDate = odSupplementDtoNeworReplacement.PaymentD;
                if (paymentDate.Date.Equals(DateTime.Today.Date))
                    appErrors.addAppError(UtilSettings.ApplicationMessages
                            (IRPConstants.ErrorMessages.IRPPAY55));
                else
                    appErrors.addAppError(UtilSettings.ApplicationMessages
                         (IRPConstants.ErrorMessages.IRPPAY56));
            }
            // setValidateMessage returns true only when there are no errors. Each nested step
            // therefore runs only after the step before it came back clean.
            if (setValidateMessage(appErrors))
            {

                EntInvoiceDto entInvoiceDto = GenServiceLayer.service.GenServiceFactory
                    .getEntInvoiceService().fetchInvDtls(odSupplementDtoNeworReplacement.InvoiceNbr);
                // A negative amount due on the invoice means a credit. In that case the stored
                // credit check decides whether the backout may go on, and its result replaces
                // appErrors.
                if (entInvoiceDto != null && entInvoiceDto.InvoiceAmtDueCad < (decimal)0)
                {
                    appErrors = odowServiceLocator.getPaymentService()
                        .CheckStoredCreditForBackOut(odSupplementDtoNeworReplacement.AccountNbr,
                        odSupplementDtoNeworReplacement.InvoiceNbr);
                }
                if (setValidateMessage(appErrors))
                {
                    // The selected permit keys are written into the session context before the
                    // backout, because backOutOdow receives that context.
                    sessionContext.setPermitAccountNo(accountNbr);
                    sessionContext.setPermitCcYy(permitYyYy);
                    sessionContext.PermitMm = permitMm;
                    sessionContext.setPermitNo(permitNo);
                    sessionContext.setPermitCd(permitCd);
                    sessionContext.setSupplementNbr(suppNbr);
                    sessionContext.PermitSupSeqNo = permitseqnbr;
                    sessionContext.setSessionNbr(intPermitId);
                    PermitTransLogService transLogService = odowServiceLocator.getTransLogService();
                    // This must follow setSessionNbr, because the old service transaction is
                    // looked up by the session number that was just set to the permit id.
                    int oldServiceTransId = Convert.ToInt32(
                        transLogService.getOldServiceTransId(sessionContext.getSessionNbr()));
                    // Backs out the payment as a micro payment process for the base jurisdiction.
                    // The returned errors replace appErrors and decide whether the redirect
                    // happens.
                    appErrors = transLogService.backOutOdow(oldServiceTransId, 
                        TransLog.MICRO_PAYMENT_PROCESS, sessionContext, "", ODOWSettings.BaseJuris, null);
                    if (setValidateMessage(appErrors))
                    {
                        // Whatever text appErrors holds is kept in IrpMessage for the default page
                        // to show after the redirect.
                        sessionContext.IrpMessage = AppUtil.extractString(appErrors);

                        // Response.Redirect ends the response, so on success the ending debug
                        // trace below is not written.
                        Response.Redirect("~/ODOW_Default.aspx");
                    }
                }
            }

            logger.debug("Ending in CancelPaymentSearch.SelectLnkBtn_Click()");
        }

        /// <summary>
        /// Fill the error message in the screen
        /// </summary>
        /// <param name="appErrors"></param>
        /// <returns></returns>
        private bool setValidateMessage(AppErrors appErrors)
        {
            // Shows the collected errors on CustomValidator1, marks the page invalid through
            // isValid and returns false. With no errors it changes nothing and returns true.
            if (AppUtil.extractErrors(appErrors) != null)
            {
                CustomValidator1.ErrorMessage = AppUtil.extractString(appErrors);
                CustomValidator1.IsValid = false;
                isValid = CustomValidator1.IsValid;
                return false;
            }
            return true;
        }
    

        #region EVENT PROCEDURE

        /// <summary>
        /// Refreshes the search
        /// </summary>
        protected void RefreshBtn_Click(System.Object sender, System.EventArgs e)
        {
            // Reloads the same URL as a fresh GET, so the entered criteria, grid and view state
            // are dropped.
            this.Response.Redirect(Request.RawUrl);
        }

        /// <summary>
        /// Redirecting back to Home page
        /// </summary>
        protected void QuitBtn_Click(System.Object sender, System.EventArgs e)
        {
            // Clears the current action before going back to the main menu.
            ODOWSettings.SessionContext.CurrentAction = "";
            GenServiceLayer.Util.PageControllerForPermit.redirectToPage(GenServiceLayer.Util.ServiceUtil.getWelvidexEncrypted("MainMenu"), false, false, true);
        }

        /// <summary>
        /// Page Index Changed event of Cancel Payment grid
        /// </summary>
        protected void CancelPaymentGrid_PageIndexChanged(object sender, EventArgs e)
        {
            logger.debug("Entering in CancelPaymentSearch.CancelPaymentGrid_PageIndexChanged()");
            DataSet dsPermitPaymentRefundSearchResult = null;
            int totalCount = -1;

            // Runs the search again with the same arguments as Fillgridview: page 1, the default
            // sort, descending.
            dsPermitPaymentRefundSearchResult = getPaymentSearchds(ref totalCount, 1, "", SortDirection.Descending);

            // Only the validator message is set here. The grid and panel visibility are left as
            // getPaymentSearchds set them.
            if (dsPermitPaymentRefundSearchResult == null || dsPermitPaymentRefundSearchResult.Tables[0].Rows.Count == 0)
            {
                CustomValidator1.IsValid = false;
                CustomValidator1.ErrorMessage =
                       IrpSettings.ApplicationMessages("GEN4032").getMessage();
            }
            else
            {
                CancelPaymentGrid.DataSource = dsPermitPaymentRefundSearchResult;
                CancelPaymentGrid.DataBind();
                GridPnl.Visible = true;
            }
            logger.debug("Ending in CancelPaymentSearch.CancelPaymentGrid_PageIndexChanged()");
            return;
        }

        /// <summary>
        /// Page Index Changing event of Cancel Payment grid
        /// </summary>
        protected void CancelPaymentGrid_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            logger.debug("Entering in CancelPaymentSearch.CancelPaymentGrid_PageIndexChanging()");
            // Only records the new index. The data is bound again in
            // CancelPaymentGrid_PageIndexChanged.
            CancelPaymentGrid.PageIndex = e.NewPageIndex;            
            logger.debug("Ending in CancelPaymentSearch.CancelPaymentGrid_PageIndexChanging()");
        }

        /// <summary>
        /// Sorting event of Cancel Payment grid
        /// </summary>
        protected void CancelPaymentGrid_Sorting(object sender, GridViewSortEventArgs e)
        {
            logger.debug("Entering in CancelPaymentSearch.CancelPaymentGrid_Sorting()");
            // Toggle GridView sort status 
            if (GridPager1.ControlSortExpression == e.SortExpression)
            {
                GridPager1.ControlSortDirection = 
                    (GridPager1.ControlSortDirection == SortDirection.Ascending) 
                        ? SortDirection.Descending 
                        : SortDirection.Ascending;
            }
            else
            {
                GridPager1.ControlSortExpression = e.SortExpression;

                if (GridPager1.ControlSortDirection == SortDirection.Descending)
                    GridPager1.ControlSortDirection = SortDirection.Ascending;
                else
                    GridPager1.ControlSortDirection = SortDirection.Descending;
            }
            
            // Navigate to the first page on Sorting
            OnNavigate_Handler(this.GridPager1, 1);
            logger.debug("Ending in CancelPaymentSearch.CancelPaymentGrid_Sorting()");
        }

        /// <summary>
        /// Event which gets fired when navigating the GridPager
        /// </summary>
        protected void OnNavigate_Handler(GridPager sender, int navigateTo)
        {
            AppErrors appErrors = new AppErrors();

            // Pager navigation checks the account number itself and hides the grid and pager when
            // it is blank.
            if (PermitAccNoTxt.Text.Trim() == "")
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223"
                    , new string[] { Resources.Text.lblOOAccountNo }));
                GridPnl.Visible = false;
                GridPager1.Visible = false;
            }

            if (AppUtil.extractErrors(appErrors) != null)
            {
                CustomValidator1.ErrorMessage = AppUtil.extractString(appErrors);
                CustomValidator1.IsValid = false;
                return;
            }
            
            int totalCount = -1;
            // The column and direction come from the pager that raised the event, so the sort
            // order survives paging.
            string sortExpression = sender.ControlSortExpression;
            SortDirection sortDirection = sender.ControlSortDirection;

            //Search for all the match records
            string[] plusSignSortReplace = new string[] { "APPLICATION_NBR"
                            , "ACCOUNT_NBR"
                            ,"PERMIT_NBR","PERMIT_STATUS_DT"
                            ,"PERMIT_CCYY","PERMIT_MM"
                            ,"SUP_NBR","SEQ_NBR"
                            ,"SUP_TYPE_IND","BUS_NAME"
                            ,"PERMIT_CD","PERMIT_CD"
                            ,"PERMIT_NAME","SUP_TYPE_DESC"};
            // Passes the column list to the pager, which returns the sort expression used for the
            // query.
            sortExpression = GridPager1.getSortExpressionsForGrid(sortExpression, plusSignSortReplace);

            // getPaymentSearchds already runs the pager for page 1 sorted by APPLICATION_NBR
            // descending. This second Execute, with the requested page and sort and the pager's
            // own TotalCount, follows that call.
            DataSet dsPermitPaymentRefundSearchResult = getPaymentSearchds(ref totalCount, navigateTo, sortExpression, sortDirection);
            GridPager1.Execute(dsPermitPaymentRefundSearchResult, sender.TotalCount, navigateTo, sortDirection, sortExpression);
        }

        #endregion

        /// <summary>
        /// Payment Cancel Search data
        /// </summary>
        /// <returns></returns>
        private DataSet getPaymentSearchds(ref int totalCount, int navigateTo, string sortExpression, SortDirection sortDirection)
        {
            SessionContext ctxt = ODOWSettings.SessionContext;
            DataSet dsPermitPaymentRefundSearchResult = null;
            int accountNbr = 0;
            string PermitNBr = "";
            short permitYyYy = 0;
            string PermitType = "";
            //Building parameter for Service layer for Auto Permit Dependent Data
            accountNbr = PermitAccNoTxt.Text.Trim() == "" ? 0 : Convert.ToInt32(PermitAccNoTxt.Text.Trim());
            // Tells the service how many rows make up one page.
            int blockSize = ODOWSettings.BlockSize;
            permitYyYy = PermitYearTxt.Text.Trim() == "" ? ((short)0) : Convert.ToInt16(PermitYearTxt.Text.Trim());
            // Any language preference other than French is sent as English.
            string userLanguage = ctxt.UserLanguagePref.Equals(Constants.LanguagePreferences.FRENCH) ? Constants.LanguagePreferences.FRENCH : Constants.LanguagePreferences.ENGLISH;
            string baseJuris = ODOWSettings.BaseJuris;
            // With no sort chosen, the search orders by APPLICATION_NBR.
            if (sortExpression == "")
            {
                sortExpression = "APPLICATION_NBR";
            }
            if (permitTypeDdl.SelectedValue.Trim() != "")
            {
                PermitType = permitTypeDdl.SelectedValue.Trim();
            }
            if (PermitNoTxt.Text.Trim() != "")
            {
                PermitNBr = PermitNoTxt.Text.Trim();
            }


             // The supplement number passed to the search is always 0.
             short suppNbr = 0;
            //Calling Service Layer to Fetch Payment Cancel Data
            dsPermitPaymentRefundSearchResult = odowServiceLocator.getODSupplementService().getSupplementsForCancelPayment(
                              accountNbr, permitYyYy, PermitNBr, PermitType,suppNbr, ref totalCount, navigateTo, sortExpression, sortDirection,
                              blockSize, userLanguage,baseJuris);
            // With no rows, the validator fails with IRPGEN032, the grid is emptied and the panel
            // is hidden. Fillgridview and CancelPaymentGrid_PageIndexChanged then set GEN4032 over
            // this message.
            if (dsPermitPaymentRefundSearchResult == null || dsPermitPaymentRefundSearchResult.Tables[0].Rows.Count == 0)
            {
                //Build Validation Error
                CustomValidator1.IsValid = false;
                CustomValidator1.ErrorMessage = IrpSettings.ApplicationMessages(
                     IRPConstants.ErrorMessages.IRPGEN032).getMessage();
                CancelPaymentGrid.DataSource = null;
                CancelPaymentGrid.DataBind();
                GridPnl.Visible = false;
            }
            else
            {
                // The pager always starts at page 1, descending by APPLICATION_NBR, whatever
                // navigateTo was. OnNavigate_Handler runs it again with the page it asked for.
                GridPager1.Execute(dsPermitPaymentRefundSearchResult, totalCount, 1, SortDirection.Descending, "APPLICATION_NBR");
                GridPnl.Visible = true;
            }
            return dsPermitPaymentRefundSearchResult;
        }

    }
}
