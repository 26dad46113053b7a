/*
 * Runs the cash drawer transaction inquiry screen: it fills the application and user dropdowns,
 * checks the search criteria, finds matching cash drawers and opens reports for a chosen drawer.
 * The search form and the grid run separately. TransactionInquirySearch validates the criteria and
 * only sets isDisplayGrid. getCAshDrawerListForEnq answers the grid's server-side paging requests
 * with JSON rows. Both resolve an invoice or cart number to a cash drawer through its financial
 * transaction before searching. The report actions read the drawer id or office id back out of the
 * dash-separated grid_argument, and restore the web context after the report runs.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Web;
using Utility.Standard.Util;
using System.Data;
using System.Collections.Generic;
using Utility.Standard.Resources;
using Utility.Standard.Interface;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Enterprise;
using Utility.Core.Models.CashDrawer;
using EntServiceLayer.Standard.Util;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Core.MVC;
using Utility.Core.Models;
using Microsoft.AspNetCore.Authorization;
using System.Linq;
using Utility.Core.Interface;
using Microsoft.AspNetCore.Http;
using System.Net.Security;
using Utility.Core.Extensions;
using Serilog;


namespace EntMvc.Core.Controllers
{
    public partial class CashDrawerController : BaseController
    {

        # region Pivate Methods

        /// <summary>
        /// Inner-joins the GL distribution rows of one financial transaction with the GL codes in
        /// effect now, matching on GlCd, so a distribution whose code has no effective entry is
        /// dropped. It then keeps only fee types named in mvSrvcTransFeeDtoList. Both service lists
        /// are loaded right away, but the join and the filter run lazily each time the result is
        /// enumerated.
        /// </summary>
        private IEnumerable<GLCodeDistibution> getSabhrsCodeDistributionForCashDrawerTransactionInquiry(List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList, int FinTransId)
        {
            List<MvSABHRSGlDistDto> sabhrsGLDistList = _cashDrawerQueryService.getMvSabhrsGlDistDtosByFinancialTrans(FinTransId);
            List<CdGlCodeDto> glCodeList = _CodeTableQueryService.getAllEffectiveCdGlCodeDtos(DateTime.Now);
            IEnumerable<GLCodeDistibution> detailList = from sabhrsGlDist in sabhrsGLDistList
                                                        join
                              glCode in glCodeList on sabhrsGlDist.GlCd equals glCode.GlCd
                                                        select new GLCodeDistibution
                                                        {
                                                            // Each row's SrvcFeeType is what the later filter
                                                            // compares with SrvcTransFeeNm.
                                                            FeeType = sabhrsGlDist.SrvcFeeType,
                                                            Description = glCode.SabhrsDesc,
                                                            SABHRSAccountCode = glCode.SabhrsAccount,
                                                            SABHRSAccountFund = glCode.SabhrsFund,
                                                            SABHRSOrg = glCode.SabhrsOrg,
                                                            FeeAmt = StringUtil.ConvertToDecimal(sabhrsGlDist.GlAmt.ToString("0.00"))
                                                        };
            // Any is checked against the whole fee list for each joined row, so an empty
            // mvSrvcTransFeeDtoList yields no rows.
            detailList = detailList.Where(a => mvSrvcTransFeeDtoList.Any(b => a.FeeType == b.SrvcTransFeeNm));
            return detailList;
        }

        /// <summary>
        /// Shows a fresh inquiry screen, ignoring the incoming form and model.
        /// </summary>
        [NonAction]
        private ActionResult transactionInquiry(IFormCollection incommingFormCollection, TransactionInquiryVM model)
        {
                // Tag helpers read posted values from ModelState before the model, so clearing it
                // keeps old input from showing on the new blank model.
                ModelState.Clear();
                model = new TransactionInquiryVM();
                fillDropdown_transactionInq(model);
                return View("TransactionInquiry", model);
        }
        /// <summary>
        /// Fills both dropdowns on the view model. The application list comes from the code table
        /// and the user list comes from the current location.
        /// </summary>
        private void fillDropdown_transactionInq(TransactionInquiryVM model)
                {
                     //Fill DropDown for Application
                    List<CdAppDto> allAppDtoResList = _cdAppQueryService.getCdAppDtoList();
                          // RES is always removed. IRP, IFTA and FTAX are removed only when their
                          // matching Constants flags are off.
                          allAppDtoResList = allAppDtoResList.Where(m => m.AppId != "RES").ToList();

                    if (!Constants.IsIRPAppPresent)
                    {
                        allAppDtoResList = allAppDtoResList.Where(a => a.AppId != "IRP").ToList();
                    }
                    if (!Constants.IsIFTAAppPresent)
                    {
                        allAppDtoResList = allAppDtoResList.Where(a => a.AppId != "IFTA").ToList();
                    }
                    if (!Constants.IsFuelTaxAppPresent)
                    {
                        allAppDtoResList = allAppDtoResList.Where(a => a.AppId != "FTAX").ToList();
                    }

                    Dictionary<string, string> appDtoDictionary = new Dictionary<string, string>();

                    // ENT, CVW and AUDT are also left out. Dictionary.Add throws if two remaining
                    // entries share an AppId.
                    foreach (CdAppDto cdAppDto in allAppDtoResList)
                    {
                        if (!cdAppDto.AppId.equalsIgnoreCaseOr("ENT", "CVW", "AUDT"))
                        {
                            appDtoDictionary.Add(cdAppDto.AppId, cdAppDto.AppDesc);
                        }

                    }
                    // The true and "" arguments are passed to getSelectListItemsWithCode along
                    // with the filtered dictionary.
                    model.AppTypeList = Constants.AppUtil.getSelectListItemsWithCode(appDtoDictionary, true, "").ToSelectListItems();
                   
                 // fill cash drawer user id drop down
                     List<MvUserDto> appIdRes;
                      // Only users returned for webContext.LocId are offered.
                      appIdRes = _cashDrawerQueryService.getMvUserDtoList(webContext.LocId);
                      model.CashDrawerUserIdList = new List<SelectListItem>();
                     
                      // A blank first item comes before the user ids, so the list opens with no
                      // user selected.
                      model.CashDrawerUserIdList.Add(new SelectListItem { Text = "", Value = "" });

                      model.CashDrawerUserIdList.AddRange(appIdRes.Select(a => new SelectListItem
                    {
                         Text = a.UserId,
                         Value = a.UserId
                     }));
                  
                }

        /// <summary>
        /// Server-side handler for the jQuery DataTables grid. It reads the criteria from the
        /// posted form, pages and sorts the search, and returns rows as arrays in DataTables'
        /// aaData format with sEcho echoed back.
        /// </summary>
        public ActionResult getCAshDrawerListForEnq(JQueryDataTableParamModel param)
        {
            TransactionInquiryVM model = new TransactionInquiryVM();
            // Binds the posted form onto the model synchronously. The search below uses the bound
            // model.CashDrawerUserId.
            TryUpdateModelAsync(model).Wait();
            // A blank field becomes -1, which the later "> 0" checks treat as not given. Text that
            // is not a number makes Convert.ToInt32 throw.
            int CashDrawerId = (this.Request.Form["CashDrawerId"].ToString().Trim() == string.Empty) ? -1 : Convert.ToInt32(this.Request.Form["CashDrawerId"]);
            string CashDrawerUserId = this.Request.Form["CashDrawerUserId"].ToString().Trim();
            DateTime FromDate = this.Request.Form["FromDate"].ToString().ConvertToDateTime();
            DateTime ToDate = this.Request.Form["ToDate"].ToString().ConvertToDateTime();
            string AppType = this.Request.Form["AppType"].ToString().Trim();
            int CartId = (this.Request.Form["CartId"].ToString().Trim() == string.Empty) ? -1 : Convert.ToInt32(this.Request.Form["CartId"]);
            int InvoiceNo = (this.Request.Form["InvoiceNo"].ToString().Trim() == string.Empty) ? -1 : Convert.ToInt32(this.Request.Form["InvoiceNo"]);
            string ofcId = webContext.OfficeId;
            int qryTotalRows = -1;
            // Turns the row offset into a 1-based page number. For example, with a BLOCK_SIZE of
            // 10 and iDisplayStart 20, the page is 20 / 10 + 1 = 3.
            int pageNo = param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1;
            string strAttributeName = string.Empty;
            SortDirection strAttributeDirection = SortDirection.ASC;
            // Only USER_ID and BUS_DT are passed as sortable columns. When no sort name comes
            // back, CASH_DR_ID is used.
            _CoreUtil.getSortExpressionsForDataTable(Request, param,
                new string[] { "USER_ID", "BUS_DT" },
                out strAttributeName,
                out strAttributeDirection);
            if (strAttributeName.isBlank())
            {
                strAttributeName = "CASH_DR_ID";
            }
            DataSet dsResult = null;
            // An invoice or cart number overrides the drawer id. The invoice is tried first, and a
            // cart uses the FinTransId of its first payment row.
            if (CartId > 0 || InvoiceNo > 0)
            {
                int FinTransId = 0;
                if (InvoiceNo > 0)
                {
                    MvInvPayDto mvInvPayDto = _CartQueryService.getMvInvPayDtoByInvId(StringUtil.ConvertToInt(InvoiceNo));
                    if (mvInvPayDto != null)
                    {
                        FinTransId = StringUtil.ConvertToInt(mvInvPayDto.FinTransId);
                    }
                }
                else if (CartId > 0)
                {
                    List<MvInvPayDto> mvInvPayDtoList = _CartQueryService.getInvPayDtosGivenCartId(StringUtil.ConvertToInt(CartId));
                    if (mvInvPayDtoList != null && mvInvPayDtoList.Count > 0)
                    {
                        FinTransId = StringUtil.ConvertToInt(mvInvPayDtoList[0].FinTransId);
                    }
                }
                // When a financial transaction is found, the search uses its payment's cash drawer
                // id. The office id is blanked so the lookup is not limited to the current office.
                if (FinTransId > 0)
                {
                    MvFinPayDto mvFinPayDto = _paymentQueryService.getMvFinPayDto(FinTransId);
                    CashDrawerId = mvFinPayDto.CashDrId;
                    ofcId = string.Empty;
                }
            }
            if (model.CashDrawerUserId != "ALL")
            {
                // Fetches one page of BLOCK_SIZE rows. qryTotalRows is filled through ref with the
                // full match count and reported as both DataTables totals.
                dsResult = _cashDrawerQueryService.searchByCashDrIdUserId(CashDrawerId, model.CashDrawerUserId, FromDate, ToDate, ofcId, pageNo, strAttributeName, strAttributeDirection, StringUtil.ConvertToInt(Constants.UtilSettings.BLOCK_SIZE), ref qryTotalRows);
                if (dsResult.Tables[0].Rows.Count != 0)
                {
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        model.isDisplayGrid = true;
                    }
                    // Each row becomes seven values: drawer id, user, formatted business date,
                    // location, a "drawer-date-location" key, a "drawer-location" key, and the raw
                    // drawer id for the view column.
                    var result = dsResult.Tables[0].AsEnumerable()
                        .Select(t => new object[] { 
                        t.Field<object>("CASH_DR_ID").ToString(),
                         t.Field<string>("USER_ID").ToString(), 
                         StringUtil.DateToString(t.Field<object>("BUS_DT").ConvertToDateTime()),
                         t.Field<string>("LOC_ID").ToString(),
                         t.Field<object>("CASH_DR_ID") + "-" + StringUtil.DateToString(t.Field<object>("BUS_DT").ConvertToDateTime()) + "-" + t.Field<string>("LOC_ID"),
                         t.Field<object>("CASH_DR_ID")+"-"+t.Field<string>("LOC_ID"),
                         t.Field<object>("CASH_DR_ID") // for view col
                         
                        });
                    // blnDisplayGrid is true only when the total exceeds CLIENT_SIDE_MAX_RECORDS.
                    return Json(new { param.sEcho, iTotalRecords = qryTotalRows, iTotalDisplayRecords = qryTotalRows, aaData = result, blnDisplayGrid = qryTotalRows > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)
                                  }
                        );
                }
                else
                {
                    // When no rows match, the full TransactionInquiry view is returned instead of
                    // JSON.
                    return View("TransactionInquiry", model);       
                }
            }
            else
            {
                // For ALL users nothing is queried. A single summary row is built with ALL as both
                // drawer and user, and the total is fixed at 1.
                qryTotalRows = 1;
                var ds = new DataSet();
                var dataTable = new DataTable();
                dataTable.Columns.Add("CASH_DR_ID", typeof(string));
                dataTable.Columns.Add("USER_ID", typeof(string)); 
                dataTable.Columns.Add("BUS_DT", typeof(string));
                dataTable.Columns.Add("LOC_ID", typeof(string));

                DataRow dr = dataTable.NewRow();
                dr["CASH_DR_ID"] = "ALL";
                dr["USER_ID"] = "ALL";
                // The business date cell holds the from and to dates joined by "TO", with slashes
                // turned into dots.
                dr["BUS_DT"] = StringUtil.DateToString(FromDate).Replace("/",".")+ "TO" + StringUtil.DateToString(ToDate).Replace("/", ".");
                // LOC_ID takes the office id. That makes it the second part of the
                // "drawer-location" key.
                dr["LOC_ID"] = webContext.OfficeId;

                dataTable.Rows.Add(dr);

                ds.Tables.Add(dataTable);
                dsResult = ds;

                if (dsResult.Tables[0].Rows.Count != 0)
                {
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        model.isDisplayGrid = true;
                    }
                    // These use the same seven-column layout as the search rows, but the date is
                    // passed through as stored text.
                    var result = dsResult.Tables[0].AsEnumerable()
                        .Select(t => new object[] { 
                        t.Field<object>("CASH_DR_ID").ToString(),
                         t.Field<string>("USER_ID").ToString(), 
                         t.Field<string>("BUS_DT"),
                         t.Field<string>("LOC_ID").ToString(),
                         t.Field<object>("CASH_DR_ID") + "-" + t.Field<string>("BUS_DT") + "-" + t.Field<string>("LOC_ID"),
                         t.Field<object>("CASH_DR_ID")+"-"+t.Field<string>("LOC_ID"),
                         t.Field<object>("CASH_DR_ID") // for view col
                         
                        });
                    return Json(new { param.sEcho, iTotalRecords = qryTotalRows, iTotalDisplayRecords = qryTotalRows, aaData = result }
                        );
                    
                }
                else
                {
                    return View("TransactionInquiry", model);       
                }

            }
        }

        /// <summary>
        /// Handles the search button. It validates the criteria, resolves an invoice or cart to a
        /// drawer, and runs page 1 of the search only to decide whether the grid should show. The
        /// rows are not copied into the model, and any problem becomes a ModelState error on the
        /// returned view.
        /// </summary>
        private ActionResult TransactionInquirySearch(IFormCollection incommingFormCollection, TransactionInquiryVM model)
        {
            DataSet ds = null;
            AppErrors appErrors = new AppErrors();
            int qryTotalRows = -1;
            string ofcId = webContext.OfficeId;
            // The validator writes its errors into ModelState, which the IsValid check below
            // depends on.
            CustomValidator1_ServerValidate(model);
            if (ModelState.IsValid)
            {
                // This mirrors the lookup in getCAshDrawerListForEnq, with the invoice taking
                // precedence over the cart. Here, though, a number that resolves to no financial
                // transaction adds ENTCLT104 and stops the search.
                if (StringUtil.ConvertToInt(model.InvoiceNbr) > 0 || StringUtil.ConvertToInt(model.CartId) > 0)
                {
                    int FinTransId = 0;
                    if (StringUtil.ConvertToInt(model.InvoiceNbr) > 0)
                    {
                        MvInvPayDto mvInvPayDto = _CartQueryService.getMvInvPayDtoByInvId(StringUtil.ConvertToInt(model.InvoiceNbr));
                        if (mvInvPayDto != null)
                        {
                            FinTransId = StringUtil.ConvertToInt(mvInvPayDto.FinTransId);
                        }
                    }
                    else if (StringUtil.ConvertToInt(model.CartId) > 0)
                    {
                        List<MvInvPayDto> mvInvPayDtoList = _CartQueryService.getInvPayDtosGivenCartId(StringUtil.ConvertToInt(model.CartId));
                        if (mvInvPayDtoList != null && mvInvPayDtoList.Count > 0)
                        {
                            FinTransId = StringUtil.ConvertToInt(mvInvPayDtoList[0].FinTransId);
                        }
                    }
                    if (FinTransId > 0)
                    {
                        MvFinPayDto mvFinPayDto = _paymentQueryService.getMvFinPayDto(FinTransId);
                        // The resolved drawer id replaces whatever was entered, and the office
                        // filter is dropped.
                        model.CashDrawerId = mvFinPayDto.CashDrId;
                        ofcId = string.Empty;
                    }
                    else
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT104"));
                    }
                }
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    if (model.CashDrawerUserId != "ALL")
                    {

                        // A missing drawer id becomes 0, and missing dates become
                        // DateTime.MinValue, before they are passed to the search.
                        int CashDrawerId = !StringUtil.IsNotNull(model.CashDrawerId) ? 0 : model.CashDrawerId.Value;
                        DateTime FromDate = !StringUtil.IsNotNull(model.FromBusDt) ? DateTime.MinValue : model.FromBusDt.Value;
                        DateTime ToDate = !StringUtil.IsNotNull(model.ToBusDt) ? DateTime.MinValue : model.ToBusDt.Value;

                        ds = _cashDrawerQueryService.searchByCashDrIdUserId(CashDrawerId, model.CashDrawerUserId,
                          FromDate,
                          ToDate,
                          ofcId, 1, "CASH_DR_ID", SortDirection.ASC, StringUtil.ConvertToInt(Constants.UtilSettings.BLOCK_SIZE), ref qryTotalRows);
                        // An empty first page adds ENTCLT104 to ModelState. Any rows only turn on
                        // the grid.
                        if (ds.Tables[0].Rows.Count != 0)
                        {
                            model.isDisplayGrid = true;
                        }
                        else
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT104"));
                            _CoreUtil.setModelErrors(appErrors, ModelState);
                        }
                    }
                    else
                    {
                        // For ALL users the search runs with drawer 0 and an empty user over the
                        // entered date range.
                        ds = _cashDrawerQueryService.searchByCashDrIdUserId(0, string.Empty, StringUtil.ConvertToDateTime(model.FromBusDt), StringUtil.ConvertToDateTime(model.ToBusDt),
                          ofcId, 1, "CASH_DR_ID", SortDirection.ASC, StringUtil.ConvertToInt(Constants.UtilSettings.BLOCK_SIZE), ref qryTotalRows);
                        if (ds.Tables[0].Rows.Count != 0)
                        {
                            model.isDisplayGrid = true;
                        }
                        else
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT104"));
                            _CoreUtil.setModelErrors(appErrors, ModelState);
                        }
                    }
                }
                else
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
            }
            return View("TransactionInquiry", model);
        }

        /// <summary>
        /// Collects every rule failure instead of stopping at the first. Errors reach ModelState
        /// only when at least one exists, so ModelState.IsValid reflects this check.
        /// </summary>
        protected void CustomValidator1_ServerValidate(TransactionInquiryVM model)
        {

            AppErrors appErrors = new AppErrors();
            // Fails with ENTCUST0 when no criterion at all was entered. An empty user string
            // counts as not entered.
            if (model.CashDrawerId == null && (model.CashDrawerUserId == null || model.CashDrawerUserId.Equals("")) && model.FromBusDt == null && model.ToBusDt == null && model.CartId == null && model.InvoiceNbr == null)
            {

                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCUST0"));

            }
            // A date range needs both ends, so having just one adds ENTCASH17.
            if ((model.FromBusDt == null && model.ToBusDt != null) || (model.FromBusDt != null && model.ToBusDt == null))
            {

                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH17"));

            }
            if (model.FromBusDt != null)
            {

                // Each date that is present is checked on its own by ValidateDate under its own
                // label.
                appErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblBusinessDtFrom, model.FromBusDt ?? DateTime.MinValue));

            }
            if (model.ToBusDt != null)
            {

                appErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblBusinessDtTo, model.ToBusDt ?? DateTime.MinValue));

            }
            if (StringUtil.IsNotNull(model.FromBusDt) && StringUtil.IsNotNull(model.ToBusDt))
            {
                // A from date later than the to date adds ENTUSER11.
                if (DateTime.Compare(StringUtil.ConvertToDateTime(model.FromBusDt), StringUtil.ConvertToDateTime(model.ToBusDt)) > 0)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.UtilSettings.ErrorMessages("ENTUSER11")));
                }
            }
            // A drawer id, cart id or invoice number that was given as 0 adds GEN2001, formatted
            // with that field's label.
            if ((model.CashDrawerId != null) && (Convert.ToInt32(model.CashDrawerId) == 0))
            {
                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("GEN2001"), AppResources.CashDrawerDrawerId));
            }
            if ((model.CartId != null) && (Convert.ToInt32(model.CartId) == 0))
            {
                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("GEN2001"), AppResources.lblCartId));
            }
            if ((model.InvoiceNbr != null) && (Convert.ToInt32(model.InvoiceNbr) == 0))
            {
                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("GEN2001"), AppResources.lblInvoiceNo));
            }
         
            // ALL users needs both dates. The ENTCLT101 text has every "is" substring replaced
            // with "are" before "Both Dates " is formatted in.
            if (model.CashDrawerUserId == "ALL" && ((model.FromBusDt == null) || (model.ToBusDt == null)))
            {
                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT101").Replace("is", "are"), "Both Dates "));
            }
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }

        }

        /// <summary>
        /// Builds the transaction report. For ALL users it covers the date range. Otherwise it
        /// covers the drawer id in the first dash-separated part of grid_argument. It then hands
        /// the report to ShowOrPrintReport, whose URL is passed to the view through
        /// ViewBag.javascript.
        /// </summary>
        private ActionResult TransactionInquiryViewReport(IFormCollection incommingFormCollection, TransactionInquiryVM model)
        {
            // Captures the session context up front so it can be restored after the report calls.
            SessionContext orgSessionContextObj = webContext.ToSessionContext();
            string reportData = "";
          
            // A null AppType becomes "" before it goes to either report generator.
            model.AppType = StringUtil.IsNotNull(model.AppType)? model.AppType:"";
            if (model.CashDrawerUserId == "ALL")
            {
                     // FromBusDt.Value and ToBusDt.Value throw if either date is missing on this
                     // path.
                     reportData = _EntGenerateReport.generateTransactionEnquiryForAlluser (model.FromBusDt.Value, model.ToBusDt.Value, webContext.ToSessionContext(), model.AppType);
            }
            else
            {
                reportData = _EntGenerateReport.generateTransactionEnquiry(StringUtil.ConvertToInt(model.grid_argument.Split('-')[0]), webContext.ToSessionContext(), model.AppType);
            }
     
            string url = "";
            AppErrors appErrors = new AppErrors();
            appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(reportData, AppResources.CashDrawerTransationDetail, "D", Constants.UtilSettings.AppUrl, out url, webContext));
           
            // Puts the session values captured at the start back into webContext.
            webContext.FromSessionContextVO(orgSessionContextObj);
            ViewBag.javascript = url;

            // The grid stays visible after the report opens. Any report errors are added to
            // ModelState.
            model.isDisplayGrid = true;
            _CoreUtil.setModelErrors(appErrors, ModelState);
            return View("TransactionInquiry", model);
        }

        /// <summary>
        /// Builds the vehicle-by-GL report through the IRP query service, which sets
        /// isGLVehicleDataFound through ref. For ALL users it re-runs the drawer search over the
        /// date range. Otherwise it reports on the drawer id taken from grid_argument.
        /// </summary>
        private ActionResult TransactionInquiryVehicleByGL(IFormCollection incommingFormCollection, TransactionInquiryVM model)
        {
            SessionContext orgSessionContextObj = webContext.ToSessionContext();
            string reportData = string.Empty;
            Boolean isGLVehicleDataFound = false;
            AppErrors appErrors = new AppErrors();
            if (model.CashDrawerUserId == "ALL")
            {
                int qryTotalRows = -1;
                DataSet ds = null;
                // For ALL users the office id is taken from the second dash-separated part of
                // grid_argument. Only page 1 of BLOCK_SIZE rows is fetched and passed to the
                // report.
                ds = _cashDrawerQueryService.searchByCashDrIdUserId(0, string.Empty, model.FromBusDt.Value, model.ToBusDt.Value, model.grid_argument.Split('-')[1], 1, "CASH_DR_ID", SortDirection.ASC, StringUtil.ConvertToInt(Constants.UtilSettings.BLOCK_SIZE), ref qryTotalRows);
                reportData = _irpQueryService.getAllsupplementforTransactionInquiryForAllUser(ds, ref isGLVehicleDataFound);
            }
            else
            {
                reportData = _irpQueryService.getAllsupplementforTransactionInquiry(StringUtil.ConvertToInt(model.grid_argument.Split('-')[0]), ref isGLVehicleDataFound);
            }
            // When the service returns an empty report, nothing is shown and no error is added.
            if (reportData.Trim() != string.Empty)
            {
                string url = "";
                appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(reportData, AppResources.lblViewVehicelByGL, "D", Constants.UtilSettings.AppUrl, out url, webContext));
                webContext.FromSessionContextVO(orgSessionContextObj);
                // When no vehicle data was found, any errors from ShowOrPrintReport are discarded
                // and replaced by GEN1355 alone.
                if (!isGLVehicleDataFound)
                {
                    appErrors = new AppErrors();
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1355));
                }
                ViewBag.javascript = url;
            }
            // Whatever the outcome, the grid stays visible and the collected errors go into
            // ModelState.
            model.isDisplayGrid = true;
            _CoreUtil.setModelErrors(appErrors, ModelState);
            return View("TransactionInquiry", model);
        }
        #endregion Private Methods
    }
}
