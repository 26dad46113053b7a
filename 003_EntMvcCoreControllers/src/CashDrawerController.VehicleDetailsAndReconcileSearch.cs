/*
 * Serves the cash drawer screens. It returns a paged vehicle-transaction grid for one drawer, or
 * for all drawers in a date range, and exports the same data to Excel. It also shows the
 * cheque-details report on the hold and maintain pages, and runs the reconcile search page with
 * its grid of held drawers. The grid actions read DataTables paging fields from the request and
 * answer with JSON holding sEcho, totals and string-array rows. getCashDrawerVehicleDetails hands
 * parsing of the dash-separated drawer argument to getvehicledetail, which picks one of two query
 * paths before the IRP service shapes the rows. Across requests, state travels through webContext
 * snapshots and TempData, which carries the selected reconcile row through a redirect.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Core.Models;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Core.Extensions;
using Microsoft.AspNetCore.Http;
using Utility.Core.Models.CashDrawer;
using static Utility.Standard.Util.Constants.IrpSettings;
using EntMvc.Core.Controllers;
using static Utility.Standard.Util.Constants;

namespace EntMvc.Core.Controllers
{
    [SecurityURlCopyValidateAttribute("CashDrawerViewVehicleDetail,CashDrawerTransReport")]
    public partial class CashDrawerController : BaseController
    {
        /// <summary>
        /// IRP service that turns raw supplement DataSets into tuples holding the shaped DataSet, a
        /// message string and AppErrors.
        /// </summary>
        private readonly IIRPQueryService _irpQueryService;
        /// <summary>
        /// Evaluates to "CashDrawer"; used as the controller route value in RedirectToAction.
        /// </summary>
        public static string ControllerName { get; } = nameof(CashDrawerController).Replace("Controller", "");
        private Utility.Standard.Util.AppLogger logger = new AppLogger(typeof(CashDrawerController));

        /// <summary>
        /// Reads the drawer argument and paging state from the request, fetches one block of rows,
        /// and returns DataTables JSON. When getvehicledetail returns null because of a message, it
        /// renders the vehicle detail view instead.
        /// </summary>
        public ActionResult getCashDrawerVehicleDetails(JQueryDataTableParamModel param)
        {
            DataSet dataSet = null;
            BaseViewModel model = new BaseViewModel();
            string buttonClickColumnValue = string.Empty;
            // Expected as either "<id>-..." for one drawer or "ALL-<from>TO<to>-<third segment>"
            // for every drawer in a range.
            string argument = Request.Form["CashDrawerId"].ToString().Trim();
            int totalCount = 0;
            string sortExpression = string.Empty;
            int currentIndex;
            SortDirection sortDirection = SortDirection.Ascending;
            // The order matches the grid's column indexes, which map the sort column, and the
            // order of values in each row built below.
            String[] columns = { "Payer_CAN", "SUP_NBR", "INV_NBR", "PAY_DT", "PAY_NAME", "TRANSACTION_DESC", "TRANSACTION_KEY", "VEH_DESC", "VIN", "TRANSACTION_TOTAL", "CASH_DR_USER" };

            //Get the sortExpression and sortDirection passed by DataTable to a UtilDTControl and Call the GetSortExpressionsForDataTable method for the same.
            _CoreUtil.getSortExpressionsForDataTable(Request, param, columns, out sortExpression, out sortDirection);

            // With no column sort requested, rows are ordered by drawer id.
            if (StringUtil.isBlank(sortExpression))
            {
                sortExpression = "CASH_DR_ID";
            }
            // Converts the DataTables row offset to a 1-based block number by integer division, so
            // with a BlockSize of 10 an iDisplayStart of 20 gives 3.
            currentIndex = param.iDisplayStart / UtilSettings.BlockSize + 1;
            // totalCount is filled by the query service through ref and becomes the grid total.
            dataSet = getvehicledetail(argument, model, currentIndex, sortExpression, sortDirection, ref totalCount);
            if (dataSet != null)
            {
                // Every column is read as a string. PAY_DT is parsed and reformatted so the grid
                // shows the common date format.
                var result = from t in dataSet.Tables[0].AsEnumerable()
                             select new string[]
                             {
                                    t.Field<string>("Payer_CAN"),
                                    t.Field<string>("SUP_NBR"),
                                    t.Field<string>("INV_NBR"),
                                    StringUtil.DateToString(StringUtil.ConvertToDateTime(t.Field<string>("PAY_DT"))),
                                    t.Field<string>("PAY_NAME"),
                                    t.Field<string>("TRANSACTION_DESC"),
                                    t.Field<string>("TRANSACTION_KEY"),
                                    t.Field<string>("VEH_DESC"),
                                    t.Field<string>("VIN"),
                                    t.Field<string>("TRANSACTION_TOTAL"),
                                    t.Field<string>("CASH_DR_USER")
                             };
                // Both totals are the overall match count, so the grid can page past the first block.
                int displayCount = totalCount;

                return Json(new { sEcho = param.sEcho, iTotalRecords = displayCount, iTotalDisplayRecords = displayCount, aaData = result, IsAdd = false });
            }
            else
                return View("CashDrawerViewVehicleDetail", model);
        }
        /// <summary>
        /// Returns the shaped DataSet for one block. As side effects it sets
        /// model.SearchDataForInquiry and ModelState errors, and it returns null whenever the IRP
        /// service reports a message.
        /// </summary>
        private DataSet getvehicledetail(string argument, BaseViewModel model, int currentIndex, string sortExpression, SortDirection sortDirection, ref int totalCount)
        {
            int blockSize = StringUtil.ConvertToInt(UtilSettings.BLOCK_SIZE);
            // Segments are split on '-', so the dates in the ALL form use '.' as the separator and
            // are turned back into '/' before parsing.
            string[] arguments = argument.Split('-');
            DataSet dataSet = null;
            string errorMessage = "";

            Tuple<System.Data.DataSet, string, AppErrors> resultTuple = null;

            // Build a transaction detail - supplement vo list
            if (arguments[0] != "ALL")
            {
                // Convert.ToInt32 throws a FormatException when the first segment is not numeric.
                int CashDrId = Convert.ToInt32(arguments[0]);
                MvCashDrDto mvCashDrStartDto = _cashDrawerQueryService.getCasgDrDtoByCashDrId(CashDrId);
                // Only the requested block is fetched, sized by BLOCK_SIZE, while totalCount
                // receives the overall count.
                DataSet originalDataSet = _cashDrawerQueryService.getAllsupplementforTransactionInquiry(mvCashDrStartDto.CashDrId, currentIndex, sortExpression, sortDirection, blockSize, ref totalCount);
                // The final flag is false for the grid; ExportToExcel passes true.
                resultTuple = _irpQueryService.getTransactionDetailForVehicels(originalDataSet, mvCashDrStartDto, webContext.UserLanguagePref, false);

            }
            else
            {
                // Splits "<from>TO<to>" into the start date at index 0 and the end date at index
                // 1.
                string[] type = arguments[1].Split(new string[] { "TO" }, StringSplitOptions.None);
                DataSet originalDataSet = null;
                // Drawer id 0 and an empty user id are passed. The third posted segment takes the
                // slot where ExportToExcel passes webContext.OfficeId.
                originalDataSet = _cashDrawerQueryService.searchByCashDrIdUserId(0, string.Empty,
                                   StringUtil.ConvertToDateTime(type[0].Replace(".", "/")),
                                   StringUtil.ConvertToDateTime(type[1].Replace(".", "/")),
                                   arguments[2].ToString(),
                                   currentIndex, sortExpression, sortDirection, blockSize, ref totalCount);
                resultTuple = _irpQueryService.getTransactionDetailForVehicelsForAllUser(originalDataSet, false);

            }
            // Check to see if there is an error 
            if (resultTuple != null)
            {
                // Item1 is the row set, Item2 a message text and Item3 the collected errors.
                if (resultTuple.Item1 != null)
                {
                    dataSet = resultTuple.Item1;
                }
                if (resultTuple.Item2 != string.Empty) { errorMessage = resultTuple.Item2; }
                if (resultTuple.Item3 != null && resultTuple.Item3.isErrorFound())
                {
                    _CoreUtil.setModelErrors(resultTuple.Item3, ModelState);
                }
            }

            // A non-empty message wins over the rows. The message is kept on the model and the
            // rows are dropped, so the caller renders the view.
            if (errorMessage != string.Empty)
            {
                model.SearchDataForInquiry = errorMessage;
                dataSet = null;
            }
            else
            {
                // An empty first table adds ENTCLT104 to ModelState, but the empty set is still
                // returned, so the grid receives zero rows.
                if (dataSet.Tables[0].Rows.Count == 0)
                {
                    AppErrors errors = new AppErrors();
                    errors.addAppError(UtilSettings.ErrorMessages("ENTCLT104"));
                    _CoreUtil.setModelErrors(errors, ModelState);
                }
            }
            return dataSet;
        }
        /// <summary>
        /// Builds the report content and passes it to ShowOrPrintReport for Excel. The content is
        /// either the stored inquiry message or the Item2 text the IRP service returns when called
        /// with its flag set to true.
        /// </summary>
        private ActionResult ExportToExcel(BaseViewModel model)
        {
            SessionContext session = webContext.ToSessionContext();
            AppErrors errors = new AppErrors();
            int blockSize = StringUtil.ConvertToInt(UtilSettings.BLOCK_SIZE);
            string htmlString = "";
            string filePath = "";
            // A message saved earlier by getvehicledetail is exported directly, without querying
            // again.
            if (model.SearchDataForInquiry != null)
                htmlString = model.SearchDataForInquiry;
            else
            {
                int totalCount = 0;
                // arguments[1] is read before the branch, so grid_argument needs at least two
                // dash-separated segments in both cases.
                string[] arguments = model.grid_argument.Split('-');
                String[] type = arguments[1].Split(new String[] { "TO" }, StringSplitOptions.None);

                if (arguments[0] == "ALL")
                {
                    DataSet originalDataSet = null;
                    DataSet dataSet = null;
                    originalDataSet = _cashDrawerQueryService.searchByCashDrIdUserId(0, string.Empty,
                                StringUtil.ConvertToDateTime(type[0].Replace(".", "/")),
                                StringUtil.ConvertToDateTime(type[1].Replace(".", "/")),
                                webContext.OfficeId, -1, "CASH_DR_ID", SortDirection.Ascending, blockSize, ref totalCount);

                    // build transaction report here
                    Tuple<System.Data.DataSet, string, AppErrors> resultTuple = _irpQueryService.getTransactionDetailForVehicelsForAllUser(originalDataSet, true);

                    if (resultTuple != null)
                    {
                        if (resultTuple.Item1.Tables[0].Rows.Count != 0)
                        {
                            dataSet = resultTuple.Item1;
                        }
                        // The service's Item2 text becomes the report content.
                        if (resultTuple.Item2 != string.Empty) { htmlString = resultTuple.Item2; }
                    }

                }
                else
                {
                    // A value of 0 skips the lookup, which leaves htmlString empty for the report
                    // call.
                    int CashDrId = StringUtil.ConvertToInt(arguments[0]);
                    DataSet detailedResult = null;
                    if (CashDrId != 0)
                    {
                        _ = new List<TransactionInquiryDetailVO>();
                        TransactionInquiryDetailVO detail = new TransactionInquiryDetailVO();
                        MvCashDrDto mvCashDrStartDto = _cashDrawerQueryService.getCasgDrDtoByCashDrId(CashDrId);
                        // Same call as the grid path, but with block index -1 and an unsorted
                        // order.
                        DataSet originalDataSet = _cashDrawerQueryService.getAllsupplementforTransactionInquiry(mvCashDrStartDto.CashDrId, -1, "CASH_DR_ID", SortDirection.Unsorted, blockSize, ref totalCount);
                        Tuple<System.Data.DataSet, string, AppErrors> resultTuple = _irpQueryService.getTransactionDetailForVehicels(originalDataSet, mvCashDrStartDto, webContext.UserLanguagePref, true);

                        if (resultTuple != null)
                        {
                            if (resultTuple.Item1.Tables[0].Rows.Count != 0)
                            {
                                detailedResult = resultTuple.Item1;
                            }
                            if (resultTuple.Item2 != string.Empty) { htmlString = resultTuple.Item2; }
                        }
                    }
                }
            }

            // "excel" selects the output type. The generated file location comes back through
            // filePath, and any errors are merged into errors.
            errors.addAppErrors(_CoreUtil.ShowOrPrintReport(htmlString, "excel", "D", UtilSettings.AppUrl, out filePath, webContext));

            // Restores the session values captured at the start, after the report call.
            webContext.FromSessionContextVO(session);
            // The page script generateRegisteredVehicles receives the file path so the browser can
            // fetch the export.
            ViewBag.javascript = "generateRegisteredVehicles('" + filePath + "')";
            _CoreUtil.setModelErrors(errors, ModelState);

            return View("CashDrawerViewVehicleDetail", model);
        }
        /// <summary>
        /// Shows the cheque-details report built from hfCheckDetailFilePath, or raises ENTPAY77
        /// when that field is blank. It then rebuilds the dropdown lists the posted model lacks and
        /// returns the maintain view or the hold view depending on the IRP function.
        /// </summary>
        private ActionResult CashDrawerHoldMaintain_CheckDetails(IFormCollection incommingFormCollection, CashDrawerHoldVM model)
        {
            SessionContext session = webContext.ToSessionContext();
            string argument = model.CashDrawerId; int cashDrId = 0;
            if (argument != null)
            {
                string[] arguments = argument.Split('-');
                cashDrId = StringUtil.ConvertToInt(arguments[0]);
            }

            AppErrors errors = new AppErrors();
            if (StringUtil.isNotBlank(model.hfCheckDetailFilePath))
            {
                string filePath = "";
                string reportTitle = "Cheque Details Summary";
                // The hidden field's content is passed as the report body under the title "Cheque
                // Details Summary".
                errors.addAppErrors(_CoreUtil.ShowOrPrintReport(model.hfCheckDetailFilePath, reportTitle, "D", UtilSettings.AppUrl, out filePath, webContext));
                webContext.FromSessionContextVO(session);
                ViewBag.JavaScript = filePath;

            }
            else
            {
                errors.addAppError(UtilSettings.ApplicationMessages("ENTPAY77"));
            }

            _CoreUtil.setModelErrors(errors, ModelState);


            // The reason codes come from the RESNCODE code table in the user's language. The same
            // list instance is assigned to every reconcile row.
            List<SelectListItem> ReconRsnCodeList = AppUtil.getSelectListItemsWithCode
                (_CodeTableQueryService.getAllCodeTable("RESNCODE", webContext.UserLanguagePref), true, "").ToSelectListItems();
            foreach (MvCdReconPayTypeVM list in model.MvCdReconPayTypeVMList)
            {
                list.ReasonCodeList = ReconRsnCodeList;
            }

            // Canadian jurisdictions keep a second row list, which needs the same reason codes.
            if (Utility.Standard.Util.Constants.IsCanadianJurisdiction)
            {
                foreach (MvCdReconPayTypeVM list in model.MvCdReconPayTypeVMListForCa)
                {
                    list.ReasonCodeList = ReconRsnCodeList;
                }
            }
            model.BankCodeList = bindbankddl().ToSelectListItems();


            // CASH_DRAWER_MAINTAIN, compared without regard to case, selects the maintain page;
            // every other function gets the hold page.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CASH_DRAWER_MAINTAIN"))
            {
                return View(ControllerConstants.DisplayPage.CashDrawerMaint.ToString(), model);
            }
            else
            {
                return View(ControllerConstants.DisplayPage.CashDrawerHold.ToString(), model);
            }
        }
        /// <summary>
        /// Entry point for the reconcile search page. A first load builds the search view, Quit
        /// leaves, and GridSelect redirects with the chosen row. For SelectLocation and any other
        /// button, rtnr stays null and is returned as is.
        /// </summary>
        public ActionResult HandleReconcileCashDrawerSearch(IFormCollection incommingFormCollection)
        {
            logger.info("Entering HandleReconcileCashDrawerSearch");
            CashDrawerHoldVM model = new CashDrawerHoldVM();
            // Blocks until model binding from the request completes. The binding result itself is
            // not checked.
            TryUpdateModelAsync(model).Wait();
            ActionResult rtnr = null;

            if (IsPostBack)
            {

                switch (model.form_button_Name)
                {
                    case Buttons.Quit:
                        return Quit();
                    case Buttons.SelectLocation: /* current button is being handled in the ProcessRequest method*/
                        break;
                    case Buttons.GridSelect:
                        logger.info("HandleReconcileCashDrawerSearch(), Button Clicked= GridSelect");
                        rtnr = Reconcile_GridSelect();
                        break;
                    default:
                        break;
                }
            }
            else
            {
                logger.info("HandleReconcileCashDrawerSearch(), IsPostBack = false");
                rtnr = InitializeReconcileSearch();

            }

            logger.info("Exiting HandleReconcileCashDrawerSearch");
            return rtnr;
        }
        /// <summary>
        /// TempData keeps the selected grid argument for the next request, which is the redirect to
        /// ProcessRequest with the ReconcileCashDrawer page.
        /// </summary>
        private ActionResult Reconcile_GridSelect()
        {

            string gridSelect = Request.Form["grid_argument"].ToString(); //Argument with the selected record
            TempData["Reconcile_Arguments"] = gridSelect;

            return RedirectToAction("ProcessRequest", ControllerName, new
            { displayPage = ControllerConstants.DisplayPage.ReconcileCashDrawer });
        }
        /// <summary>
        /// Maps location id to location name for a dropdown. Dictionary.Add throws if the service
        /// returns the same LocId twice.
        /// </summary>
        private Dictionary<string, string> bindLocationDdl()
        {
            //bind a dictionary with all locations
            var list = _CdLocationQueryService.getCdLocationDtoList(string.Empty, string.Empty, string.Empty, string.Empty, 0, webContext.ToSessionContext());
            /*If the user's irp function is cash drawer deposit, remove batch office from the location code dropdown.*/
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CASH_DR_DEPOSIT"))
            {
                // Removes the batch office only when the IRP function is CASH_DR_DEPOSIT.
                list = list.Where(a => a.LocId != Utility.Standard.Util.Constants.UtilSettings.BatchOfficeLocation).ToList();
            }
            var d = new Dictionary<string, string>();
            foreach (CdLocationDto dto in list)
            {
                d.Add(dto.LocId, dto.LocName);
            }


            var dict = d;
            return dict;
        }
        /// <summary>
        /// Builds a fresh search model with the location list preselected to the user's location.
        /// It moves pending session errors into ModelState and disables the service location field
        /// for users outside the collection roles.
        /// </summary>
        private ActionResult InitializeReconcileSearch()
        {
            logger.info("Entering InitializeReconcileSearch");
            CashDrawerHoldVM model = new CashDrawerHoldVM();
            var dict = bindLocationDdl();
            /*Bind the bind dropdown with dictionary.*/
            model.LocationList = AppUtil.getSelectListItemsWithCode(dict, false, webContext.LocId).ToSelectListItems();

            // Here the batch office is removed for every function, so it never appears on this
            // search page.
            model.LocationList = model.LocationList.Where(a => a.Value != Utility.Standard.Util.Constants.UtilSettings.BatchOfficeLocation).ToList();

            List<string> disableProp = new List<string>();
            string[] roles = IrpSettings.SuperRoles.Split(',');
            string[] LBPRoles = UtilSettings.RoleLBP.Split(',');
            string[] CollectionRoles = UtilSettings.CollectionRoles.Split(',');
            model.isDisplay = true;

            // Errors queued in the web context are copied into ModelState and then cleared, so
            // each is shown only once.
            if (AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
            {
                _CoreUtil.setModelErrors(webContext.AppErrors.Get(), ModelState);
                webContext.AppErrors.Clear();
            }

            // The role is compared without regard to case against each comma-separated entry of
            // CollectionRoles; with no match, ServiseLoc is disabled.
            if (!StringUtil.equalsIgnoreCaseOr(webContext.Role, CollectionRoles))
            {
                disableProp.Add("ServiseLoc");
            }

            model.setDisableProp(disableProp);
            logger.info("Exiting InitializeReconcileSearch");
            return View("ReconcileCashDrawerSearch", model);
        }
        /// <summary>
        /// Returns held ('H') drawers at the user's location as grid JSON. If open ('O') drawers
        /// exist at that location and a message is raised, the JSON carries no rows and the message.
        /// </summary>
        public ActionResult bindGridView(JQueryDataTableParamModel param)
        {

            CashDrawerHoldVM model = new CashDrawerHoldVM();
            String locid = webContext.LocId;
            // Held drawers are fetched before the open-drawer check, even when the check replaces
            // them with a message.
            List<ReconcileCashDrawerVO> data = _cashDrawerQueryService.cashDrawersToReconcile(locid, "H", webContext.IrpFunction, webContext.ToSessionContext());

            // Counts open drawers at the same location.
            int RecordCount = _cashDrawerQueryService.countOpenCashDrawers(webContext.LocId, "O");
            if (RecordCount > 0)
            {
                AppErrors errors = new AppErrors();
                // Only the setting values E, W or O raise ENTCASH18, naming the location. Any
                // other value adds no message, so the held rows are still returned.
                string sendJobToBackground = UtilSettings.CashDrawerHoldAllRecon;
                CdLocationDto dto = _CdLocationQueryService.getCdLocationDto(webContext.LocId);
                string locName = dto.LocName;
                if (StringUtil.equalsIgnoreCaseOr(sendJobToBackground, new string[] { "E", "W", "O" }))
                    errors.addAppError(UtilSettings.ApplicationMessages("ENTCASH18", new string[] { locName }));

                // When the message is present, the grid receives zero rows along with the message
                // text.
                if (AppUtil.extractErrors(errors) != null)
                    return Json(new { sEcho = param.sEcho, iTotalRecords = 0, iTotalDisplayRecords = 0, aaData = new string[0][], message = errors.extractString() });
            }


            // The first column joins the drawer id and location id, so drawer 15 at location A1
            // gives "15-A1". Amounts use two decimals, so 12.5 shows as "12.50". The empty string
            // fills a column with no data value.
            IEnumerable<string[]> result = from c in data
                                           select new string[] { c.CashDrId.ToString() + "-" + c.LocId.ToString(),
                                                                 c.UserId,
                                                                 c.StartFlAmtUsd.ToString("0.00"),
                                                                 StringUtil.DateToString(c.ReconDt),
                                                                   c.PayRecAmtUsd.ToString("0.00"),
                                                                 c.ReconcileId.ToString(),
                                                                 c.BankCode,
                                                                 string.Empty,
                                                                 c.CashDrId.ToString()
                                           };
            // Canadian jurisdictions get 11 columns instead of 9, with each local-currency amount
            // placed before its USD amount.
            if (Utility.Standard.Util.Constants.IsCanadianJurisdiction)
            {
                result = from c in data
                         select new string[] { c.CashDrId.ToString() + "-" + c.LocId.ToString(),
                                                                 c.UserId,
                                                                 c.StartFlAmt.ToString("0.00"),
                                                                 c.StartFlAmtUsd.ToString("0.00"),
                                                                 StringUtil.DateToString(c.ReconDt),
                                                                 c.PayRecAmt.ToString("0.00"),
                                                                  c.PayRecAmtUsd.ToString("0.00"),
                                                                 c.ReconcileId.ToString(),
                                                                 c.BankCode,
                                                                 string.Empty,
                                                                 c.CashDrId.ToString()
                         };
            }
            // All matching drawers are returned at once, so both totals equal the list size and no
            // server paging takes place.
            int displayCount = data.Count;
            return Json(new { sEcho = param.sEcho, iTotalRecords = displayCount, iTotalDisplayRecords = displayCount, aaData = result, IsAdd = false });

        }
    }

}
