/*
 * Runs the permit details page for the permit, supplement and transaction in the session context,
 * under functions such as CPR, RPT, RWC, HPT, UPDATE_PERMIT and the BULK_CPR and BULK_HPT actions.
 * On first load Page_Load calls initializeComponent and fillAccDetails before fillAllDetails,
 * because the saved values loaded last select drop-down items and overwrite defaults that the
 * earlier calls set up. ProceedBtn_Click runs the RWC checks, the special-field and page checks,
 * the override prompts and the service edits. It then either proceeds at once or shows the
 * confirmation panel. btnProceedConfm_Click inserts or updates the permit, then redirects by
 * category and function.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using GenServiceLayer.service;
using GenServiceLayer.Util;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.Routing.VO;
using GenUtil.Dto.vo;
using GenUtil.DuplicatChequeProvider.dal.GenDalUtil;
using GenUtil.Util;
using GenUtil.Util.CustomControls;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using PermitServiceLayer.Util.framework;
using PermitUICOutbound.Service;
using PermitWebApp.CommonUsage;
using PermitWebApp.UserControl;
using WebApp.UserControl;
using Constants = GenUtil.Util.Constants;
using FromDate = PermitGenUtil.Util.CustomControls.FromDate;
using ODOWConstants = GenUtil.Util.OO.ODOWConstants;
using ODOWSettings = GenUtil.Util.OO.ODOWSettings;

#endregion

namespace WebApp.Permit
{
    using Resources = global::Resources.Text;

    public partial class PermitDetails : McsPage
    {
        /// <summary>
        /// One logger shared by every request to this page; it writes only the entry and exit debug
        /// lines of the main handlers.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(PermitDetails));
        public string helpDic;

        /// <summary>
        /// Reads help text from the application-wide HttpRuntime cache under the key
        /// "&lt;OOHelpPageName.GENERAL&gt;_&lt;user language preference&gt;". On a miss it calls
        /// CreateOOHelpCatch and reads the same key again. That call has to store this exact key,
        /// or the second ToString has nothing to read. Because the key includes the language, each
        /// language preference gets its own cached entry.
        /// </summary>
        public string HelpDic
        {
            get
            {
                if (HttpRuntime.Cache[
                        PermitGenUtil.Util.OdowUtil.OOHelpPageName.GENERAL + "_" + UtilSettings.SessionContext.UserLanguagePref] !=
                    null)
                {
                    return
                        HttpRuntime.Cache[
                                PermitGenUtil.Util.OdowUtil.OOHelpPageName.GENERAL + "_" +
                                UtilSettings.SessionContext.UserLanguagePref]
                            .ToString();
                }
                // The cache fill runs only when this user's language key is missing, and the
                // result is read back straight afterwards.
                PermitGenUtil.Util.OdowUtil.CreateOOHelpCatch();
                return
                    HttpRuntime.Cache[
                            PermitGenUtil.Util.OdowUtil.OOHelpPageName.GENERAL + "_" +
                            UtilSettings.SessionContext.UserLanguagePref]
                        .ToString();
            }
        }

        /// <summary>
        /// Header checkbox handler for the bulk selection grid. A row box becomes checked only when
        /// the header is checked and that row box is both visible and enabled. Every other row box
        /// is cleared, so unchecking the header clears all rows and hidden or disabled rows are
        /// never left checked.
        /// </summary>
        protected void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            var chkBxHeader = sender as CheckBox;

            foreach (GridViewRow row in gvPermitsSelection.Rows)
            {
                // Assumes every grid row holds a control with ID chkSelect; the cast result is
                // used without a null check.
                var chkBxSelect = (CheckBox)row.FindControl("chkSelect");

                if (chkBxHeader.Checked && chkBxSelect.Visible && chkBxSelect.Enabled)
                {
                    chkBxSelect.Checked = true;
                }
                else
                {
                    chkBxSelect.Checked = false;
                }
            }
        }

        /// <summary>
        /// Sets up the special field control in PreInit, which runs before the Load stage, so the
        /// control already knows its mode, screen and permit when Page_Load and fillAllDetails bind
        /// data to it. The permit code and sequence come from the permit type definition that is
        /// current for the session's permit code, and that definition is used without a null check.
        /// </summary>
        protected void Page_PreInit(object sender, EventArgs e)
        {
            SessionContext context = ODOWSettings.SessionContext;
            var master = Master;
            CdPermitTypesDto cdPermitTypesDto = odowServiceLocator.getCdPermitTypesService()
                .getCdPermitTypesDtoCompleteStatusInCurrentDate(ODOWSettings.BaseJuris, context.PermitCd);
            UCSpecialFieldViewEditPMTDET.ViewMode = PermitGenUtil.Util.CustomControls.UCViewMode.EditMode;
            // ScreenId 301 and UserControlId 401 are passed back as lookup keys for every
            // special-field value list read in this page, so changing them changes which stored
            // values are found.
            UCSpecialFieldViewEditPMTDET.ScreenId = 301;
            UCSpecialFieldViewEditPMTDET.UserControlId = 401;
            UCSpecialFieldViewEditPMTDET.PermitCode = cdPermitTypesDto.PermitCd;
            UCSpecialFieldViewEditPMTDET.PermitSequence = cdPermitTypesDto.PermitSeqNbr;
            // Under RPT, RWC and UPDATE_PERMIT the special fields are shown read-only. Every other
            // function leaves them editable in EditMode.
            if (context.getIrpFunction() == "RPT" || context.getIrpFunction() == "RWC" ||
                context.IrpFunction.Equals("UPDATE_PERMIT"))
            {
                UCSpecialFieldViewEditPMTDET.setReadOnly = true;
            }
        }


        /// <summary>
        /// Runs on every request. It registers the proceed button and the tab handler, and on the
        /// first load only it fills every control from the session context and services.
        /// SetVisibilities runs after that block on postbacks too, so its visibility and lock rules
        /// are reapplied on each request before the control event handlers of that postback run.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.debug("Entering in PermitDetails.Page_Load()");
            SessionContext context = ODOWSettings.SessionContext;
            // ToolkitScriptManager derives from ScriptManager; RegisterPostBackControl makes
            // ProceedBtn send a full postback instead of a partial one. FindControl has to find a
            // control with this ID on the master page, because the result is used without a null
            // check.
            var ProceedBtn_ScriptManager =
                Master.FindControl("ScriptManager1") as ToolkitScriptManager;
            ProceedBtn_ScriptManager.RegisterPostBackControl(ProceedBtn);

            // Event subscriptions are not kept between requests, so the tab click handler is
            // attached again on each one, postbacks included.
            TransactTabMenu.TabClick += TransactTabMenu_TabClick;
            // The CPR branch repeats the registration only when the load dimensions are unchanged,
            // the date or route changed, and ENABLE_ROUTE_PBS_LIST_ROUTING is "Y".
            // btnProceedConfm_Click tests the same conditions to send the user on to automated
            // routing.
            if (StringUtil.equalsIgnoreCase(context.IrpFunction, "CPR"))
            {
                if (!context.LoadDimensionChange)
                {
                    if (context.DateChange || context.RouteChange)
                    {
                        var cdPDto = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.getPermitCd().Trim(), PermitPropertyID.ENABLE_ROUTE_PBS_LIST_ROUTING, context.PermitSeqNbr);
                        if (cdPDto != null && cdPDto.getPropertyValue().Equals("Y"))
                        {
                            ProceedBtn_ScriptManager.RegisterPostBackControl(ProceedBtn);
                        }
                    }
                }
            }

            if (!Page.IsPostBack)
            {
                setPageTitle(Resources.ttlPermitDetails);
                // Errors queued in the session by an earlier page are copied into a local list,
                // and the session list is then cleared so they are shown once. SetValidateMessage
                // near the end of this block displays them.
                var errors = new AppErrors();
                errors.addAppErrors(context.AppErrors);
                context.AppErrors.clear();

                // Internal users get the "General" help page and external users get
                // "GeneralExternal".
                var url = context.IsInternal ? "General" : "GeneralExternal";
                HelpUtil.setHelpLink(btnHelp, context, url);
                // Enter in the main panel presses ProceedBtn, and Enter in the confirmation panel
                // presses btnProceedConfm.
                AppUtil.setDefaultButton(MainPnl, ProceedBtn);
                AppUtil.setDefaultButton(pnlConfirm, btnProceedConfm);
                // Sets defaults such as today's start date, a count of 1 and the drop-down lists.
                // It must run before fillAccDetails and fillAllDetails, which select items in
                // these lists and overwrite these defaults with saved values.
                initializeComponent();
                // VCE permits get the request header text prefixed to the page header built from
                // the trimmed permit code and sequence.
                if (context.PermitCategory == ODOWConstants.PermitCategory.VCE)
                {
                    RightHdr.Text = Resources.HdrRequest + " - " +
                                    PermitServiceUtil.getPageHeader(context.getPermitCd().Trim(),
                                        context.PermitSeqNbr);
                }
                else
                {
                    RightHdr.Text = PermitServiceUtil.getPageHeader(context.getPermitCd().Trim(),
                        context.PermitSeqNbr);
                }
                // UPDATE_PERMIT gets a status list drawn from code table OOPMTSTS. For VCE only
                // codes "I" and "D" are kept; for every other category "C", "E", "DR", "T" and "D"
                // are removed and everything else is kept.
                if (context.IrpFunction.Equals("UPDATE_PERMIT"))
                {
                    List<CodeTableDto> codeTableDtos = GenServiceFactory.getCodeTableService()
                        .getAllCodeTable("OOPMTSTS");
                    if (context.PermitCategory.Equals(ODOWConstants.PermitCategory.VCE))
                    {
                        codeTableDtos = codeTableDtos.Where(a => a.TableCode == "I" || a.TableCode == "D").ToList();
                    }
                    else
                    {
                        codeTableDtos = codeTableDtos.Where(a =>
                                a.TableCode != "C" && a.TableCode != "E" && a.TableCode != "DR" && a.TableCode != "T" &&
                                a.TableCode != "D")
                            .ToList();
                    }

                    AppUtil.fillDropdownlistWithoutCode(ddlPermitStatus, codeTableDtos, false, true);
                }
                // Looks up the account client by CAN. When none is found the account panel,
                // mailing addresses, contacts and transaction type stay unfilled, but
                // fillAllDetails still runs.
                var entClientDto = PermitUICOutbound.Service.PermitUICFactory.getEntCustomerService()
                    .getEntClientDtoByCan(context.getCan());
                if (entClientDto != null)
                {
                    fillAccDetails(entClientDto);
                }
                fillAllDetails();
                // The bulk selection grid is filled only for the BULK_CPR and BULK_HPT actions,
                // matched without regard to case.
                if (StringUtil.equalsIgnoreCaseOr(context.CurrentAction, new[]
                {
                    "BULK_CPR",
                    "BULK_HPT"
                }))
                {
                    fillPermitSelection();
                }

                // Called with a dummy sender so the farm plate number box is unlocked or cleared
                // and locked to match the checkbox state that fillAllDetails just loaded.
                FarmPlate_CheckedChange(new object(), new EventArgs());
                var action = new OdowTabAction();
                // Marks the "permit" tab as selected for the current function, then lets
                // OdowTabAction work out the next location and show or hide tabs for this context.
                TransactTabMenu.Select("permit", context.getIrpFunction());
                var currentTab = "permit";
                action.GetNextLocation(context, currentTab);
                action.setTabAction(context);
                action.DoShowHide((ATransactTabMenu)TransactTabMenu, context);
                //Supplement Special Field Values
                var accountNbr = context.getPermitAccountNo();
                var permitCd = context.PermitCd;
                var permitYear = context.PermitCcYy;
                var permitMonth = context.PermitMm;
                var supplementSeqNbr = context.PermitSupSeqNo;
                var supplementNbr = context.SupplementNbr;
                var service =
                    odowServiceLocator.getPermitSpecialFieldValueService();
                var mcsPermitSpecialFieldValueDtoList = new List<McsPermitSpecialFieldValueDto>();
                // For RWC with a session permit year of 0, the special field values are read under
                // the copy-from year. Every other key comes from the session.
                if ((context.getIrpFunction().Equals("RWC")) && (permitYear == 0))
                {
                    mcsPermitSpecialFieldValueDtoList = service.getPermitSpecialFieldValueList(accountNbr, permitCd, context.CopyFrmPermitYear, supplementSeqNbr, supplementNbr,
                        UCSpecialFieldViewEditPMTDET.ScreenId, UCSpecialFieldViewEditPMTDET.UserControlId, permitMonth);
                }
                else
                {
                    mcsPermitSpecialFieldValueDtoList = service.getPermitSpecialFieldValueList(accountNbr, permitCd, permitYear, supplementSeqNbr, supplementNbr,
                        UCSpecialFieldViewEditPMTDET.ScreenId, UCSpecialFieldViewEditPMTDET.UserControlId, permitMonth);
                }
                // When no special field values are stored and the function is CPR or RPT, the
                // lookup is retried under the keys of the previous supplement. All six keys are
                // replaced from getPrevsupplement's result, which is used without a null check.
                if (mcsPermitSpecialFieldValueDtoList.Count == 0 &&
                    StringUtil.equalsIgnoreCaseOr(context.IrpFunction, new[]
                    {
                        "CPR",
                        "RPT"
                    }))
                {
                    var odSupplementDto =
                        odowServiceLocator.getODSupplementService()
                            .getPrevsupplement(accountNbr, permitCd, permitYear, supplementSeqNbr, permitMonth, supplementNbr);
                    accountNbr = odSupplementDto.AccountNbr;
                    permitCd = odSupplementDto.PermitCode;
                    permitYear = odSupplementDto.PermitYear;
                    supplementSeqNbr = odSupplementDto.getSupplimentSeqNbr();
                    supplementNbr = odSupplementDto.SuppNbr;
                    permitMonth = odSupplementDto.PermitMm;
                    mcsPermitSpecialFieldValueDtoList =
                        service.getPermitSpecialFieldValueList(accountNbr, permitCd, permitYear, supplementSeqNbr, supplementNbr,
                            UCSpecialFieldViewEditPMTDET.ScreenId, UCSpecialFieldViewEditPMTDET.UserControlId, permitMonth);
                }
                // Binding happens after fillAllDetails, so this list replaces any list bound there
                // for the copy-from permit.
                UCSpecialFieldViewEditPMTDET.Data = mcsPermitSpecialFieldValueDtoList;
                UCSpecialFieldViewEditPMTDET.DataBind();

                AppUtil.DoWebProLogicForIrpOO(false, true, new WebControl[] { txtAccNo });
                // Shows the errors carried over from the session; its return value is not used
                // here.
                SetValidateMessage(errors);
                // External users have the farm plate controls hidden for VCE permits.
                if (!context.IsInternal)
                {
                    doForExternalUser(context);
                }

                // The page opens on the contacts tab of the main tab container.
                MainPnlContainer.ActiveTab = tpnlContacts;
            }
            SetVisibilities(context);
            logger.debug("Ending in PermitDetails.Page_Load()");
        }

        /// <summary>
        /// Applies visibility, label and lock rules from the current action, category, permit code
        /// and function. It runs on every request after the first-load fill, so a rule set here
        /// wins over values set during that fill. Later rules win over earlier ones; for example,
        /// the RWC block re-locks the start date whatever the category block did.
        /// </summary>
        private void SetVisibilities(SessionContext context)
        {
            string PermitCd = context.PermitCd;

            // Bulk actions show the selection grid, its label and its panel. This runs after
            // fillPermitSelection, which may have hidden them when there were no rows.
            if (StringUtil.equalsIgnoreCaseOr(context.CurrentAction, new String[]
            {
                "BULK_CPR",
                "BULK_HPT",
            }))
            {
                gvPermitsSelection.Visible = true;
                Label1.Visible = true;
                Panel1.Visible = true;
            }

            // BULK_HPT hides the comment panel. ValidatePermitDetails also skips its comment
            // requirement for that action.
            if (StringUtil.equalsIgnoreCase(context.CurrentAction, "BULK_HPT"))
            {
                pnlComment.Visible = false;
            }

            // VCE permits relabel the details for a request. The count box is hidden in favour of
            // the evaluation-only checkbox, both dates are read-only, and the permit number label
            // reads as a VCE number.
            if (StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.VCE))
            {
                hdrPermitDtls.Text = Resources.lblVCERequestDetails;
                lblPermitType.Text = Resources.lblVCEType;
                lblNoOfPmtReq.Text = Resources.lblEvaluationOnly;
                trForPermit.Visible = true;
                txtNoOfPmtReq.Visible = false;
                chkEvaluationOnly.Visible = true;
                ValSpan.Visible = false;

                txtStartDate.ReadOnly = true;
                txtEndDate.ReadOnly = true;
                lblPermitNo.Text = Resources.lblVceNo;
            }
            else if (StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.CERTIFICATE))
            {
                // Certificate codes listed in SingleTripBatchCertificates hide and clear the farm
                // plate option. Other certificates hide the permit and fleet rows and the Find
                // button and show the trTT1 and trTT2 rows. The list is split on commas and
                // compared without trimming, so a spaced entry such as " X" does not match code
                // "X".
                if (ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(context.PermitCd))
                {
                    lblFarmPlatedVeh.Visible = false;
                    lblFarmPlatedVehCol.Visible = false;
                    chkFarmPlatedVeh.Visible = false;
                    chkFarmPlatedVeh.Checked = false;
                }
                else
                {
                    trForPermit.Visible = false;
                    trFleetPermit.Visible = false;
                    btnFind.Visible = false;
                    trTT1.Visible = true;
                    trTT2.Visible = true;
                }
                lblNoOfPmtReq.Text = Resources.lblNoOfCertificatesRequired;
            }
            else if (StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.SVC))
            {
                lblFarmPlatedVeh.Visible = false;
                lblFarmPlatedVehCol.Visible = false;
                chkFarmPlatedVeh.Visible = false;
            }

            // The farm plate checkbox is locked for codes in ANNUAL_TYPES_DISABLE_FARM_PLATE and
            // for every VCE permit.
            if (StringUtil.equalsIgnoreCaseOr(PermitCd, ODOWConstants.ANNUAL_TYPES_DISABLE_FARM_PLATE) ||
                StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.VCE))
            {
                chkFarmPlatedVeh.Enabled = false;
            }
            // Self-issuing single trip codes lock the farm plate option. For the annual-dimensions
            // subtype, and for the enhanced subtype when the user is external, weekend travel is
            // also forced on and locked.
            if (StringUtil.equalsIgnoreCaseOr(PermitCd, ODOWConstants.SELF_ISSUING_SINGLE_TRIP_PERMITS))
            {
                chkFarmPlatedVeh.Enabled = false;
                if (StringUtil.equalsIgnoreCase(PermitCd, ODOWConstants.SingleTripSubtypes.SINGLE_TRIP_GENERAL_LOADS_ANNUAL_DIMENSIONS) ||
                   (!context.IsInternal && StringUtil.equalsIgnoreCase(PermitCd, ODOWConstants.SingleTripSubtypes.SINGLE_TRIP_GENERAL_LOADS_ENHANCED)))
                {
                    chkWeekendTravelRequested.Checked = true;
                    chkWeekendTravelRequested.Enabled = false;
                }
            }

            // UPDATE_PERMIT locks the exemption code, service location, mailing address and
            // contact, shows the status row, and hides Cancel. The count is reset to "1" on every
            // request under this function.
            if (StringUtil.equalsIgnoreCase(context.IrpFunction, "UPDATE_PERMIT"))
            {
                txtExcemptionCd.ReadOnly = true;
                ddlServiceLoc.Enabled = false;
                ddlMailingAddr.Enabled = false;
                trPermitStatus.Visible = true;
                txtNoOfPmtReq.Text = "1";
                ddlContactName.Enabled = false;
                btnCancel.Visible = false;
            }

            // RWC locks the fleet choice and the start date, whose value initializeComponent or
            // fillAllDetails derived from the earlier permit's expiry.
            if (StringUtil.equalsIgnoreCase(context.IrpFunction, "RWC"))
            {
                rblFleetPermit.Enabled = false;
                txtStartDate.ReadOnly = true;
            }

            // The comment asterisk is shown for every category except VCE, SINGLE and CERTIFICATE.
            // Permit code "CF02" shows it whatever its category.
            if (!StringUtil.equalsIgnoreCaseOr(UtilSettings.SessionContext.PermitCategory, new[]
            {
                ODOWConstants.PermitCategory.VCE, ODOWConstants.PermitCategory.SINGLE,
                ODOWConstants.PermitCategory.CERTIFICATE
            })
                || UtilSettings.SessionContext.PermitCd == "CF02")
            {
                CommentAstLbl.Visible = true;
            }
        }

        /// <summary>
        /// External VCE users do not see the farm plate row, and its checkbox is cleared so a
        /// hidden check cannot be saved.
        /// </summary>
        private void doForExternalUser(SessionContext context)
        {
            if (context.PermitCategory == ODOWConstants.PermitCategory.VCE)
            {
                lblFarmPlatedVeh.Visible = false;
                lblFarmPlatedVehCol.Visible = false;
                chkFarmPlatedVeh.Visible = false;
                chkFarmPlatedVeh.Checked = false;
            }
        }

        /// <summary>
        /// Fills the bulk selection grid through GridPager1 with every row as one page (the count
        /// passed as the total, page 1). It then hides the pager so all rows show in one scrolling
        /// div. With no rows the grid, pager, div, label and panel are all hidden.
        /// </summary>
        private void fillPermitSelection()
        {
            var data = getPermitSelectionDs();
            if (data.Count == 0)
            {
                GridPager1.Visible = false;
                gvPermitsSelection.Visible = false;
                scrollingDiv.Visible = false;
                Label1.Visible = false;
                Panel1.Visible = false;
            }
            else
            {
                GridPager1.Execute(data, data.Count, 1, GridPager1.ControlSortDirection, "");
                GridPager1.Visible = false;
                Label1.Visible = true;
                Panel1.Visible = true;
                gvPermitsSelection.Visible = true;
                scrollingDiv.Visible = true;
                // More than ten rows gets a fixed 280px height with vertical scrolling; ten or
                // fewer let the div grow to fit. For example, 11 rows scroll and 10 rows do not.
                if (data.Count > 10)
                {
                    scrollingDiv.Attributes["style"] =
                        "position: relative; height: 280px; overflow: scroll; display: inline-block; margin: 0 145px; overflow-x: hidden; margin-top: 5px;";
                }
                else
                {
                    scrollingDiv.Attributes["style"] =
                        "position: relative; display: inline-block; margin: 0 145px; overflow-x: hidden; margin-top: 5px;";
                }
            }
        }

        /// <summary>
        /// Builds the bulk selection rows. It finds the previous supplement for the session keys,
        /// loads that permit by number to get its application number, and then lists every permit
        /// of that application except the one being worked on. A row's status comes from its own
        /// supplement state unless a bulk link ties it to a different source. Rows linked from the
        /// current source come back checked.
        /// </summary>
        private List<BulkTransactionPermitsVO> getPermitSelectionDs()
        {
            SessionContext context = UtilSettings.SessionContext;
            // getPrevsupplement and getPermitDtoByPermitNbr results are used without null checks,
            // so both lookups must succeed for a bulk action.
            var odSupplementDto = odowServiceLocator.getODSupplementService().getPrevsupplement(
                context.AccountNumber, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.PermitMm, context.SupplementNbr);
            var odSupplementDtoEve = odowServiceLocator.
                getODSupplementService().getPermitDtoByPermitNbr(odSupplementDto.PermitNbr);
            int AccountNbr = 0;
            if (txtAccNo.Text.Trim().Length != 0)
            {
                AccountNbr = Convert.ToInt32(txtAccNo.Text.Trim());
            }
            var ApplicationNbr = odSupplementDtoEve.ApplicationNbr;
            var mDataSet =
                odowServiceLocator.
                    getODSupplementService().
                    getDataForBulkSupplimentSelectionByApplicationNbr(ApplicationNbr);
            var ds = new List<BulkTransactionPermitsVO>();
            foreach (DataRow row in mDataSet.Tables[0].Rows)
            {
                // The permit being worked on is left out by comparing permit numbers as strings.
                if (odSupplementDtoEve.PermitNbr != row["PERMIT_NBR"].ToString())
                {
                     // These casts unbox DataRow values, so ACCOUNT_NBR, SEQ_NBR and
                     // APPLICATION_NBR must come back as int, and PERMIT_CCYY, PERMIT_MM and
                     // SUP_NBR as short. Any other column type raises InvalidCastException.
                     AccountNbr = (int)row["ACCOUNT_NBR"];
                     string permitCd = row["PERMIT_CD"].ToString();
                     short permitYear = (short)row["PERMIT_CCYY"];
                     short permitMonth = (short)row["PERMIT_MM"];
                     int supplementSeqNbr = (int)row["SEQ_NBR"];
                     short supplNbr = (short)row["SUP_NBR"];
                      // The row's own supplement supplies the supplement state and the keys used
                      // to look up its bulk link below.
                      ODSupplementDto dto = odowServiceLocator.getODSupplementService().getSupplement(AccountNbr, permitCd, permitYear, supplementSeqNbr, supplNbr, permitMonth);

                    var data = new BulkTransactionPermitsVO
                    {
                        AccountNbr = AccountNbr,
                        PermitCode = permitCd,
                        PermitYear = permitYear,
                        PermitMonth = permitMonth,
                        SupplimentSeqNbr = supplementSeqNbr,
                        SuppNbr = supplNbr,
                        ApplicationNbr = (int)row["APPLICATION_NBR"],
                        PermitNbr = row["PERMIT_NBR"].ToString(),
                        LastUpdUserId = row["LAST_UPD_USERID"].ToString(),
                        PermitIssueTS = row["PERMIT_ISSUE_TS"] == DBNull.Value ? string.Empty : StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(row["PERMIT_ISSUE_TS"]))
                    };
                    ds.Add(data);

                    McsOdowBulkTransactionDto mcsOdowBulkTransactionDto = odowServiceLocator.getMcsOdowBulkTransactionService().getMcsOdowBulkTransactionDtoByDestination(dto.AccountNbr, dto.PermitCode, (int)dto.PermitYear, dto.SupplimentSeqNbr, dto.PermitMm, dto.SuppNbr);

                    // A row keeps its own supplement state when it has no bulk link or when its
                    // link's six source keys all equal the session's account, code, year, month,
                    // sequence and supplement number. A link to any other source shows the display
                    // value of "L" instead.
                    if (mcsOdowBulkTransactionDto == null || (mcsOdowBulkTransactionDto.SourceAccountNbr == context.AccountNumber
                        && mcsOdowBulkTransactionDto.SourcePermitCode == context.PermitCd
                        && mcsOdowBulkTransactionDto.SourcePermitYear == context.PermitCcYy
                        && mcsOdowBulkTransactionDto.SourcePermitMonth == context.PermitMm
                        && mcsOdowBulkTransactionDto.SourceSupSeqNbr == context.PermitSupSeqNo
                        && mcsOdowBulkTransactionDto.SourceSupNbr == context.SupplementNbr
                        ))
                    {
                        data.BulkPermitStatus = Constants.BulkPermitStatus.GetDisplayValue(dto.SuppStateInd);
                    }
                    else
                    {
                        data.BulkPermitStatus = Constants.BulkPermitStatus.GetDisplayValue("L");
                    }
                    // A row can be selected only when it belongs to the same application and its
                    // status is not the "L" display value. btnProceedConfm_Click checks IsEnabled
                    // again before linking a checked row.
                    data.IsEnabled = odSupplementDtoEve.ApplicationNbr == (int)row["APPLICATION_NBR"] && data.BulkPermitStatus != Constants.BulkPermitStatus.GetDisplayValue("L");
                }
            }
            // Rows already linked from the current source permit start checked. The match uses
            // only the supplement sequence and supplement number. For example, a link with
            // SupSeqNbr 5 and SupNbr 2 checks every row whose SupplimentSeqNbr is 5 and SuppNbr is
            // 2.
            var mcsOdowBulkTransactionDtos = odowServiceLocator.getMcsOdowBulkTransactionService().getMcsOdowBulkTransactionDtoBySource(context.PermitAccountNo, context.PermitCd, (int)context.PermitCcYy, context.PermitSupSeqNo, context.PermitMm, context.SupplementNbr);
            foreach (var dto in ds.Where(a => mcsOdowBulkTransactionDtos.Exists(b => b.SupSeqNbr == a.SupplimentSeqNbr && b.SupNbr == a.SuppNbr)))
            {
                dto.IsChecked = true;
            }
            return ds;
        }

        /// <summary>
        /// Pager navigation handler. It rebuilds the rows from the services on each call rather
        /// than from stored state, sorts ascending by the pager's sort expression, and falls back
        /// to "PERMIT_NBR" when that expression is blank.
        /// </summary>
        protected void OnNavigate_Handler(GridPager sender, int navigateTo)
        {
            int resultCount = -1;
            string expression = sender.ControlSortExpression;
            expression = StringUtil.isEmptyTrim(expression) ? "PERMIT_NBR" : expression;
            var data = getPermitSelectionDs();
            GridPager1.Execute(data, resultCount, navigateTo, SortDirection.Ascending, expression);
        }

        /// <summary>
        /// Loads the saved permit for the session keys. Null means nothing is saved yet: the first
        /// branch then fills variance figures and, when a copy-from permit is set, prefills the
        /// form from it. Otherwise the second branch shows the saved permit and locks fields by
        /// function. Each control handler called here with a dummy sender runs its dependent fill;
        /// for example, selecting a mailing address fills the address boxes.
        /// </summary>
        private void fillAllDetails()
        {
            var context = ODOWSettings.SessionContext;
            ODPermitDto permitDto = null;
            permitDto = odowServiceLocator.getPermitService()
                .getPermitDto(context.getCan(), context.getPermitCd(), context.getPermitCcYy(), context.PermitSupSeqNo,
                context.PermitMm);
            if (permitDto == null) { 
                var cdPermitDefinitionDto = odowServiceLocator.getCdPermitDefinitionService()
                                   .getCdPermitDefinitionDto(Constants.BASEJURIS, ODOWSettings.SessionContext.PermitCd, PermitPropertyID.NO_OF_PERMIT_VARIANCE, ODOWSettings.SessionContext.PermitSeqNbr);

                // With NO_OF_PERMIT_VARIANCE set to yes, the previous purchase count and the
                // number of active permits created in the previous 12 months are read as of now.
                // The percentage shown combines them with the requested count, which
                // initializeComponent set to "1".
                if (cdPermitDefinitionDto != null && StringUtil.equalsIgnoreCase(cdPermitDefinitionDto.PropertyValue, Constants.YES))
                {
                    var previousNoOfPermitsForVariance = odowServiceLocator.getPermitService().getPreviousNbrOfPermitPurchased(ODOWSettings.SessionContext.getPermitCd(),
                                 ODOWSettings.SessionContext.getPermitAccountNo(), StringUtil.ConvertToDateTime(DateTime.Now));
                    txtPrvNbrPermitPur.Text = previousNoOfPermitsForVariance.ToString();

                    short NoOfPermitsToPrint = StringUtil.ConvertToShort(txtNoOfPmtReq.Text);

                    short activePermitsInPrevious12Months = odowServiceLocator.getPermitService().getNbrOfActivePermitsCreatedInPrev12Months(ODOWSettings.SessionContext.getPermitCd(), ODOWSettings.SessionContext.getPermitAccountNo(), StringUtil.ConvertToDateTime(DateTime.Now));
                    txtNumberOfActivePermits.Text = activePermitsInPrevious12Months.ToString();
                    txtPercentageVariance.Text = odowServiceLocator.getODSupplementService().GetPercentageValue(previousNoOfPermitsForVariance, NoOfPermitsToPrint, activePermitsInPrevious12Months).ToString() + "%";
                }

                // Prefills from a copy-from permit only when its year and month are positive, its
                // sequence and supplement numbers are zero or more, and its code is not blank. A
                // year of 0 or a blank code skips the whole prefill.
                if (context.CopyFrmPermitYear > 0 && context.CopyFrmPermitSupSeqNbr >= 0 &&
                    context.CopyFrmPermitSupNbr >= 0
                    && context.CopyFrmPermitMm > 0 && !StringUtil.isEmptyTrim(context.CopyFrmPermitCd))
                {
                    var accountNbr = context.getPermitAccountNo();
                    var permitCD = context.CopyFrmPermitCd;
                    var permitCCYY = context.CopyFrmPermitYear;
                    var supSeqNbr = context.CopyFrmPermitSupSeqNbr;
                    var supNbr = context.CopyFrmPermitSupNbr;
                    var permitMm = context.CopyFrmPermitMm;
                    permitDto = odowServiceLocator.getPermitService()
                        .getPermitDto(accountNbr, permitCD, permitCCYY, supSeqNbr, permitMm);
                    if (permitDto != null)
                    {
                        var supplementDto = odowServiceLocator.getODSupplementService()
                            .getSupplement(accountNbr, permitCD, permitCCYY, supSeqNbr, supNbr, permitMm);
                        txtExcemptionCd.Text = permitDto.ExemptionCode;

                        // A MailingAddrUid of 0 means no address was saved, so the blank item is
                        // chosen. Otherwise the value is rebuilt as "uid#flag" to match an item
                        // built by fillAccDetails; for example, uid 42 with flag Y selects "42#Y".
                        if (!permitDto.MailingAddrUid.ToString().Equals("0"))
                        {
                            // The saved service-provider flag is used when the user's role is in
                            // ServiceProviderRole or when the supplement has a SrvcProviderCan.
                            // Otherwise the flag is Constants.NO, which points at an account
                            // address item.
                            if (UtilSettings.ServiceProviderRole.Trim().Split(',').ToArray()
                                .Contains(context.Role) ||
                                supplementDto != null && supplementDto.SrvcProviderCan.HasValue)
                            {
                                ddlMailingAddr.SelectedValue = permitDto.MailingAddrUid + "#" +
                                                               permitDto.SrvcProviderMailingAddF;
                            }
                            else
                            {
                                ddlMailingAddr.SelectedValue = permitDto.MailingAddrUid + "#" +
                                                               Constants.NO;
                            }

                            ddlMailingAddr_SelectedIndexChanged(new object(), new EventArgs());
                        }
                        if (permitDto.MailingAddrUid.ToString().Equals("0"))
                        {
                            ddlMailingAddr.SelectedValue = "";

                            ddlMailingAddr_SelectedIndexChanged(new object(), new EventArgs());
                        }
                        // The service location is restored only for internal users, because only
                        // they have the location list filled.
                        if (context.IsInternal)
                        {
                            ddlServiceLoc.SelectedValue = permitDto.SrvcLocation;
                            ddlServiceLoc_SelectedIndexChanged(new object(), new EventArgs());
                        }

                        ddlContactName.SelectedValue = permitDto.ContactUid.ToString();
                        ddlContacts_SelectedIndexChanged(new object(), new EventArgs());

                        // A stored identical-permit count of 0 is shown as 1.
                        txtNoOfPmtReq.Text = permitDto.IdenticalPermits.ToString().Equals("0")
                            ? "1"
                            : permitDto.IdenticalPermits.ToString();
                        chkBillingFormat.Checked =
                            permitDto.BilingualF.ToString().Equals("Y");
                        chkFarmPlatedVeh.Checked =
                            permitDto.FarmPltVehF.ToString().Equals("Y");
                        chkEvaluationOnly.Checked =
                            permitDto.EvaluationOnlyF.Equals(Constants.YES);
                        // For SINGLE permits the weekend travel box ends up showing the saved
                        // flag, since the second assignment replaces the first.
                        if (context.PermitCategory == ODOWConstants.PermitCategory.SINGLE)
                        {
                            if (StringUtil.equalsIgnoreCaseOr(permitCD, ODOWConstants.SELF_ISSUING_SINGLE_TRIP_PERMITS))
                            {

                                chkWeekendTravelRequested.Checked = true;
                            }
                            chkWeekendTravelRequested.Checked =
                            permitDto.WeekendTravelF.ToString().Equals("Y");
                        }

                        // The copied permit's dates are not reused: the start is reset to today,
                        // and the handler recomputes the end date for categories that derive one.
                        txtStartDate.Text = StringUtil.DateToString(DateTime.Today);
                        txtStartDate_TextChanged(new object(), new EventArgs());
                        txtPermitNo.Text = string.Empty;
                        // RWC shows the permit number of the latest earlier permit, found by
                        // getPrevPermitDtoMaxEffDT, and resets the count to 1. That permit and its
                        // supplement are used without null checks.
                        if (context.getIrpFunction().Equals("RWC"))
                        {
                            ODPermitDto prevPermitDto = odowServiceLocator.getPermitService()
                                .getPrevPermitDtoMaxEffDT(context.getCan(), context.getPermitCd(),
                                    context.getPermitSupSeqNo(), context.SupplementNbr);
                            var supplement = odowServiceLocator.getODSupplementService()
                                .getSupplement(prevPermitDto.AccountNbr, prevPermitDto.PermitCD, prevPermitDto.PermitCCYY, prevPermitDto.SeqNbr,
                                    prevPermitDto.SuppNbr, prevPermitDto.PermitMm);
                            txtPermitNo.Text = supplement.PermitNbr;
                            txtExcemptionCd.Text = prevPermitDto.ExemptionCode;

                            txtNoOfPmtReq.Text = "1";
                        }

                        // trSvcPnm is shown by initializeComponent only for GenericSVC codes, so
                        // the permit name row is filled only for those.
                        if (trSvcPnm.Visible)
                        {
                            filltrSvcPnmRow(supplementDto);
                        }
                        // A fleet permit ("Y") selects "F" and locks the count; any other flag
                        // selects "I". supplementDto is read here without a null check.
                        if (supplementDto.FleetPermitF == "Y")
                        {
                            rblFleetPermit.SelectedValue = "F";
                            txtNoOfPmtReq.ReadOnly = true;
                        }
                        else
                        {
                            rblFleetPermit.SelectedValue = "I";
                        }

                        // Batch certificates restore the referenced annual permit number and show
                        // that permit's status and expiry when it is found under the session
                        // account.
                        if (context.PermitCategory == ODOWConstants.PermitCategory.CERTIFICATE &&
                            ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(context.PermitCd))
                        {
                            txtAnnualPermitNo.Text = supplementDto.RefsAnPermitNbr;
                            ODPermitDto annualPermitDto = null;
                            annualPermitDto = odowServiceLocator.getPermitService()
                                .getPermitDtoByAnnualPermitNbr(txtAnnualPermitNo.Text, context.PermitAccountNo);
                            if (annualPermitDto != null)
                            {
                                txtAnnualPermitStatus.Text = GenServiceFactory.getCodeTableService()
                                    .getCodeTableDescNew("OOPMTSTS",
                                        annualPermitDto.PermitStatus);
                                txtAnnualExpiryDate.Text = StringUtil.DateToString(annualPermitDto.PermitExpDT);
                            }
                        }
                        if (supplementDto != null)
                        {
                            if (supplementDto.NoOfLoads.HasValue)
                            {
                                txtNoOfLoads.Text = supplementDto.NoOfLoads.ToString();
                            }
                        }

                        // Under AMEND_PERMIT the session's year and month switch to the copy-from
                        // permit's. The start date is locked for ANNUAL and PROJECT permits and
                        // for SVC codes outside ExtendedPermitingDumpSemiTrailersSVC.
                        if (context.getIrpFunction() == ODOWConstants.PermitSupplementType.AMEND_PERMIT)
                        {
                            context.PermitCcYy = permitCCYY;
                            context.PermitMm = permitMm;
                            txtPermitNo.Text = supplementDto.PermitNbr;
                            if (StringUtil.equalsIgnoreCaseOr(context.PermitCategory, new[]
                            {
                                ODOWConstants.PermitCategory.ANNUAL,
                                ODOWConstants.PermitCategory.PROJECT
                            })
                            || (context.PermitCategory.Equals(ODOWConstants.PermitCategory.SVC)
                            && !ODOWSettings.ExtendedPermitingDumpSemiTrailersSVC.Split(',').Contains(context.PermitCd))
                            )
                            {
                                txtStartDate.ReadOnly = true;
                            }
                        }

                        // RWC starts the day after the copied permit expires and locks that date.
                        // The handler recomputes the end date, and the comment view is cleared so
                        // the earlier permit's comments are not carried over.
                        if (context.getIrpFunction().Equals("RWC"))
                        {
                            chkFarmPlatedVeh.Enabled = false;
                            txtStartDate.Text =
                            permitDto.PermitExpDT.AddDays(1).ToString("dd/MM/yyyy");
                            txtStartDate.ReadOnly = true;
                            txtStartDate.AutoPostBack = true;

                            txtStartDate_TextChanged(new object(), new EventArgs());
                            CommentView1.FillDataSource = null;
                            CommentView1.DataBind();
                        }

                        // RPT reads the permit number from the supplement before the current one.
                        // For example, supplement number 4 reads supplement 3's number. The start
                        // date is the copied permit's effective date.
                        if (context.getIrpFunction().Equals("RPT"))
                        {
                            var rptSupNbr = (short)(context.SupplementNbr - 1);
                            var supplementDto1 = odowServiceLocator.getODSupplementService()
                                .getSupplement(context.getCan(), context.PermitCd, context.PermitCcYy,
                                    context.PermitSupSeqNo, rptSupNbr, context.PermitMm);
                            txtPermitNo.Text = supplementDto1.PermitNbr;
                            txtStartDate.Text = StringUtil.DateToString(permitDto.PermitEffDT);
                        }

                        //Permit Special Feild values
                        var mcsPermitSpecialFieldValueDtoList =
                            odowServiceLocator.getPermitSpecialFieldValueService().getPermitSpecialFieldValueList(accountNbr,
                                permitCD, permitCCYY, supSeqNbr, supNbr, UCSpecialFieldViewEditPMTDET.ScreenId, UCSpecialFieldViewEditPMTDET.UserControlId, permitMm);
                        UCSpecialFieldViewEditPMTDET.Data = mcsPermitSpecialFieldValueDtoList;
                        UCSpecialFieldViewEditPMTDET.DataBind();
                        txtFarmPlatedNbr.Text = supplementDto.FarmPlateNbr;
                    }
                }
                // Passing false unlocks the end date only where setEndDateReadOnly's user,
                // category, transaction type and duration rules allow it.
                setEndDateReadOnly(false, context);
                // GenericSVC codes refresh the "other name" field and count lock for the permit
                // name currently selected.
                if ((GenUtil.Util.OO.ODOWSettings.GenericSVC.Split(',').Contains(context.PermitCd)))
                {
                    ddlPermitName_SelectedIndexChanged(new object(), new EventArgs());
                }
            }
            else
            {
                // A saved permit exists. UPDATE_PERMIT locks the fleet, name, billing and farm
                // plate controls and selects the saved permit and application status codes,
                // trimmed. Every other function unlocks them.
                if (context.IrpFunction.Equals("UPDATE_PERMIT"))
                {
                    rblFleetPermit.Enabled = false;
                    ddlPermitName.Enabled = false;
                    chkBillingFormat.Enabled = false;
                    chkFarmPlatedVeh.Enabled = false;
                    ddlPermitStatus.SelectedValue = permitDto.PermitStatus.Trim();
                    ddlAppStatus.SelectedValue = permitDto.PermitAppStatus.Trim();
                }
                else
                {
                    rblFleetPermit.Enabled = true;
                    ddlPermitName.Enabled = true;
                    chkBillingFormat.Enabled = true;
                    chkFarmPlatedVeh.Enabled = true;
                    // HPT under the BULK_HPT action locks the billing, farm plate, weekend travel,
                    // start date and count controls, so bulk items keep the source permit's
                    // values.
                    if (StringUtil.equalsIgnoreCase(context.IrpFunction, "HPT") && StringUtil.equalsIgnoreCase(context.CurrentAction, "BULK_HPT"))
                    {
                        chkBillingFormat.Enabled = false;
                        chkFarmPlatedVeh.Enabled = false;
                        chkWeekendTravelRequested.Enabled = false;
                        txtStartDate.Enabled = false;
                        txtNoOfPmtReq.ReadOnly = true;
                    }
                }
                if (context.getIrpFunction().Equals("RWC"))
                {
                    chkFarmPlatedVeh.Enabled = false;
                }

                // For VCE, the evaluation-only checkbox is editable except under UPDATE_PERMIT.
                if (context.PermitCategory == ODOWConstants.PermitCategory.VCE)
                {
                    if (context.IrpFunction.Equals("UPDATE_PERMIT"))
                    {
                        chkEvaluationOnly.Enabled = false;
                    }
                    else
                    {
                        chkEvaluationOnly.Enabled = true;
                    }
                }

                // The current supplement may be null. Some uses below check for that and some do
                // not, so a missing supplement fails at the first unguarded use.
                ODSupplementDto odSupplDto = odowServiceLocator.getODSupplementService()
                    .getSupplement(context.getCan(), context.PermitCd, context.PermitCcYy,
                        context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);

                // CPR, RPT and UPDATE_PERMIT show the saved count locked and the saved permit
                // number. For CPR on a permit with status "H", the start date opens and the load
                // count locks. Otherwise, an OPT-2 or OPT-3 value of NO_OF_PERMIT_MODIFIABLE, or
                // an SVC code outside the extended list, leaves SINGLE start dates editable and
                // locks all others.
                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, new[]
                {
                   "CPR",
                   "RPT",
                   "UPDATE_PERMIT",
                }))
                {
                    // The NO_OF_PERMIT_MODIFIABLE definition is used without a null check, so it
                    // must exist for every permit code that reaches this branch.
                    var cdPermitDefDto = odowServiceLocator.getCdPermitDefinitionService()
                                .getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, PermitPropertyID.NO_OF_PERMIT_MODIFIABLE, context.PermitSeqNbr);
                    var NoOfPermitsModifiable = cdPermitDefDto.PropertyValue;

                    txtNoOfPmtReq.Text = permitDto.IdenticalPermits.ToString().Equals("0")
                            ? "1"
                            : permitDto.IdenticalPermits.ToString();
                    txtNoOfPmtReq.ReadOnly = true;
                    txtPermitNo.Text = odSupplDto.PermitNbr;
                    if (permitDto.PermitStatus.Trim() == "H" && context.IrpFunction.Trim() == "CPR")
                    {
                        txtStartDate.ReadOnly = false;
                        txtNoOfLoads.ReadOnly = true;
                    }

                    else if (StringUtil.equalsIgnoreCaseOr(NoOfPermitsModifiable, new[] 
                    { 
                        "OPT-2", 
                        "OPT-3" 
                    }) || (context.PermitCategory.Equals(ODOWConstants.PermitCategory.SVC)
                    && !ODOWSettings.ExtendedPermitingDumpSemiTrailersSVC.Split(',').Contains(context.PermitCd))
                    )
                    {
                        if (StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.SINGLE))
                        {
                            txtStartDate.ReadOnly = false;
                        }
                        else
                        {
                            txtStartDate.ReadOnly = true;
                        }
                    }

                }

                // The application number and both variance inputs come from the supplement's
                // stored figures rather than being recalculated.
                if (odSupplDto != null)
                {
                    txtApplicationNo.Text = odSupplDto.ApplicationNbr.ToString();
                    txtPrvNbrPermitPur.Text = odSupplDto.PreviousNbrOfPermitPurchased.ToString();
                    txtNumberOfActivePermits.Text = odSupplDto.NoOfActivePermitsCreatedInPrevYear.ToString();
                }

                if (trSvcPnm.Visible)
                {
                    filltrSvcPnmRow(odSupplDto);
                }

                txtExcemptionCd.Text = permitDto.ExemptionCode;
                if (permitDto.EvaluationOnlyF == "Y")
                {
                    chkEvaluationOnly.Checked = true;
                }
                else
                {
                    chkEvaluationOnly.Checked = false;
                }



                // Same "uid#flag" rebuild as the copy-from branch, but it uses the saved flag
                // without the role test.
                if (!permitDto.MailingAddrUid.ToString().Equals("0"))
                {
                    ddlMailingAddr.SelectedValue = permitDto.MailingAddrUid + "#" + permitDto.SrvcProviderMailingAddF;
                    ddlMailingAddr_SelectedIndexChanged(new object(), new EventArgs());
                }

                if (permitDto.MailingAddrUid.ToString().Equals("0"))
                {
                    ddlMailingAddr.SelectedValue = "";

                    ddlMailingAddr_SelectedIndexChanged(new object(), new EventArgs());
                }

                ddlContactName.SelectedValue = permitDto.ContactUid.ToString();
                ddlContacts_SelectedIndexChanged(new object(), new EventArgs());

                // Internal users get the saved service location restored. External RPT users, and
                // UPDATE_PERMIT users, get the list locked.
                if (context.IsInternal)
                {
                    ddlServiceLoc.SelectedValue = permitDto.SrvcLocation;
                    ddlServiceLoc_SelectedIndexChanged(new object(), new EventArgs());
                }
                else if ((!context.IsInternal && context.getIrpFunction() == "RPT")
                    || context.IrpFunction.Equals("UPDATE_PERMIT"))
                {
                    ddlServiceLoc.Enabled = false;
                }

                // The saved count replaces the default when it is non-zero and the function is not
                // CPR or RPT, and always under UPDATE_PERMIT.
                if ((!permitDto.IdenticalPermits.ToString().Equals("0")
                    && context.getIrpFunction() != "CPR"
                    && context.getIrpFunction() != "RPT") || context.IrpFunction.Equals("UPDATE_PERMIT"))
                {
                    txtNoOfPmtReq.Text = permitDto.IdenticalPermits.ToString();
                }
                // The variance percentage uses the saved count, not the text box, together with
                // the stored previous purchase and active-permit figures.
                txtPercentageVariance.Text = odowServiceLocator.getODSupplementService().GetPercentageValue(StringUtil.ConvertToShort(txtPrvNbrPermitPur.Text)
                    , StringUtil.ConvertToShort(permitDto.IdenticalPermits.ToString()),
                    StringUtil.ConvertToShort(txtNumberOfActivePermits.Text)).ToString() + "%";
                chkBillingFormat.Checked =
                    permitDto.BilingualF.ToString().Equals("Y");
                chkFarmPlatedVeh.Checked =
                    permitDto.FarmPltVehF.ToString().Equals("Y");

                // RPT on a SINGLE permit keeps the saved effective date. Other categories move a
                // past effective date up to today and keep a future one. Billing and farm plate
                // are locked either way.
                if (context.getIrpFunction() == "RPT")
                {
                    if (context.PermitCategory.Equals(ODOWConstants.PermitCategory.SINGLE))
                    {
                        txtStartDate.Text = StringUtil.
                            ConvertToDateTime(permitDto.PermitEffDT).
                            ToString("dd/MM/yyyy");
                    }
                    else
                    {
                        txtStartDate.Text = permitDto.PermitEffDT < DateTime.Now
                            ? StringUtil.DateToString(DateTime.Now)
                            : StringUtil.ConvertToDateTime(permitDto.PermitEffDT).
                            ToString("dd/MM/yyyy");
                    }

                    chkBillingFormat.Enabled = false;
                    chkFarmPlatedVeh.Enabled = false;
                }
                else
                {
                    txtStartDate.Text = StringUtil.
                        ConvertToDateTime(permitDto.PermitEffDT).
                        ToString("dd/MM/yyyy");
                }
                // The saved end date is kept for RPT, CPR and UPDATE_PERMIT, and for a new or
                // renew transaction of an ANNUAL or PROJECT permit, a non-extended SVC code or a
                // batch certificate. The second expiry date is preferred when it is set (not
                // DateTime.MinValue), and SINGLE permits never get an end date here. Every other
                // case recomputes the end from the start date.
                if (context.IrpFunction == "RPT" ||
                    context.IrpFunction == "CPR" ||
                    context.IrpFunction == "UPDATE_PERMIT" ||
                   (((StringUtil.equalsIgnoreCaseOr(hdfTransationType.Value.Trim().Split('-')[0].Trim(),
                        new[]
                        {
                            ODOWConstants.PermitSupplementType.NEW_PERMIT, ODOWConstants.PermitSupplementType.RENEW_PERMIT
                        })) &&
                       (StringUtil.equalsIgnoreCaseOr(context.PermitCategory,
                           new[]
                           {
                               ODOWConstants.PermitCategory.ANNUAL, ODOWConstants.PermitCategory.PROJECT
                           }) ||
                        ((context.PermitCategory.Equals(ODOWConstants.PermitCategory.SVC) &&
                          !ODOWSettings.ExtendedPermitingDumpSemiTrailersSVC.Split(',').Contains(context.PermitCd)) ||
                         (context.PermitCategory.Equals(ODOWConstants.PermitCategory.CERTIFICATE) &&
                          (ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(context.PermitCd)))))
                    )))
                {
                    var permitExpDt2 = permitDto.PermitExpDt2;

                    if (permitExpDt2 == DateTime.MinValue)
                    {
                        if (!context.PermitCategory.Equals(ODOWConstants.PermitCategory.SINGLE))
                        {
                            txtEndDate.Text = StringUtil.DateToString(permitDto.PermitExpDT);
                        }
                    }
                    else
                    {
                        if (!context.PermitCategory.Equals(ODOWConstants.PermitCategory.SINGLE))
                        {
                            txtEndDate.Text = StringUtil.DateToString(permitDto.PermitExpDt2);
                        }
                    }
                }
                else
                {
                    txtStartDate_TextChanged(new object(), new EventArgs());
                }

                // CPR on a permit with status "H" restarts from today and recomputes the end date.
                // This runs after the date rules above, so it replaces their start date.
                if (permitDto.PermitStatus.Trim() == "H" && context.getIrpFunction() == "CPR")
                {
                    txtStartDate.Text = StringUtil.DateToString(DateTime.Now);
                    txtStartDate_TextChanged(new object(), new EventArgs());
                }

                // A stored permit number of "0" is treated as none and clears the box.
                if (odSupplDto != null && odSupplDto.PermitNbr != "0")
                {
                    txtPermitNo.Text = odSupplDto.PermitNbr;
                }
                else
                {
                    txtPermitNo.Text = string.Empty;
                }
                // For GenericSVC codes the stored permit name is looked up as a GENPMTNM
                // description. A match selects its code; anything else selects "OTH" and puts the
                // stored name in the other-name box before the handler runs.
                if (GenUtil.Util.OO.ODOWSettings.GenericSVC.Split(',').Contains(context.PermitCd))
                {
                    var codeTableDto = GenServiceFactory.getCodeTableService().getCodeTableDesc("GENPMTNM", odSupplDto.GenSvcPermitName);

                    if (codeTableDto != null)
                    {
                        ddlPermitName.SelectedValue = codeTableDto.TableCode;
                        ddlPermitName_SelectedIndexChanged(new object(), new EventArgs());
                    }
                    else
                    {
                        txtOther.Text = odSupplDto.GenSvcPermitName;
                        ddlPermitName.SelectedValue = "OTH";
                        ddlPermitName_SelectedIndexChanged(new object(), new EventArgs());
                    }
                }
                if (odSupplDto.FleetPermitF == "Y")
                {
                    rblFleetPermit.SelectedValue = "F";
                    txtNoOfPmtReq.ReadOnly = true;
                }
                else
                {
                    rblFleetPermit.SelectedValue = "I";
                }

                if (context.PermitCategory == ODOWConstants.PermitCategory.SINGLE)
                {
                    chkWeekendTravelRequested.Checked =
                   permitDto.WeekendTravelF.ToString().Equals("Y");
                }

                // Saved comments are bound only when at least one exists. The lookup uses the
                // comment type "PERMIT" that initializeComponent set on CommentView1.
                var voList = GenServiceFactory.getCommentService()
                    .getCommentVOList(context.getCan(), context.PermitCcYy, context.PermitSupSeqNo,
                        (int)context.getSupplementNbr(), context.PermitNo, context.PermitCd, CommentView1.CommentType, context.PermitMm);
                if (voList.Count > 0)
                {
                    CommentView1.FillDataSource = voList;
                    CommentView1.DataBind();
                }

                // Certificates show the referenced annual permit number, with its status and
                // expiry when the number is found for the session account. That number is editable
                // except under UPDATE_PERMIT.
                if (context.PermitCategory == ODOWConstants.PermitCategory.CERTIFICATE)
                {
                    txtAnnualPermitNo.Text = odSupplDto.RefsAnPermitNbr;
                    ODPermitDto annualPermitDto = null;
                    annualPermitDto = odowServiceLocator.getPermitService()
                        .getPermitDtoByAnnualPermitNbr(txtAnnualPermitNo.Text, context.PermitAccountNo);
                    if (annualPermitDto != null)
                    {
                        txtAnnualPermitStatus.Text = GenServiceFactory.getCodeTableService()
                            .getCodeTableDescNewWithhif("OOPMTSTS",
                                annualPermitDto.PermitStatus);
                        txtAnnualExpiryDate.Text = StringUtil.DateToString(annualPermitDto.PermitExpDT);
                    }
                    if (context.IrpFunction.Equals("UPDATE_PERMIT"))
                    {
                        txtAnnualPermitNo.ReadOnly = true;
                    }
                    else
                    {
                        txtAnnualPermitNo.ReadOnly = false;
                    }
                }
                // RWC shows the permit number of the latest earlier permit when one exists.
                // Otherwise the number set above stays.
                if (context.getIrpFunction().Equals("RWC"))
                {
                    ODPermitDto prevPermitDto = odowServiceLocator.getPermitService()
                                .getPrevPermitDtoMaxEffDT(context.getCan(), context.getPermitCd(),
                                    context.getPermitSupSeqNo(), context.SupplementNbr);
                    if (prevPermitDto != null)
                    {
                        var supplement = odowServiceLocator.getODSupplementService()
                        .getSupplement(prevPermitDto.AccountNbr, prevPermitDto.PermitCD, prevPermitDto.PermitCCYY, prevPermitDto.SeqNbr,
                            prevPermitDto.SuppNbr, prevPermitDto.PermitMm);
                        txtPermitNo.Text = supplement.PermitNbr;
                    }
                }


                // RPT takes its permit number and fleet flag from the supplement before the
                // current one. Non-SINGLE categories move a past start date up to today. The start
                // date and fleet choice are locked either way.
                if (context.getIrpFunction().Equals("RPT"))
                {
                    var supNbr = (short)(context.SupplementNbr - 1);
                    var supplementDto1 = odowServiceLocator.getODSupplementService()
                        .getSupplement(context.getCan(), context.PermitCd, context.PermitCcYy,
                            context.PermitSupSeqNo, supNbr, context.PermitMm);
                    txtPermitNo.Text = supplementDto1.PermitNbr;
                    if (!context.PermitCategory.Equals(ODOWConstants.PermitCategory.SINGLE))
                    {
                        txtStartDate.Text = permitDto.PermitEffDT < DateTime.Now
                            ? StringUtil.DateToString(DateTime.Now)
                            : StringUtil.ConvertToDateTime(permitDto.PermitEffDT).
                            ToString("dd/MM/yyyy");
                    }
                    txtStartDate.ReadOnly = true;
                    if (supplementDto1.FleetPermitF == "Y")
                    {
                        rblFleetPermit.SelectedValue = "F";
                        txtNoOfPmtReq.ReadOnly = true;
                    }
                    else
                    {
                        rblFleetPermit.SelectedValue = "I";
                    }
                    rblFleetPermit.Enabled = false;
                }
                // Marks the page as editing a saved permit, so btnProceedConfm_Click takes its
                // update path instead of the insert path.
                isUpdate.Value = "Y";
                setEndDateReadOnly(false, context);

                if (context.IrpFunction == "CPR")
                {
                    rblFleetPermit.Enabled = false;
                }
                if (odSupplDto != null)
                {
                    if (odSupplDto.NoOfLoads.HasValue)
                    {
                        txtNoOfLoads.Text = odSupplDto.NoOfLoads.ToString();
                    }
                }

                // The farm plate number comes from the current supplement, which is read here
                // without a null check.
                txtFarmPlatedNbr.Text = odSupplDto.FarmPlateNbr;
            }
        }

        /// <summary>
        /// Fills the generic SVC permit name row from a supplement, only for GenericSVC codes. A
        /// stored name that matches a GENPMTNM description selects that code, and any other name
        /// selects "OTH". RPT and RWC then lock the name controls.
        /// </summary>
        private void filltrSvcPnmRow(ODSupplementDto supplementDto)
        {
            var context = ODOWSettings.SessionContext;
            if ((GenUtil.Util.OO.ODOWSettings.GenericSVC.Split(',').Contains(context.PermitCd)))
            {
                var codeTableDto = GenServiceFactory.getCodeTableService().getCodeTableDesc("GENPMTNM", supplementDto.GenSvcPermitName);

                if (codeTableDto != null)
                {
                    ddlPermitName.SelectedValue = codeTableDto.TableCode;
                    ddlPermitName_SelectedIndexChanged(new object(), new EventArgs());
                }
                else
                {
                    txtOther.Text = supplementDto.GenSvcPermitName;
                    ddlPermitName.SelectedValue = "OTH";
                    ddlPermitName_SelectedIndexChanged(new object(), new EventArgs());
                }
                if (context.getIrpFunction() == "RPT" || context.getIrpFunction() == "RWC")
                {
                    ddlPermitName.Enabled = false;
                    txtOther.ReadOnly = true;
                }

            }
        }


        /// <summary>
        /// Sets first-load defaults that fillAccDetails and fillAllDetails may replace. These are
        /// the application status list, the start and end dates, the count, and which rows show for
        /// loads, weekend travel, the generic permit name, fleet choice, farm plate number and
        /// variance figures, each driven by a permit definition property or the category.
        /// </summary>
        private void initializeComponent()
        {
            var context = ODOWSettings.SessionContext;
            var appStatusDto =
                GenServiceFactory.getCodeTableService().getAllCodeTable("OOAPPSTS");
            AppUtil.fillDropdownlistWithoutCode(ddlAppStatus, appStatusDto, false, true);

            // RWC sets its start date to the day after the copied permit's expiry, except for
            // PROJECT permits without ENABLE_PR_SELECTION_DATE set to yes, which keep the page
            // default. Every other function starts today.
            if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, new[]
                {
                    "RWC"
                }))
            {
                var cdPermitDef_uctxtStartDateOrRWC = odowServiceLocator.getCdPermitDefinitionService()
                                  .getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, PermitPropertyID.ENABLE_PR_SELECTION_DATE, context.PermitSeqNbr);
                bool isEnablePRSelDate = (cdPermitDef_uctxtStartDateOrRWC != null && StringUtil.equalsIgnoreCase(cdPermitDef_uctxtStartDateOrRWC.PropertyValue, Constants.YES));
                if (!StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.PROJECT) || isEnablePRSelDate)
                {
                    var copyFrmPermitYear_uctxtStartDateOrRWC = 0;
                    var copyFrmPermitSupSeqNbr_uctxtStartDateOrRWC = 0;
                    var copyFrmPermitMm_uctxtStartDateOrRWC = (short)0;
                    // Unset copy-from keys fall back to the session's own: a year of 0 uses
                    // PermitYear, a sequence of -1 uses PermitSupSeqNo, and a month of 0 uses
                    // PermitMm.
                    copyFrmPermitYear_uctxtStartDateOrRWC = context.CopyFrmPermitYear == 0 ? context.PermitYear : context.CopyFrmPermitYear;
                    copyFrmPermitSupSeqNbr_uctxtStartDateOrRWC = context.CopyFrmPermitSupSeqNbr == -1 ? context.PermitSupSeqNo : context.CopyFrmPermitSupSeqNbr;
                    copyFrmPermitMm_uctxtStartDateOrRWC = context.CopyFrmPermitMm == 0 ? context.PermitMm : context.CopyFrmPermitMm;
                    ODPermitDto prevPermitExpDate = odowServiceLocator.getPermitService()
                        .getPermitDto(context.PermitAccountNo, context.PermitCd, copyFrmPermitYear_uctxtStartDateOrRWC,
                            copyFrmPermitSupSeqNbr_uctxtStartDateOrRWC, copyFrmPermitMm_uctxtStartDateOrRWC);
                    // One day after expiry; for example, an expiry on the 31st of a month gives a
                    // start on the 1st of the next month. The earlier permit is used without a
                    // null check.
                    txtStartDate.Text = StringUtil.DateToString(prevPermitExpDate.PermitExpDT.AddDays(1));
                }
            }
            else
            {
                txtStartDate.Text = StringUtil.DateToString(DateTime.Now);
            }

            // External users have the issue-to panel hidden and its header cleared.
            if (!context.IsInternal)
            {
                IssueToPnl.Visible = false;
                IssueToPnl.HeaderText = "";
            }
            // The count defaults to 1 and is locked. IDENTICAL_PERMIT set to "Y" unlocks it for
            // typing.
            txtNoOfPmtReq.Text = "1";
            txtNoOfPmtReq.ReadOnly = true;
            var cdPermitDefinitionDto = odowServiceLocator.getCdPermitDefinitionService()
                .getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, PermitPropertyID.IDENTICAL_PERMIT, context.PermitSeqNbr);
            if (cdPermitDefinitionDto != null && cdPermitDefinitionDto.PropertyValue == "Y")
            {
                txtNoOfPmtReq.ReadOnly = false;
            }
            // The loads row and all its parts show only when NO_OF_LOADS_ON_PERMIT is yes.
            // ProceedBtn_Click reads the same property to decide whether ValidatePermitDetails
            // requires a value from 1 to 1000.
            var cdPermitDef_NoOfloads = odowServiceLocator.getCdPermitDefinitionService()
                           .getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, PermitPropertyID.NO_OF_LOADS_ON_PERMIT, context.PermitSeqNbr);
            if (cdPermitDef_NoOfloads != null && StringUtil.equalsIgnoreCase(cdPermitDef_NoOfloads.PropertyValue, Constants.YES))
            {
                lblNoOfLoads.Visible = true;
                txtNoOfLoads.Visible = true;
                spanNoOfLoadsColon.Visible = true;
                spanNoOfLoads.Visible = true;
                trNoOfLoads.Visible = true;
            }
            else
            {
                lblNoOfLoads.Visible = false;
                txtNoOfLoads.Visible = false;
                spanNoOfLoadsColon.Visible = false;
                spanNoOfLoads.Visible = false;
                trNoOfLoads.Visible = false;
            }
            // This comment type is the one passed to the comment lookup in fillAllDetails.
            CommentView1.CommentType = "PERMIT";
            // SINGLE permits show the weekend travel row and start with a blank, locked end date.
            // The start box does not post back, since no end date is derived for them.
            if (context.PermitCategory == ODOWConstants.PermitCategory.SINGLE)
            {
                trSingleTrip.Visible = true;
                lblWeekendTravel.Visible = true;
                chkWeekendTravelRequested.Visible = true;
                WeekendTravelRequestedColon.Visible = true;

                txtEndDate.Text = string.Empty;
                txtEndDate.ReadOnly = true;
                txtStartDate.AutoPostBack = false;
            }
            else
            {
                trSingleTrip.Visible = false;
                lblWeekendTravel.Visible = false;
                chkWeekendTravelRequested.Visible = false;
                WeekendTravelRequestedColon.Visible = false;

                // Other categories post back when the start date changes. The end date is derived
                // at once from today's default start.
                txtStartDate.AutoPostBack = true;
                txtStartDate_TextChanged(new object(), new EventArgs());
            }
            // GenericSVC codes show the permit name row. Names in OTHER_GEN_SVC_PERMIT_NAME are
            // added in a second fill after the others, so they come last in the list.
            if ((GenUtil.Util.OO.ODOWSettings.GenericSVC.Split(',').Contains(context.PermitCd)))
            {
                trSvcPnm.Visible = true;
                var PermitNames = GenServiceFactory.getCodeTableService().getAllCodeTable("GENPMTNM");
                List<CodeTableDto> OtherPermitName = PermitNames.Where(a => GenUtil.Util.OO.ODOWConstants.OTHER_GEN_SVC_PERMIT_NAME.Any(b => b == a.TableCode)).ToList();
                PermitNames = PermitNames.Where(a => !GenUtil.Util.OO.ODOWConstants.OTHER_GEN_SVC_PERMIT_NAME.Any(b => b == a.TableCode)).ToList();
                AppUtil.fillDropdownlistWithoutCode(ddlPermitName, PermitNames, false, true);

                AppUtil.fillDropdownlistWithoutCode(ddlPermitName, OtherPermitName, false, false);
                ddlPermitName_SelectedIndexChanged(new object(), new EventArgs());

            }
            // When fleet selection is available its row shows with the first item selected; later
            // code treats that list's values as "F" and "I".
            var cdPermitDef_RequestedNoOfPermit = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.getPermitCd(), PermitPropertyID.FLEET_PERMIT_SELECTION_AVAILABLE, context.PermitSeqNbr);
            if (cdPermitDef_RequestedNoOfPermit != null && cdPermitDef_RequestedNoOfPermit.PropertyValue == "Y")
            {
                trFleetPermit.Visible = true;
                rblFleetPermit.Items[0].Selected = true;
            }
            if (StringUtil.equalsIgnoreCase(context.IrpFunction, "CPR"))
            {
                txtNoOfLoads.ReadOnly = true;
            }
            // The farm plate number row shows only for these permit codes. fillPermitSuppDto saves
            // the number for the same list.
            if (StringUtil.equalsIgnoreCaseOr(context.PermitCd, new[]
                {
                    ODOWConstants.PermitCodes.ANNUAL, ODOWConstants.PermitCodes.ENHANCED, ODOWConstants.AnnualSubtypes.FARM, ODOWConstants.PermitCodes.SINGLE_TRIP,
                    ODOWConstants.PermitCodes.PROJECT, ODOWConstants.PermitCodes.ENHANCED_PROJECT
                }))
            {
                lblFarmPlatedNbr.Visible = true;
                FarmPlatedNbrColon.Visible = true;
                txtFarmPlatedNbr.Visible = true;
            }
            else
            {
                lblFarmPlatedNbr.Visible = false;
                FarmPlatedNbrColon.Visible = false;
                txtFarmPlatedNbr.Visible = false;
            }
            // With NO_OF_PERMIT_VARIANCE set to yes, internal users see the previous purchase
            // count, active permit count and percentage, all read-only. The count box posts back
            // on change so txtNoOfPmtReq_TextChanged can recompute the percentage. External users
            // and codes without the property have these fields hidden.
            var cdPermitDef_Identicaltrans = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(Constants.BASEJURIS, context.PermitCd, PermitPropertyID.NO_OF_PERMIT_VARIANCE, context.PermitSeqNbr);
            if (cdPermitDef_Identicaltrans != null)
            {
                if (StringUtil.equalsIgnoreCase(cdPermitDef_Identicaltrans.PropertyValue, Constants.YES))
                {
                    if (context.IsInternal)
                    {
                        lblPreviousNoOfPermitsPurchased.Visible = true;
                        PreviousNoOfPermitsPurchasedColon.Visible = true;
                        txtPrvNbrPermitPur.Visible = true;
                        txtPrvNbrPermitPur.ReadOnly = true;
                        txtPercentageVariance.Visible = true;
                        txtPercentageVariance.ReadOnly = true;

                        lblPercentageVariance.Visible = true;
                        PercentageVarianceColon.Visible = true;

                        txtNoOfPmtReq.AutoPostBack = true;

                        lblNumberOfActivePermits.Visible = true;
                        NumberOfActivePermitsColon.Visible = true;
                        txtNumberOfActivePermits.Visible = true;
                        txtNumberOfActivePermits.ReadOnly = true;
                    }
                    else
                    {
                        txtPercentageVariance.Visible = false;
                        lblPercentageVariance.Visible = false;
                        PercentageVarianceColon.Visible = false;

                        lblNumberOfActivePermits.Visible = false;
                        NumberOfActivePermitsColon.Visible = false;
                        txtNumberOfActivePermits.Visible = false;
                        txtNumberOfActivePermits.ReadOnly = false;

                        lblPreviousNoOfPermitsPurchased.Visible = false;
                        PreviousNoOfPermitsPurchasedColon.Visible = false;
                        txtPrvNbrPermitPur.Visible = false;
                    }
                }
            }
            else
            {
                lblPreviousNoOfPermitsPurchased.Visible = false;
                PreviousNoOfPermitsPurchasedColon.Visible = false;
                txtPrvNbrPermitPur.Visible = false;

                txtPercentageVariance.Visible = false;
                lblPercentageVariance.Visible = false;
                PercentageVarianceColon.Visible = false;

                lblNumberOfActivePermits.Visible = false;
                NumberOfActivePermitsColon.Visible = false;
                txtNumberOfActivePermits.Visible = false;
                txtNumberOfActivePermits.ReadOnly = false;

                lblPreviousNoOfPermitsPurchased.Visible = false;
                PreviousNoOfPermitsPurchasedColon.Visible = false;
                txtPrvNbrPermitPur.Visible = false;
            }
        }



        /// <summary>
        /// Fills the account panel from the enterprise client. It then builds the mailing address
        /// list (items from the muniClientDto client first, with "#Y" values, then account
        /// addresses with "#N"), the service location, the status defaults, the transaction type
        /// and the contact list. fillAllDetails later selects saved values in these lists.
        /// </summary>
        private void fillAccDetails(EntClientDto entClientDto)
        {
            var context = ODOWSettings.SessionContext;

            txtAccNo.Text = entClientDto.can.ToString();
            txtLegalName.Text = entClientDto.bussClient.BussName;
            // The CVOR box shows ParentRin as nine zero-padded digits only when RinCoveInd is "C".
            // For example, 12345 is shown as "000012345"; any other indicator leaves the box
            // empty.
            txtCvor.Text = entClientDto.RinCoveInd == "C" ? entClientDto.ParentRin.ToString("000000000") : "";
            txtNcsNo.Text = entClientDto.NscNo;
            // The exemption code is editable, with its marker shown, only when NscExempCode equals
            // Constants.YES after trimming and ignoring case.
            if (entClientDto != null && entClientDto.NscExempCode != null &&
                entClientDto.NscExempCode.ToUpper().Trim().Equals(Constants.YES.ToUpper()))
            {
                txtExcemptionCd.ReadOnly = false;
                SpanExcemptionCode.Visible = true;
            }
            else
            {
                txtExcemptionCd.ReadOnly = true;
                SpanExcemptionCode.Visible = false;
            }
            // One jurisdiction read fills the physical, mailing and issue-to jurisdiction lists,
            // each with a blank first item.
            var juris = GenServiceFactory.getJurisdictionService().getAllJurisdiction();
            FillDdlWithJuri(juris, true, ddlJurPB);
            FillDdlWithJuri(juris, true, ddlJurMA);
            FillDdlWithJuri(juris, true, ddlJurIA);

            var permitAddressDtos =
                odowServiceLocator.getMcsPermitAddrService().getMcsPermitAddrDtosByAccountNbr(context.getCan());
            // The first account address whose trimmed type equals the PHYSICAL constant fills the
            // physical address boxes. With none, those boxes stay empty.
            var mcsPermitAddrDto =
                permitAddressDtos.Find(a => a.AddrTypeInd.Trim() == GenUtil.Util.OO.ODOWConstants.AddressType.PHYSICAL);
            if (mcsPermitAddrDto != null)
            {
                txtAddrL1PB.Text = mcsPermitAddrDto.AddrLine1;
                txtAddrL2PB.Text = mcsPermitAddrDto.AddrLine2;
                txtCityPB.Text = mcsPermitAddrDto.City;
                ddlJurPB.SelectedValue = mcsPermitAddrDto.Jur;
                txtPostalZipCodePB.Text = mcsPermitAddrDto.Zip;
                
                txtCountryPB.Text = mcsPermitAddrDto.Country;
            }
            EntClientDto muniClientDto = null;
            bool isPrimaryMunicipalityAvailable = false;
            ODSupplementDto suppDto = odowServiceLocator.getODSupplementService()
                .getSupplement(context.getCan(), context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);

            // The muniClientDto client is looked up by CAN. Users in a ServiceProviderRole role
            // use the session's SrvcProviderCan; other users use the supplement's SrvcProviderCan
            // when the supplement exists and has one.
            if (UtilSettings.ServiceProviderRole.Trim().Split(',').Contains(context.Role) ||
                        (suppDto != null && suppDto.SrvcProviderCan != null))
            {
                var can = UtilSettings.ServiceProviderRole.Trim().Split(',').Contains(context.Role)
                            ? Convert.ToInt32(context.SrvcProviderCan)
                            : Convert.ToInt32(suppDto.SrvcProviderCan);
                muniClientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(can);
            }

            if (muniClientDto != null)
            {
                // Only the client's "M" type addresses with a non-blank first line become items.
                // The text is "line1; [line2; ]city; jur zip; country" and the value is "uid#Y".
                // ddlMailingAddr_SelectedIndexChanged parses that text back by its ';' parts, so
                // the layout must stay in step with that parser.
                foreach (EntClientAddressDto entClientAddressDto in muniClientDto.address)
                {
                    if (entClientAddressDto.getAddrType().Trim() == "M"
                    && StringUtil.isNotBlank(entClientAddressDto.addrlineOne))
                    {
                        isPrimaryMunicipalityAvailable = true;
                        var li = new ListItem();
                        var address = entClientAddressDto.addrlineOne.Trim() + "; ";
                        if (entClientAddressDto.addrlineTwo.Trim() != "")
                        {
                            address = address + entClientAddressDto.addrlineTwo.Trim() + "; ";
                        }
                        address = address + entClientAddressDto.city.Trim() + "; " +
                                  entClientAddressDto.juris.Trim() + " " + entClientAddressDto.zip.Trim() + "; " +
                                  entClientAddressDto.country.Trim();
                        li.Text = address;
                        li.Value = entClientAddressDto.getUid() + "#Y";
                        ddlMailingAddr.Items.Add(li);
                    }
                }
            }

            // Account mailing addresses, chosen by GetMailingAddress, are added after the
            // muniClientDto items in the same text layout, with values "uid#N" so the handler
            // re-reads them by uid.
            var mailingAddressDtos = GetMailingAddress(permitAddressDtos, context);
            foreach (var mcsMailAddrDto in mailingAddressDtos)
            {
                if (mcsMailAddrDto.AddrLine1.Trim() != "")
                {
                    var li = new ListItem();
                    var address = mcsMailAddrDto.AddrLine1.Trim() + "; ";
                    if (mcsMailAddrDto.AddrLine2.Trim() != "")
                    {
                        address = address + mcsMailAddrDto.AddrLine2.Trim() + "; ";
                    }
                    address = address + mcsMailAddrDto.City.Trim() + "; " + mcsMailAddrDto.Jur.Trim() + " " +
                              mcsMailAddrDto.Zip.Trim() + "; " + mcsMailAddrDto.Country.Trim();
                    li.Text = address;
                    li.Value = mcsMailAddrDto.AddrUid + "#N";
                    ddlMailingAddr.Items.Add(li);
                }
            }
            // A blank item goes first, and the first real address is then selected and its boxes
            // are filled. fillAllDetails may change this selection to the saved address.
            ddlMailingAddr.Items.Insert(0, new ListItem("", ""));
            if (ddlMailingAddr.Items.Count == 2 || isPrimaryMunicipalityAvailable)
            {
                ddlMailingAddr.SelectedIndex = 1;
                ddlMailingAddr_SelectedIndexChanged(new object(), new EventArgs());
            }
            else
            {
                ddlMailingAddr.SelectedIndex = 1;
                ddlMailingAddr_SelectedIndexChanged(new object(), new EventArgs());
            }

            // Only internal users get the service location list. The account's saved location is
            // selected when it is not blank, and the handler then fills the issue-to address or
            // blanks it.
            if (context.IsInternal)
            {
                fillServiceLocationDdl();
            }

            var odAccountDto = odowServiceLocator.getAccountService()
                .getODAccountDtoByAccountNbr(entClientDto.can);
            if (odAccountDto != null && odAccountDto.ServiceLocation.Trim() != "")
            {
                ddlServiceLoc.SelectedValue = odAccountDto.ServiceLocation;
            }
            ddlServiceLoc_SelectedIndexChanged(new object(), new EventArgs());
            // A new application starts in status "NS", dated today.
            ddlAppStatus.SelectedValue = "NS";
            txtAppStatusDate.Text = AppUtil.DateToString(DateTime.Now);
            CodeTableDto codeTableDto = null;
            // The transaction type comes from code table PMTTRNS. The default is the new-permit
            // entry (the new-request entry for VCE), replaced by the RENEW_PERMIT, AMEND_PERMIT,
            // "RPT" or "HPT" entry for the functions RWC, CPR, RPT and HPT.
            if (context.PermitCategory != ODOWConstants.PermitCategory.VCE)
            {
                codeTableDto = GenServiceFactory.getCodeTableService()
                .getCodeTableDesc("PMTTRNS", ODOWConstants.PermitSupplementType.NEW_PERMIT);
            }
            else
            {
                codeTableDto = GenServiceFactory.getCodeTableService()
                .getCodeTableDesc("PMTTRNS", ODOWConstants.PermitSupplementType.NEW_REQUEST);
            }
            if (context.getIrpFunction().Equals("RWC"))
            {
                codeTableDto = GenServiceFactory.getCodeTableService()
                    .getCodeTableDesc("PMTTRNS", ODOWConstants.PermitSupplementType.RENEW_PERMIT);
            }
            else if (context.getIrpFunction().Equals("CPR"))
            {
                codeTableDto = GenServiceFactory.getCodeTableService()
                    .getCodeTableDesc("PMTTRNS", ODOWConstants.PermitSupplementType.AMEND_PERMIT);
            }
            else if (context.getIrpFunction().Equals("RPT"))
            {
                codeTableDto = GenServiceFactory.getCodeTableService()
                    .getCodeTableDesc("PMTTRNS", "RPT");
            }
            else if (context.getIrpFunction().Equals("HPT"))
            {
                codeTableDto = GenServiceFactory.getCodeTableService()
                    .getCodeTableDesc("PMTTRNS", "HPT");
            }
            // Language "F" uses the TableF text and any other language uses TableE. The hidden
            // field keeps "code - text", which later checks split on '-' to recover the code.
            if (context.UserLanguagePref.Equals("F"))
            {
                txtTransationType.Text = codeTableDto.TableF;
                hdfTransationType.Value = codeTableDto.TableCode + " - " + codeTableDto.TableF;
            }
            else
            {
                txtTransationType.Text = codeTableDto.TableE;
                hdfTransationType.Value = codeTableDto.TableCode + " - " + codeTableDto.TableE;
            }
            // The permit type text comes from PermitCDWoCode, indexed by the trimmed upper-case
            // code; an empty code gives an empty type.
            txtPermitType.Text = context.getPermitCd() == "" ? "" : PermitServiceUtil.PermitCDWoCode[context.getPermitCd().Trim().ToUpper()];
            txtAppStatusDate.Text = StringUtil.DateToString(DateTime.Now);

            // Contacts of the muniClientDto client come first, then the account's own. They sit
            // after a blank item valued "0", which ValidatePermitDetails rejects as no contact.
            var contactsDtos = new List<McsPermitContactsDto>();
            if (muniClientDto != null)
            {
                contactsDtos.AddRange(odowServiceLocator.getMcsPermitContactsService().getMcsPermitContactsDtoByAccountUid(muniClientDto.can, muniClientDto.uid));
            }
            contactsDtos.AddRange(odowServiceLocator.getMcsPermitContactsService().getMcsPermitContactsDtoByAccountUid(odAccountDto.AccountNbr, odAccountDto.AccountUID));
            ddlContactName.Items.Clear();
            ddlContactName.Items.Add(new ListItem(string.Empty, "0"));
            foreach (McsPermitContactsDto cont in contactsDtos)
            {
                ddlContactName.Items.Add(new ListItem(cont.ContactName, cont.ContactUid.ToString()));
            }
            // Exactly one real contact (two items counting the blank) is selected automatically
            // and its phone and email are shown.
            if (ddlContactName.Items.Count == 2)
            {
                ddlContactName.SelectedIndex = 1;
                ddlContacts_SelectedIndexChanged(new object(), new EventArgs());
            }
        }
        /// <summary>
        /// Picks the account addresses offered for mailing. "M1" addresses with a first line come
        /// first; when there are none, all "P" addresses are used instead. "M2" and "M3" addresses
        /// with a first line are then appended. For example, types P, M2 and M3 with no M1 give P,
        /// M2 and M3 in that order.
        /// </summary>
        private List<McsPermitAddrDto> GetMailingAddress(List<McsPermitAddrDto> addressDtos, SessionContext context)
        {
            List<McsPermitAddrDto> mailingAddressList = new List<McsPermitAddrDto>();
            mailingAddressList = addressDtos.Where(a => a.AddrTypeInd.Trim() == "M1" && !StringUtil.isEmptyTrim(a.AddrLine1)).ToList();
            if (mailingAddressList.Count == 0)
            {
                mailingAddressList = addressDtos.Where(a => a.AddrTypeInd.Trim() == "P").ToList();
            }
            mailingAddressList.AddRange(addressDtos.Where(a => ((a.AddrTypeInd.Trim() == "M2"
                        || a.AddrTypeInd.Trim() == "M3") && !StringUtil.isEmptyTrim(a.AddrLine1))).ToList());
            return mailingAddressList;
        }
        /// <summary>
        /// Fills a jurisdiction list with items whose text is "code-name" and whose value is the
        /// code, optionally after one blank item. Items already in the list are cleared first.
        /// </summary>
        private void FillDdlWithJuri(JurisdictionDto[] juriss, bool isfirstempty, DropDownList ddllist)
        {
            ddllist.Items.Clear();

            if (isfirstempty)
            {
                ddllist.Items.Add("");
            }
            foreach (JurisdictionDto juri in juriss)
            {
                String code = juri.getJuriCode();
                ListItem li = new ListItem(code + "-" + juri.getJurisdiction(), code);
                ddllist.Items.Add(li);
            }
        }

        /// <summary>
        /// Builds the service location list only while it is empty, so a later call on the same
        /// page does not add duplicates. It keeps "O" type offices not named in
        /// ExcludeServiceLocations, sorted by LocId, with text "id-name".
        /// ddlServiceLoc_SelectedIndexChanged repeats this filter to find the selected entry, so
        /// the two filters must match.
        /// </summary>
        private void fillServiceLocationDdl()
        {
            if (ddlServiceLoc.Items.Count == 0)
            {
                List<CdLocationDto> servicesLocationDto = GenServiceFactory.getCdLocationService().getCdLocationDtoList();
                servicesLocationDto = servicesLocationDto.Where(a => a.OffType == "O").ToList();
                var excludeServiceLocations = ODOWSettings.ExcludeServiceLocations.Split(',').ToArray();
                servicesLocationDto = servicesLocationDto.Where(a => !StringUtil.equalsIgnoreCaseOr(a.LocId, excludeServiceLocations)).ToList();

                ddlServiceLoc.Items.Clear();
                servicesLocationDto = servicesLocationDto.OrderBy(a => a.LocId).ToList();
                foreach (CdLocationDto locDto in servicesLocationDto)
                {
                    ddlServiceLoc.Items.Add(new ListItem(locDto.LocId + "-" + locDto.LocName, locDto.LocId.ToString()));
                }
            }
        }

        /// <summary>
        /// Proceed handler. It gathers errors in three lists (blocking, overridable and warnings).
        /// It stops with messages shown when checks fail or an override is unauthenticated;
        /// otherwise it proceeds straight away or shows the confirmation panel, depending on
        /// IsDisplayViewPage.
        /// </summary>
        protected void ProceedBtn_Click(object sender, EventArgs e)
        {
            logger.debug("Entering in PermitDetails.ProceedBtn_Click()");
            AppErrors errors = new AppErrors();
            AppErrors appErrorsOverridable = new AppErrors();
            AppErrors appErrorsWarning = new AppErrors();
            SessionContext context = UtilSettings.SessionContext;
            var isRenewalPage = StringUtil.equalsIgnoreCaseOr(context.IrpFunction, new[]
            {
                "RWC",
            });
            // RWC runs its own checks first, against the copy-from supplement when no current one
            // exists, and skips the service edits further down.
            if (isRenewalPage)
            {
                ValidateForRenewal(errors, appErrorsOverridable, appErrorsWarning, context);
            }
            // Whether the load count is required and range-checked depends on
            // NO_OF_LOADS_ON_PERMIT for this permit code and sequence.
            var cdPermitDefinitionDto = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, PermitPropertyID.NO_OF_LOADS_ON_PERMIT, context.PermitSeqNbr);
            bool isAllowNoOfLoads = cdPermitDefinitionDto != null && StringUtil.equalsIgnoreCase(cdPermitDefinitionDto.PropertyValue, Constants.YES);
            List<PermitSpecialFieldValueDtoVO> permitSpecialFieldValueDtoVOs = new List<PermitSpecialFieldValueDtoVO>();
            // Special field entries are validated by the service into the same blocking list that
            // ValidatePermitDetails adds to next.
            permitSpecialFieldValueDtoVOs.AddRange(UCSpecialFieldViewEditPMTDET.GetPermitSpecialFieldValueDtoVOList());
            odowServiceLocator.getPermitSpecialFieldValueService().ValidatePermitSpecialFieldValueDtoVO(permitSpecialFieldValueDtoVOs, errors);
            ValidatePermitDetails(errors, context, isAllowNoOfLoads);
            // The override prompts apply only to internal users, only when no blocking error was
            // found, and never under RWC. SetValidateMessage here also updates the validator text
            // as a side effect.
            if (context.IsInternal && SetValidateMessage(errors) && !isRenewalPage)
            {
                AppErrors overridableErrors = new AppErrors();

                // For ANNUAL and PROJECT permits, and SVC codes outside the extended list, with a
                // two-part PERMIT_DURATION: an end date differing from HiddenEndDate (the computed
                // or last authorised one) needs an override. So does a count whose variance rule
                // applies. For example, a computed end on the 9th that is edited to the 20th
                // raises "OVERRIDE END DATE".
                if (StringUtil.equalsIgnoreCaseOr(context.PermitCategory, new[]
                {
                    ODOWConstants.PermitCategory.ANNUAL, ODOWConstants.PermitCategory.PROJECT
                })
                        || ((context.PermitCategory.Equals(ODOWConstants.PermitCategory.SVC)
                            && !ODOWSettings.ExtendedPermitingDumpSemiTrailersSVC.Split(',').Contains(context.PermitCd)
                        )))
                {
                    CdPermitDefinitionDto cdPPTdto = odowServiceLocator.getCdPermitDefinitionService()
                                    .getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.getPermitCd(), PermitPropertyID.PERMIT_DURATION, context.PermitSeqNbr);
                    if (cdPPTdto != null)
                    {
                        String[] perioddet = cdPPTdto.getPropertyValue().Trim().Trim().Split(' ');
                        var isPercentageRuleApplicable = this.isPercentageRuleApplicable();
                        if (perioddet.Count() > 1)
                        {
                            if (HiddenEndDate.Value.Trim() != txtEndDate.Text.Trim())
                            {
                                overridableErrors.addAppError(
                                    new AppError("OVERRIDE END DATE",
                                        IrpSettings.ApplicationMessages("GEN4036", new[]
                                        {
                                            Resources.lblUserId,
                                            Resources.lblEndDate
                                        }).getMessage(), false, true));
                            }
                            if (isPercentageRuleApplicable)
                            {
                                overridableErrors.addAppError(
                                    new AppError("OVERRIDE PERCENTAGE",
                                        IrpSettings.ApplicationMessages("GEN4036", new[]
                                        {
                                            Resources.lblUserId,
                                            Resources.lblPercentageVariance
                                        }).getMessage(), false, true));
                            }
                        }
                    }
                }
                // ANNUAL and SINGLE permits with an editable but empty exemption code also need an
                // override, except under UPDATE_PERMIT.
                if (StringUtil.equalsIgnoreCaseOr(context.PermitCategory, new[]
                {
                    ODOWConstants.PermitCategory.ANNUAL, ODOWConstants.PermitCategory.SINGLE
                }) && !txtExcemptionCd.ReadOnly && txtExcemptionCd.Text.Trim() == string.Empty
                && !context.IrpFunction.Equals("UPDATE_PERMIT"))
                {
                    overridableErrors.addAppError(
                        new AppError("OVERRIDE EXEMPTION",
                            IrpSettings.ApplicationMessages("GEN4036", new[]
                                {
                                    Resources.lblUserId,
                                    Resources.lblExemptionCode
                                }).getMessage(),
                            false,
                            true));
                }

                // Stops here while any override is waiting for authentication;
                // getOverridableErrors has already shown the prompt.
                if (getOverridableErrors(overridableErrors, errors))
                {
                    return;
                }
            }
            // This test runs again after the override branch, since authenticating can leave other
            // blocking errors to show.
            if (SetValidateMessage(errors))
            {

                if (!isRenewalPage)
                {
                    // The service edits for this page get the special-field rule parameters, the
                    // billing and weekend flags, the selected generic permit name and the typed
                    // start date. They add to the blocking, warning and overridable lists.
                    List<PermitRuleParamVo> ruleParamValues = new List<PermitRuleParamVo>();
                    ruleParamValues.AddRange(UCSpecialFieldViewEditPMTDET.GetPermitRuleParamVoList());
                    string billingFormat = chkBillingFormat.Checked ? Constants.YES : Constants.NO;
                    string servicePermitName = ddlPermitName.SelectedValue;
                    string weekendTravelRequested = chkWeekendTravelRequested.Checked ? Constants.YES : Constants.NO;
                    DateTime permitEffDT = StringUtil.ConvertToDateTime(txtStartDate.Text);
                    odowServiceLocator.getODSupplementService().validateEditsForGeneralPage(errors, appErrorsWarning, appErrorsOverridable, ODOWSettings.SessionContext,
                           ruleParamValues, billingFormat, weekendTravelRequested, servicePermitName, permitEffDT, false);
                }
                if (SetErrorAndOverrideMessage(appErrorsOverridable, errors, appErrorsWarning))
                {
                    // When IsDisplayViewPage is NO there is no confirmation step. Each warning is
                    // tagged with the general-screen label, the warnings are queued in the session
                    // for the next page, and the confirm handler is called directly.
                    if (StringUtil.equalsIgnoreCase(ODOWSettings.IsDisplayViewPage, Constants.NO))
                    {
                        if (appErrorsWarning != null && appErrorsWarning.IrpError != null)
                        {
                            foreach (AppError error in appErrorsWarning.IrpError)
                            {
                                error.Message = error.Message + " (" + Resources.lblForGeneralScreen + ")";
                            }
                        }
                        context.AppErrors.addAppErrors(appErrorsWarning);
                        btnProceedConfm_Click(new object(), new EventArgs());
                    }
                    else
                    {
                        // Otherwise the main panel is swapped for the confirmation panel;
                        // btnBack_Click swaps it back.
                        fillConfmPanel();
                        pnlConfirm.Focus();
                    }
                }
            }
            logger.debug("Ending in PermitDetails.ProceedBtn_Click()");
        }

        /// <summary>
        /// Shows override prompts, but only for new or renew transaction codes; other codes return
        /// false without touching the authenticator. It returns true while overridable errors are
        /// waiting for authentication. Once authenticated, HiddenEndDate takes the current end
        /// date, so the end-date override is not raised again for that value.
        /// </summary>
        private bool getOverridableErrors(AppErrors overridableerrors, AppErrors appErrors)
        {
            var isOverrideError = false;

            if (StringUtil.equalsIgnoreCaseOr(hdfTransationType.Value.Trim().Split('-')[0].Trim(),
                new[]
                {
                    ODOWConstants.PermitSupplementType.NEW_PERMIT.Trim().ToUpper(),
                    ODOWConstants.PermitSupplementType.RENEW_PERMIT.Trim().ToUpper()
                }))
            {
                if (AppUtil.extractOverridableErrors(overridableerrors) != null)
                {
                    // The overridable part is extracted twice, once to test and once to hand to
                    // the authenticator.
                    OverrideAuthenticator1.Errors = AppUtil.extractOverridableErrors(overridableerrors);
                    if (OverrideAuthenticator1.IsAuthenticated)
                    {
                        HiddenEndDate.Value = txtEndDate.Text.Trim();
                        OverrideAuthenticator1.Visible = false;
                        // After authentication, any blocking errors still present are shown, but
                        // the method returns false and ProceedBtn_Click goes on to its own check.
                        if (AppUtil.extractErrors(appErrors) != null)
                        {
                            CustValPermitDetails.IsValid = false;
                            CustValPermitDetails.ErrorMessage = AppUtil.extractString(appErrors);
                        }
                    }
                    else
                    {
                        CustValPermitDetails.IsValid = false;
                        OverrideAuthenticator1.Visible = true;
                        CustValPermitDetails.ErrorMessage = AppUtil.extractString(overridableerrors);
                        CustValPermitDetails.IsValid = false;
                        isOverrideError = true;
                    }
                }
                else
                {
                    OverrideAuthenticator1.Visible = false;
                }
            }
            return isOverrideError;
        }

        /// <summary>
        /// Redirecting to the page's own URL starts a fresh GET request, so IsPostBack is false and
        /// every control is reloaded from the session and services.
        /// </summary>
        protected void RefreshBtn_Click(object sender, EventArgs e)
        {
            logger.debug("Entering in PermitDetails.RefreshBtn_Click()");
            Response.Redirect(Request.RawUrl);
            logger.debug("Ending in PermitDetails.RefreshBtn_Click()");
        }

        /// <summary>
        /// Clearing CurrentAction ends any bulk mode before returning to the main menu.
        /// </summary>
        protected void QuitBtn_Click(object sender, EventArgs e)
        {
            logger.debug("Entering in PermitDetails.QuitBtn_Click()");
            ODOWSettings.SessionContext.CurrentAction = "";
            PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted("MainMenu"), false, false, true);
            logger.debug("Ending in PermitDetails.QuitBtn_Click()");
        }

        /// <summary>
        /// Cancel backs out the transaction. It finds the current supplement, takes the service
        /// transaction ID logged for that supplement's session number, and calls backOutOdow. An
        /// error stays on this page with the message shown; success carries the message to the main
        /// menu. With no supplement it behaves like Quit.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            logger.debug("Entering in PermitDetails.btnCancel_Click()");
            SessionContext context = ODOWSettings.SessionContext;
            AppErrors appError = new AppErrors();
            var permitTransLogService = odowServiceLocator.getTransLogService();
            var Acctno = context.getPermitAccountNo();
            var pm_year = context.getPermitCcYy();
            var pm_mm = context.PermitMm;
            var pm_cd = context.getPermitCd();
            var supSeqNbr = context.getPermitSupSeqNo();
            var supNbr = context.getSupplementNbr();
            long serviceTransID = 0;
            ODSupplementDto odSupplementDto = odowServiceLocator.getODSupplementService()
                .getSupplement(Acctno, pm_cd, pm_year, supSeqNbr, supNbr, pm_mm);
            if (odSupplementDto != null)
            {
                serviceTransID = permitTransLogService.getOldServiceTransId(odSupplementDto.getSessionNbr());
                // The long transaction ID is narrowed with Convert.ToInt32, which throws
                // OverflowException for values beyond the int range.
                appError = permitTransLogService.backOutOdow(Convert.ToInt32(serviceTransID), "", context, "", ODOWSettings.BaseJuris, null);
                if (AppUtil.extractErrors(appError) != null)
                {
                    CustValPermitDetails.ErrorMessage = AppUtil.extractString(appError);
                    CustValPermitDetails.IsValid = false;
                    return;
                }
                else
                {
                    context.IrpMessage = AppUtil.extractString(appError);
                    PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted("MainMenu"), false, false, true);
                }
            }
            else
            {
                QuitBtn_Click(new object(), new EventArgs());
            }
            logger.debug("Ending in PermitDetails.btnCancel_Click()");
        }

        /// <summary>
        /// Tab clicks go to the target that OdowTabAction.GotoMenu maps from the tab's command
        /// name.
        /// </summary>
        private void TransactTabMenu_TabClick(object LinkButton, String CommandName)
        {
            var action = new OdowTabAction();

            String target = action.GotoMenu(CommandName);
            Response.Redirect(target);
        }

        /// <summary>
        /// Fills the mailing address boxes from the selected "uid#flag" value. A "#Y" item is
        /// rebuilt by splitting its display text on ';'; any other non-blank value is found in the
        /// account's addresses by uid. A blank value, or a uid not found, clears every box.
        /// </summary>
        protected void ddlMailingAddr_SelectedIndexChanged(object sender, EventArgs e)
        {
            var context = ODOWSettings.SessionContext;
            int addrUid = 0;
            if (ddlMailingAddr.SelectedValue != "")
            {
                addrUid = Convert.ToInt32(ddlMailingAddr.SelectedValue.Split('#')[0]);
            }
            McsPermitAddrDto mcsPermitAddrDto = null;
            if (ddlMailingAddr.SelectedValue != "" && ddlMailingAddr.SelectedValue.Split('#')[1] == Constants.YES)
            {
                // Five parts mean a second line is present. For example, "L1; L2; Town; JJ Z1; CC"
                // gives line two "L2", jurisdiction "JJ" and zip "Z1", while "L1; Town; JJ Z1; CC"
                // has four parts and no line two. The zip is only the token after the first space
                // of the jurisdiction part.
                var mailAddress = ddlMailingAddr.SelectedItem.Text;
                var addrs = mailAddress.Split(';').ToList();
                mcsPermitAddrDto = new McsPermitAddrDto();
                mcsPermitAddrDto.AddrLine1 = addrs[0].Trim();
                if (addrs.Count > 4)
                {
                    mcsPermitAddrDto.AddrLine2 = addrs[1].Trim();
                    mcsPermitAddrDto.City = addrs[2].Trim();
                    mcsPermitAddrDto.Jur = addrs[3].Trim().Split(' ')[0];
                    mcsPermitAddrDto.Zip = addrs[3].Trim().Split(' ')[1];
                    mcsPermitAddrDto.Country = addrs[4].Trim();
                }
                else
                {
                    mcsPermitAddrDto.City = addrs[1].Trim();
                    mcsPermitAddrDto.Jur = addrs[2].Trim().Split(' ')[0];
                    mcsPermitAddrDto.Zip = addrs[2].Trim().Split(' ')[1];
                    mcsPermitAddrDto.Country = addrs[3].Trim();
                }
            }
            else if (ddlMailingAddr.SelectedValue != "")
            {
                // The account's address list is fetched from the service again on each call rather
                // than kept from fillAccDetails.
                mcsPermitAddrDto =
                    odowServiceLocator.getMcsPermitAddrService()
                        .getMcsPermitAddrDtosByAccountNbr(context.getCan()).Find(a => a.AddrUid == addrUid);
            }
            if (mcsPermitAddrDto != null)
            {
                txtAddrL1MA.Text = mcsPermitAddrDto.AddrLine1;
                txtAddrL2MA.Text = mcsPermitAddrDto.AddrLine2;
                txtCityMA.Text = mcsPermitAddrDto.City;
                ddlJurMA.SelectedValue = mcsPermitAddrDto.Jur;
                txtPostalZipCodeMA.Text = mcsPermitAddrDto.Zip;
                txtCountryMA.Text = mcsPermitAddrDto.Country;
            }
            else
            {
                txtAddrL1MA.Text = "";
                txtAddrL2MA.Text = "";
                txtCityMA.Text = "";
                ddlJurMA.SelectedValue = "";
                txtPostalZipCodeMA.Text = "";
                txtCountryMA.Text = "";
            }
        }

        /// <summary>
        /// Farm plate checkbox handler. Checking it unlocks the plate number; unchecking clears and
        /// locks it, so no number is kept without the flag.
        /// </summary>
        protected void FarmPlate_CheckedChange(object sender, EventArgs e)
        {
            if (chkFarmPlatedVeh.Checked)
            {
                txtFarmPlatedNbr.ReadOnly = false;
            }
            else
            {
                txtFarmPlatedNbr.Text = string.Empty;
                txtFarmPlatedNbr.ReadOnly = true;
            }
        }

        /// <summary>
        /// Start date handler. It derives the end date only for categories other than VCE and
        /// SINGLE, and only when the start text is in a valid date format. Otherwise the end date
        /// is left as it is.
        /// </summary>
        protected void txtStartDate_TextChanged(object sender, EventArgs e)
        {
            if (ODOWSettings.SessionContext.PermitCategory != ODOWConstants.PermitCategory.VCE
                && ODOWSettings.SessionContext.PermitCategory != ODOWConstants.PermitCategory.SINGLE &&
                (GenUtil.Util.StringUtil.isDateInFormat(txtStartDate.Text)))
            {
                setPermitExpiryDate(GenUtil.Util.StringUtil.ConvertToDateTime(txtStartDate.Text.Trim()));
            }
        }

        /// <summary>
        /// Derives txtEndDate from the effective date and the PERMIT_DURATION property. The
        /// property is read as "&lt;number&gt; &lt;unit&gt;", with units D (days), Y (years), M
        /// (last day of a fixed month) and T (months). A one-part value or any other unit leaves
        /// the end date unchanged, but HiddenEndDate is still set to whatever end date is shown.
        /// </summary>
        private void setPermitExpiryDate(DateTime EffectiveDate)
        {
            var context = ODOWSettings.SessionContext;

            // A filled end date with a malformed start marks the validator invalid with GEN4211
            // while hiding it.
            if (txtEndDate.Text.Trim() != "" && !(GenUtil.Util.StringUtil.isDateInFormat(txtStartDate.Text)))
            {
                CustValPermitDetails.ErrorMessage = IrpSettings.ApplicationMessages("GEN4211").getMessage();
                CustValPermitDetails.Visible = false;
                CustValPermitDetails.IsValid = false;
            }

            CdPermitDefinitionDto cdPPTdto = odowServiceLocator.getCdPermitDefinitionService()
                .getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.getPermitCd(), PermitPropertyID.PERMIT_DURATION, context.PermitSeqNbr);
            if (cdPPTdto != null)
            {
                // The value is split on single spaces, so "30 D" gives two parts, while "30  D"
                // with two spaces gives an empty second part that matches no unit.
                String[] perioddet = cdPPTdto.getPropertyValue().Trim().Trim().Split(' ');
                if (perioddet.Count() > 1)
                {
                    if (perioddet[1].Trim().Equals("D"))
                    {
                        // Days count the start day. For example, "30 D" from the 1st of a 31-day
                        // month adds 30 days to reach the 31st, then subtracts one day to end on
                        // the 30th.
                        var TempdateTime = EffectiveDate.AddDays(Convert.ToDouble(perioddet[0].Trim()));
                        txtEndDate.Text = StringUtil.DateToString(TempdateTime.Subtract(new TimeSpan(1, 0, 0, 0)));
                    }
                    else if (perioddet[1].Trim().Equals("Y"))
                    {
                        // Years end the day before the anniversary. For example, "1 Y" from the
                        // 10th ends on the 9th of the same month a year later.
                        var TempdateTime = EffectiveDate.AddYears(Convert.ToInt32(perioddet[0].Trim()));
                        txtEndDate.Text = StringUtil.DateToString(TempdateTime.Subtract(new TimeSpan(1, 0, 0, 0)));
                    }
                    else if (perioddet[1].Trim().Equals("M"))
                    {
                        // Here the number is a month of the year, not a count. The end is the last
                        // day of that month, this year or next, as getLastDateOfMonth decides.
                        txtEndDate.Text = StringUtil.DateToString(getLastDateOfMonth(Convert.ToInt32(perioddet[0].Trim()), EffectiveDate));
                    }
                    else if (perioddet[1].Trim().Equals("T"))
                    {
                        // Months also end the day before. For example, "6 T" from the 15th ends on
                        // the 14th six months later.
                        var TempdateTime = EffectiveDate.AddMonths(Convert.ToInt32(perioddet[0].Trim()));
                        txtEndDate.Text = StringUtil.DateToString(TempdateTime.Subtract(new TimeSpan(1, 0, 0, 0)));
                    }
                }

                // Records the derived end date. ProceedBtn_Click compares it with txtEndDate to
                // detect a manual edit that needs an override.
                HiddenEndDate.Value = txtEndDate.Text.Trim();
            }
        }

        /// <summary>
        /// Returns the last day of month Fixedmonth: this year when the effective month is at or
        /// before it, next year when it is later. For example, with Fixedmonth 3, an effective
        /// month of 5 gives the 31st of month 3 next year, and an effective month of 2 gives the
        /// 31st this year. The date is built as a "day/month/year" string and parsed by StringUtil.
        /// </summary>
        protected DateTime getLastDateOfMonth(int Fixedmonth, DateTime EffectiveDate)
        {
            var EffectiveMonth = EffectiveDate.Month;
            DateTime dreturndt = DateTime.Now;
            var daysInMonth = 0;
            if (EffectiveMonth > Fixedmonth)
            {
                EffectiveDate = EffectiveDate.AddYears(1);
                daysInMonth = DateTime.DaysInMonth(EffectiveDate.Year, Fixedmonth);

                dreturndt = StringUtil.ConvertToDateTime((daysInMonth.ToString() + "/" +
                    Fixedmonth.ToString() + "/" + EffectiveDate.Year.ToString()).ToString());

            }
            else
            {
                daysInMonth = DateTime.DaysInMonth(EffectiveDate.Year, Fixedmonth);
                dreturndt = StringUtil.ConvertToDateTime((daysInMonth.ToString()
                    + "/" + Fixedmonth.ToString() + "/" + EffectiveDate.Year.ToString()).ToString());

            }

            return dreturndt;
        }

        /// <summary>
        /// Saves and moves on. It inserts a new permit when isUpdate is "N", and otherwise updates
        /// the saved one along with the bulk links of the checked rows. UPDATE_PERMIT then returns
        /// to the default page, while the other functions redirect by category, function and permit
        /// definition properties to the next step.
        /// </summary>
        protected void btnProceedConfm_Click(object sender, EventArgs e)
        {
            logger.debug("Entering in PermitDetails.btnProceedConfm_Click()");
            var context = UtilSettings.SessionContext;
            var comments = CommentView1.getCommentList();
            var mcsPermitSpecialFieldValueList = UCSpecialFieldViewEditPMTDET.GetMcsPermitSpecialFieldValueList();
            // isUpdate is set to "Y" in fillAllDetails when a saved permit exists. Only the exact
            // value "N" takes the insert path.
            if (isUpdate.Value.Equals("N"))
            {
                var permitDto = new ODPermitDto();
                var odSupplementDto = new ODSupplementDto();
                odSupplementDto.ReportF = Constants.NO;
                odSupplementDto = fillPermitSuppDto(odSupplementDto);
                permitDto = fillPermitDto(permitDto);
                // RWC inserts through doInsertForRenewal, with the copy-from supplement as the
                // source. Other functions call insertPermitDetails with the comments and a blank
                // transaction log code.
                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, new[]
                {
                    "RWC",
                 }))
                {
                    var odSupplementDto1 = odowServiceLocator.
                        getODSupplementService().getSupplement(context.PermitAccountNo, context.PermitCd, context.CopyFrmPermitYear, context.CopyFrmPermitSupSeqNbr, context.CopyFrmPermitSupNbr, context.CopyFrmPermitMm);
                    odowServiceLocator.getODSupplementService().doInsertForRenewal(odSupplementDto1, odSupplementDto, permitDto, mcsPermitSpecialFieldValueList, context, Request.UserHostAddress, true);
                }
                else
                {

                    odowServiceLocator.getPermitService()
                    .insertPermitDetails(context, permitDto, Request.UserHostAddress, comments,
                        mcsPermitSpecialFieldValueList
                        , false, TransLog.BLANK, odSupplementDto);
                }
            }
            else
            {
                // Checked grid rows become bulk links from the session's permit. Each row's keys
                // come from hidden fields and are checked against a fresh selection list, built
                // once on the first checked row. Only rows still present and enabled in that list
                // are linked, so a row that became "L" since the page was drawn is skipped.
                var mcsOdowBulkTransactionDtos = new List<McsOdowBulkTransactionDto>();
                List<BulkTransactionPermitsVO> selectablePermits = null;
                for (int i = 0; i < gvPermitsSelection.Rows.Count; i++)
                {
                    var chkBxSelect = (CheckBox)gvPermitsSelection.Rows[i].FindControl("chkSelect");
                    if (chkBxSelect != null && chkBxSelect.Checked)
                    {
                        // These parses throw when a hidden field is empty or not numeric; year,
                        // month and supplement number must also fit in a short.
                        var rowAccountNbr = Int32.Parse(((HiddenField)gvPermitsSelection.Rows[i].FindControl("AccountNbr")).Value);
                        var rowPermitCd = ((HiddenField)gvPermitsSelection.Rows[i].FindControl("PermitCd")).Value;
                        var rowPermitYear = Int16.Parse(((HiddenField)gvPermitsSelection.Rows[i].FindControl("PermitCCyy")).Value);
                        var rowPermitMonth = Int16.Parse(((HiddenField)gvPermitsSelection.Rows[i].FindControl("PermitMm")).Value);
                        var rowSeqNbr = Int32.Parse(((HiddenField)gvPermitsSelection.Rows[i].FindControl("SeqNbr")).Value);
                        var rowSupNbr = Int16.Parse(((HiddenField)gvPermitsSelection.Rows[i].FindControl("SupNbr")).Value);
                        if (selectablePermits == null)
                        {
                            selectablePermits = getPermitSelectionDs();
                        }
                        if (!selectablePermits.Exists(p => p.AccountNbr == rowAccountNbr
                            && p.PermitCode == rowPermitCd
                            && p.PermitYear == rowPermitYear
                            && p.PermitMonth == rowPermitMonth
                            && p.SupplimentSeqNbr == rowSeqNbr
                            && p.SuppNbr == rowSupNbr
                            && p.IsEnabled))
                        {
                            continue;
                        }
                        var mcsOdowBulkTransactionDto = new McsOdowBulkTransactionDto();
                        mcsOdowBulkTransactionDto.SourceAccountNbr = context.AccountNumber;
                        mcsOdowBulkTransactionDto.SourcePermitCode = context.PermitCd;
                        mcsOdowBulkTransactionDto.SourcePermitYear = context.PermitCcYy;
                        mcsOdowBulkTransactionDto.SourceSupSeqNbr = context.PermitSupSeqNo;
                        mcsOdowBulkTransactionDto.SourceSupNbr = context.SupplementNbr;
                        mcsOdowBulkTransactionDto.SourcePermitMonth = context.PermitMm;
                        mcsOdowBulkTransactionDto.AccountNbr = rowAccountNbr;
                        mcsOdowBulkTransactionDto.PermitCode = rowPermitCd;
                        mcsOdowBulkTransactionDto.PermitYear = rowPermitYear;
                        mcsOdowBulkTransactionDto.PermitMonth = rowPermitMonth;
                        mcsOdowBulkTransactionDto.SupSeqNbr = rowSeqNbr;
                        mcsOdowBulkTransactionDto.SupNbr = rowSupNbr;

                        mcsOdowBulkTransactionDto.WorkStationId = context.WorkstationId;
                        mcsOdowBulkTransactionDto.CreateTS = DateTime.Now;
                        mcsOdowBulkTransactionDto.CreateUserId = context.UserId;
                        mcsOdowBulkTransactionDto.LastUpdTs = DateTime.Now;
                        mcsOdowBulkTransactionDto.LastUpdUserId = context.UserId;
                        mcsOdowBulkTransactionDto.WorkStationId = context.WorkstationId;
                        mcsOdowBulkTransactionDto.OfficeId = context.OfficeId;

                        mcsOdowBulkTransactionDtos.Add(mcsOdowBulkTransactionDto);

                    }
                }

                // The update path starts from the saved permit and supplement and overlays the
                // form values, so fields not on the form keep their stored values.
                ODPermitDto dto1 = odowServiceLocator.getPermitService().getPermitDto(context.getCan(), context.getPermitCd(), context.getPermitCcYy(),
                    context.PermitSupSeqNo, context.PermitMm);
                var permitDto = fillPermitDto(dto1);
                var uptDto = odowServiceLocator.getODSupplementService().getSupplement(context.PermitAccountNo, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);
                uptDto = fillPermitSuppDto(uptDto);
                // UPDATE_PERMIT saves only the permit and comments. Other functions also save the
                // special field values, the supplement and the bulk links.
                if (context.IrpFunction.Equals("UPDATE_PERMIT"))
                {
                    odowServiceLocator.getPermitService()
                   .updatePermit(permitDto, comments);
                }
                else
                {
                    odowServiceLocator.getPermitService()
                   .updateMcsPermitOdowDto(permitDto, comments, mcsPermitSpecialFieldValueList, uptDto, mcsOdowBulkTransactionDtos);
                }
            }


            // UPDATE_PERMIT ends here with a record-updated message. None of the routing below
            // applies to it.
            if (context.IrpFunction.Equals("UPDATE_PERMIT"))
            {
                context.IrpMessage =
                    IrpSettings.ApplicationMessages("GEN4006", new[]
                    {
                        Resources.lblRecord, Resources.lblUpdated
                    }).getMessage();
                Response.Redirect("~/ODOW_Default.aspx");
                return;
            }

            // The session keeps the "code - text" transaction description for later pages.
            context.setSupplementDesc(hdfTransationType.Value.Trim());
            // The special condition definitions for this permit code and sequence decide below
            // whether the conditions page comes next.
            List<McsPermitCondLnkDefDto> iRPCDtos = odowServiceLocator
                .GetSpecialConditionService()
                .getMcsPermitCondLnkDefDto(context.getPermitCd().Trim(), context.PermitSeqNbr);

            CdPermitDefinitionDto cdPermitDefinitionDto = new CdPermitDefinitionDto();
            // Certificates are routed in order: restriction evaluation, automated routing, then
            // conditions or verification. Response.Redirect(url) ends the response by default, so
            // the first redirect reached is the one that takes effect.
            if (context.PermitCategory == ODOWConstants.PermitCategory.CERTIFICATE)
            {
                Session["FromProgram"] = string.Empty;
                cdPermitDefinitionDto = odowServiceLocator.getCdPermitDefinitionService()
                    .getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.getPermitCd().Trim(), PermitPropertyID.ENABLE_RESTRICTION_EVALUATION, context.PermitSeqNbr);
                if (cdPermitDefinitionDto != null && StringUtil.equalsIgnoreCase(cdPermitDefinitionDto.PropertyValue, Constants.YES))
                {
                    context.setToProgram("LoadandDimension");
                    Response.Redirect("~/LoadDimension/LoadDimensionDetails.aspx");
                }

                cdPermitDefinitionDto = odowServiceLocator.getCdPermitDefinitionService()
                                    .getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.getPermitCd().Trim(), PermitPropertyID.ENABLE_ROUTE_PBS_LIST_ROUTING, context.PermitSeqNbr);
                if (cdPermitDefinitionDto != null && StringUtil.equalsIgnoreCase(cdPermitDefinitionDto.PropertyValue, Constants.YES))
                {
                    PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted("FORWARD_TO_ROUTING_AUTOMATED"), false, false, true);
                }

                if (iRPCDtos.Count > 0)
                {
                    context.setToProgram("PermitConditions");
                    Response.Redirect("~/Permit/PermitConditions.aspx");
                }
                else
                {
                    context.setToProgram("Verification");
                    Response.Redirect("~/Permit/Verification.aspx");
                }
            }
            // RWC clears FromProgram and goes to automated routing for PROJECT permits, or to
            // verification for every other category.
            if (StringUtil.equalsIgnoreCase(context.IrpFunction, "RWC"))
            {
                Session["FromProgram"] = string.Empty;
                if (context.PermitCategory == ODOWConstants.PermitCategory.PROJECT)
                {
                    PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted("FORWARD_TO_ROUTING_AUTOMATED"), false, false, true);
                }
                else
                {
                    context.setToProgram("Verification");
                    Response.Redirect("~/Permit/Verification.aspx");
                }
            }
            else if (context.PermitCategory == ODOWConstants.PermitCategory.SVC)
            {
                // SVC permits go to the SVC page when COMBINE_DECK_TANDEM is "Y", and to the
                // conditions page otherwise.
                Session["FromProgram"] = string.Empty;
                CdPermitDefinitionDto cdDto = odowServiceLocator.getCdPermitDefinitionService()
               .getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.getPermitCd().Trim(), PermitPropertyID.COMBINE_DECK_TANDEM, context.PermitSeqNbr);

                if (cdDto != null && cdDto.PropertyValue == "Y")
                {
                    context.setToProgram("SVC");
                    Response.Redirect("~/Permit/SVC.aspx");
                }
                else
                {
                    context.setToProgram("PermitConditions");
                    Response.Redirect("~/Permit/PermitConditions.aspx");
                }
            }
            else if (StringUtil.equalsIgnoreCase(context.IrpFunction, "CPR")
                && !context.LoadDimensionChange
                && (context.DateChange || context.RouteChange))
            {
                // CPR with unchanged load dimensions and a date or route change goes to automated
                // routing when ENABLE_ROUTE_PBS_LIST_ROUTING is "Y", and to the conditions page
                // otherwise. Either way the program marker is set to "LoadandDimension".
                Session["FromProgram"] = string.Empty;
                var cdDto2 = odowServiceLocator.getCdPermitDefinitionService()
                    .getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.getPermitCd().Trim(), PermitPropertyID.ENABLE_ROUTE_PBS_LIST_ROUTING, context.PermitSeqNbr);

                if (cdDto2 != null && cdDto2.getPropertyValue().Equals("Y"))
                {
                    context.setToProgram("LoadandDimension");
                    PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted("FORWARD_TO_ROUTING_AUTOMATED"), false, false, true);
                }
                else
                {
                    context.setToProgram("LoadandDimension");
                    Response.Redirect("~/Permit/PermitConditions.aspx");
                }
            }
            else if (StringUtil.equalsIgnoreCase(context.CurrentAction, "BULK_HPT"))
            {
                // BULK_HPT goes to billing. Redirect with false does not end the response, so
                // execution continues to the log line below.
                context.setToProgram("Billing");
                Response.Redirect("~/Billing/Billing.aspx", false);
            }
            else
            {
                // Remaining cases go to the load and dimension page when
                // ENABLE_RESTRICTION_EVALUATION is "Y", or to the conditions page when conditions
                // exist. When neither applies, no redirect is issued here.
                Session["FromProgram"] = string.Empty;
                CdPermitDefinitionDto cdPermitDef_WhcAction = odowServiceLocator.getCdPermitDefinitionService()
                                            .getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, PermitPropertyID.ENABLE_RESTRICTION_EVALUATION
                                                , context.PermitSeqNbr);
                if (cdPermitDef_WhcAction != null && cdPermitDef_WhcAction.getPropertyValue().Equals("Y"))
                {
                    context.setToProgram("LoadandDimension");
                    Response.Redirect("~/LoadDimension/LoadDimensionDetails.aspx");
                }

                if (iRPCDtos.Count > 0)
                {
                    context.setToProgram("PermitConditions");
                    Response.Redirect("~/Permit/PermitConditions.aspx");
                }
            }
            logger.debug("Ending in PermitDetails.btnProceedConfm_Click()");
        }

        /// <summary>
        /// Copies the form into a permit DTO: a new one on the insert path, or the saved one on the
        /// update path. It returns the same instance after setting dates, count, flags, mailing
        /// address, exemption code, service location, status, permit number and contact.
        /// </summary>
        private ODPermitDto fillPermitDto(ODPermitDto odPermitDto)
        {
            var context = UtilSettings.SessionContext;
            if (context.PermitCategory == ODOWConstants.PermitCategory.SINGLE)
            {
                // For SINGLE permits, a start date different from the stored one clears the expiry
                // and second effective and expiry dates, and drops the session's restriction range
                // dates, so nothing computed for the old start survives. For example, moving the
                // start from the 5th to the 6th clears them all.
                if (odPermitDto.PermitEffDT.Date != StringUtil.ConvertToDateTime(txtStartDate.Text.ToString()).Date)
                {
                    odPermitDto.PermitExpDT = DateTime.MinValue;
                    odPermitDto.PermitEffDt2 = DateTime.MinValue;
                    odPermitDto.PermitExpDt2 = DateTime.MinValue;
                    context.RestrictionRangeDates = null;
                }
            }

            odPermitDto.setPermitEffDT(StringUtil.ConvertToDateTime(txtStartDate.Text.ToString()));

            // The end date is copied only for categories other than VCE and SINGLE, which are the
            // ones whose end date this page derives.
            if (context.PermitCategory != ODOWConstants.PermitCategory.VCE
                && context.PermitCategory != ODOWConstants.PermitCategory.SINGLE)
            {
                odPermitDto.setPermitExpDT(StringUtil.ConvertToDateTime(txtEndDate.Text.Trim()));
            }

            // A blank count is saved as 1. Any other text goes through Convert.ToInt32, which
            // throws on non-integer text.
            odPermitDto.IdenticalPermits = txtNoOfPmtReq.Text.Trim() == ""
                ? 1
                : Convert.ToInt32(txtNoOfPmtReq.Text);
            odPermitDto.OriginalApplicationF = "Y";
            odPermitDto.BilingualF = chkBillingFormat.Checked ? "Y" : "N";
            // The mailing address uid is the part before '#' in the selected value; the blank item
            // saves uid 0, which fillAllDetails reads back as no address.
            if (ddlMailingAddr.SelectedValue.Trim() != "")
            {
                odPermitDto.MailingAddrUid = Convert.ToInt32(ddlMailingAddr.SelectedValue.Split('#')[0]);
            }
            else
            {
                odPermitDto.MailingAddrUid = 0;
            }
            odPermitDto.ExemptionCode = txtExcemptionCd.Text.Trim();
            odPermitDto.FarmPltVehF = chkFarmPlatedVeh.Checked ? "Y" : "N";
            odPermitDto.SrvcLocation = context.IsInternal ? ddlServiceLoc.SelectedValue : "";
            // The application status date changes only when the status itself changes, so an
            // unchanged status keeps its stored date.
            if (odPermitDto.PermitAppStatus != ddlAppStatus.SelectedValue)
            {
                odPermitDto.PermitAppStatus = ddlAppStatus.SelectedValue;
                odPermitDto.AppStatusDate = StringUtil.ConvertToDateTime(txtAppStatusDate.Text.Trim());
            }
            odPermitDto.EvaluationOnlyF = chkEvaluationOnly.Checked ? Constants.YES : Constants.NO;

            odPermitDto.WeekendTravelF = chkWeekendTravelRequested.Checked ? "Y" : "N";
            odPermitDto.PermitNbr = txtPermitNo.Text;
            odPermitDto.SuppNbr = context.getSupplementNbr();
            if (context.IrpFunction.Equals("UPDATE_PERMIT"))
            {
                odPermitDto.PermitStatus = ddlPermitStatus.SelectedValue.Trim();
            }
            // RPT sets the saved status to "D" whatever the status list shows; that list is filled
            // only under UPDATE_PERMIT.
            if (context.getIrpFunction() == "RPT")
            {
                odPermitDto.PermitStatus = "D";
            }
            // The blank contact item has value "0", so it is saved as contact uid 0.
            // ValidatePermitDetails rejects that value before this point.
            odPermitDto.ContactUid = Convert.ToInt32(ddlContactName.SelectedValue);
            // The service-provider address flag is the part after '#' ("Y" for items built from
            // the muniClientDto client, "N" for account items), and Constants.NO when no address
            // is chosen.
            if (ddlMailingAddr.SelectedValue != "")
            {
                odPermitDto.SrvcProviderMailingAddF = ddlMailingAddr.SelectedValue.Split('#')[1];
            }
            else
            {
                odPermitDto.SrvcProviderMailingAddF = Constants.NO;
            }
            return odPermitDto;
        }

        /// <summary>
        /// Copies the form into a supplement DTO and returns the same instance. It sets the generic
        /// permit name, fleet flag, annual permit reference, count, service provider CAN, tariff
        /// flag, loads, farm plate number and variance figures.
        /// </summary>
        private ODSupplementDto fillPermitSuppDto(ODSupplementDto odSupplementDto)
        {
            var context = UtilSettings.SessionContext;
            // GenericSVC codes save the selected name code, or the typed text when "OTH" is
            // selected. All other codes save an empty name.
            if ((GenUtil.Util.OO.ODOWSettings.GenericSVC.Split(',').Contains(context.PermitCd)))
            {
                if (ddlPermitName.SelectedValue != "OTH")
                {
                    odSupplementDto.GenSvcPermitName = ddlPermitName.SelectedValue.ToString();
                }
                else if (ddlPermitName.SelectedValue == "OTH")
                {
                    odSupplementDto.GenSvcPermitName = txtOther.Text;
                }
            }
            else
            {
                odSupplementDto.GenSvcPermitName = "";
            }
            // The fleet flag is "Y" only when fleet selection is available and "F" is chosen.
            // Without that property the flag is an empty string rather than "N".
            CdPermitDefinitionDto cdPermitDef = odowServiceLocator.getCdPermitDefinitionService()
           .getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, PermitPropertyID.FLEET_PERMIT_SELECTION_AVAILABLE, context.PermitSeqNbr);
            if (cdPermitDef != null)
            {
                if (cdPermitDef.PropertyValue == "Y")
                {
                    odSupplementDto.FleetPermitF = rblFleetPermit.SelectedValue == "F" ? "Y" : "N";
                }
                else
                {
                    odSupplementDto.FleetPermitF = string.Empty;
                }
            }
            else
            {
                odSupplementDto.FleetPermitF = string.Empty;
            }

            if (context.PermitCategory == ODOWConstants.PermitCategory.CERTIFICATE)
            {
                odSupplementDto.RefsAnPermitNbr = txtAnnualPermitNo.Text.Trim();
            }
            odSupplementDto.PermitCount = txtNoOfPmtReq.Text.Trim() == ""
                ? 1
                : Convert.ToInt32(txtNoOfPmtReq.Text);
            // Only users in a ServiceProviderRole role overwrite SrvcProviderCan, using the
            // session's value; other users keep whatever the DTO already holds.
            if (UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').ToArray()
                .Contains(context.Role))
            {
                odSupplementDto.SrvcProviderCan = Convert.ToInt32(context.SrvcProviderCan);
            }
            odSupplementDto.TariffF = Constants.NO;
            // A blank load count keeps the DTO's existing value instead of clearing it.
            odSupplementDto.NoOfLoads = StringUtil.isEmptyTrim(txtNoOfLoads.Text) ? odSupplementDto.NoOfLoads : StringUtil.ConvertToInt(txtNoOfLoads.Text);
            // The farm plate number is saved only for the permit codes whose row
            // initializeComponent shows; other codes keep the DTO's value.
            if (StringUtil.equalsIgnoreCaseOr(context.PermitCd, new[]
                {
                    ODOWConstants.AnnualSubtypes.FARM,ODOWConstants.PermitCodes.ANNUAL, ODOWConstants.PermitCodes.ENHANCED, ODOWConstants.PermitCodes.SINGLE_TRIP,
                    ODOWConstants.PermitCodes.PROJECT, ODOWConstants.PermitCodes.ENHANCED_PROJECT
                }))
                odSupplementDto.FarmPlateNbr = txtFarmPlatedNbr.Text;
            // Variance figures are saved only when their boxes hold text. Convert.ToInt16 throws
            // on values that are not numbers in the short range.
            if (StringUtil.isNotEmpty(txtPrvNbrPermitPur.Text))
            {
                odSupplementDto.PreviousNbrOfPermitPurchased = Convert.ToInt16(txtPrvNbrPermitPur.Text);
            }
            if (StringUtil.isNotEmpty(txtNumberOfActivePermits.Text))
            {
                odSupplementDto.NoOfActivePermitsCreatedInPrevYear = Convert.ToInt16(txtNumberOfActivePermits.Text);
            }
            return odSupplementDto;
        }

        /// <summary>
        /// Returns from the confirmation panel to the editable form; values entered earlier are
        /// still in the controls' state.
        /// </summary>
        protected void btnBack_Click(object sender, EventArgs e)
        {
            MainPnl.Visible = true;
            pnlConfirm.Visible = false;
        }

        /// <summary>
        /// Shows the confirmation panel. It builds temporary permit and supplement DTOs from the
        /// form, purely for display, and hands them to the details view with the client, comments
        /// and special field values. Nothing is saved here; btnProceedConfm_Click saves.
        /// </summary>
        private void fillConfmPanel()
        {
            SessionContext context = ODOWSettings.SessionContext;
            MainPnl.Visible = false;
            pnlConfirm.Visible = true;

            var permitDto = new ODPermitDto();
            var odSupplementDto = new ODSupplementDto();
            EntClientDto entDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(context.getCan());
            if (context.PermitCategory == ODOWConstants.PermitCategory.VCE)
            {
                permitDto.EvaluationOnlyF =
                    chkEvaluationOnly.Checked ? "Y" : "N";
            }
            if (context.PermitCategory == ODOWConstants.PermitCategory.SINGLE)
            {
                permitDto.WeekendTravelF =
                   chkWeekendTravelRequested.Checked ? "Y" : "N";
            }
            if (context.PermitCategory == ODOWConstants.PermitCategory.SVC && (GenUtil.Util.OO.ODOWSettings.GenericSVC.Split(',').Contains(context.PermitCd)))
            {
                if (ddlPermitName.SelectedValue == "OTH")
                {
                    odSupplementDto.GenSvcPermitName = txtOther.Text;
                }
                else
                {
                    odSupplementDto.GenSvcPermitName = ddlPermitName.SelectedValue;
                }
            }
            if (context.PermitCategory == ODOWConstants.PermitCategory.CERTIFICATE)
            {
                odSupplementDto.RefsAnPermitNbr = txtAnnualPermitNo.Text;
            }
            permitDto.ExemptionCode = txtExcemptionCd.Text;
            if (context.IrpFunction.Equals("UPDATE_PERMIT"))
            {
                if (StringUtil.isNotBlank(ddlPermitStatus.SelectedValue.Trim()))
                {
                    permitDto.PermitStatus = ddlPermitStatus.SelectedValue.Trim();
                }
            }

            // The selected mailing value is split on '#' for both the uid and the flag, so a real
            // address item has to be selected for these two lines.
            permitDto.MailingAddrUid = Convert.ToInt32(ddlMailingAddr.SelectedValue.Split('#')[0]);
            permitDto.SrvcProviderMailingAddF = ddlMailingAddr.SelectedValue.Split('#')[1];
            if (context.IsInternal)
            {
                permitDto.SrvcLocation = ddlServiceLoc.SelectedValue;
            }
            permitDto.IdenticalPermits = Convert.ToInt32(txtNoOfPmtReq.Text);
            permitDto.BilingualF = chkBillingFormat.Checked ? "Y" : "N";
            permitDto.PermitAppStatus = ddlAppStatus.SelectedValue;
            permitDto.PermitEffDT = StringUtil.ConvertToDateTime(txtStartDate.Text);
            // The view gets the end date both directly and inside the permit DTO.
            UCPermitDetailsView1.EndDate = StringUtil.ConvertToDateTime(txtEndDate.Text);
            permitDto.PermitExpDT = StringUtil.ConvertToDateTime(txtEndDate.Text);
            permitDto.AppStatusDate = StringUtil.ConvertToDateTime(txtAppStatusDate.Text);
            permitDto.FarmPltVehF = chkFarmPlatedVeh.Checked ? "Y" : "N";

            var cdPermitDef = odowServiceLocator.getCdPermitDefinitionService()
                .getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, PermitPropertyID.FLEET_PERMIT_SELECTION_AVAILABLE, context.PermitSeqNbr);
            if (cdPermitDef != null)
            {
                if (cdPermitDef.PropertyValue == "Y")
                {
                    odSupplementDto.FleetPermitF = rblFleetPermit.SelectedValue;
                }
            }

            var cmmtDtoVolist = CommentView1.getCommentList();
            var mcsPermitSpecialFieldValueList = UCSpecialFieldViewEditPMTDET.GetMcsPermitSpecialFieldValueList();

            permitDto.ContactUid = Convert.ToInt32(ddlContactName.SelectedValue);
            odSupplementDto.PermitCode = context.PermitCd;
            odSupplementDto.PermitDefSeqNbr = context.PermitSeqNbr;
            List<BulkTransactionPermitsVO> bulkTransactionPermitsVOList = new List<BulkTransactionPermitsVO>();
            // The confirmation view gets an empty bulk list and null as its last argument, so no
            // bulk rows are listed there.
            UCPermitDetailsView1.fillConfmPanel(permitDto, odSupplementDto, entDto, cmmtDtoVolist, mcsPermitSpecialFieldValueList, bulkTransactionPermitsVOList, null);
        }

        /// <summary>
        /// Fills the issue-to address boxes from the selected service location. A blank selection
        /// clears them. Otherwise the entry is found in the same filtered "O" office list that
        /// fillServiceLocationDdl builds, and the country is derived from its jurisdiction.
        /// </summary>
        protected void ddlServiceLoc_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlServiceLoc.SelectedValue == "")
            {
                txtAddrL1IA.Text = "";
                txtAddrL2IA.Text = "";
                txtCityIA.Text = "";
                ddlJurIA.SelectedValue = "";
                txtPostalZipCodeIA.Text = "";
                txtCountry.Text = "";
            }
            else
            {
                List<CdLocationDto> servicesLocationDto = GenServiceFactory.getCdLocationService().getCdLocationDtoList();
                servicesLocationDto = servicesLocationDto.Where(a => a.OffType == "O").ToList();
                var excludeServiceLocations = ODOWSettings.ExcludeServiceLocations.Split(',').ToArray();
                servicesLocationDto = servicesLocationDto.Where(a => !StringUtil.equalsIgnoreCaseOr(a.LocId, excludeServiceLocations)).ToList();


                // The selected id must be in the filtered list; the found entry is used without a
                // null check.
                var cdLocationDto = servicesLocationDto.Find(a => a.LocId == ddlServiceLoc.SelectedValue);
                txtAddrL1IA.Text = cdLocationDto.Address;
                txtAddrL2IA.Text = "";
                txtCityIA.Text = cdLocationDto.City;
                ddlJurIA.SelectedValue = cdLocationDto.Jur;
                txtPostalZipCodeIA.Text = cdLocationDto.PostCd;
                txtCountry.Text = GenUtil.Util.AppUtil.getCountryCode(cdLocationDto.Jur);
            }
        }

        /// <summary>
        /// Nothing is done in this server-side handler. Messages reach CustValPermitDetails through
        /// SetValidateMessage and the click handlers, which set IsValid and ErrorMessage directly.
        /// </summary>
        protected void CustValPermitDetails_ServerValidate(object source, ServerValidateEventArgs args)
        {

        }

        /// <summary>
        /// Adds page-level errors to appErrors in a fixed order: exemption code, count range,
        /// loads, start date, amend date, end date and duration, the service's axle check, farm
        /// plate, annual permit, comments, batch certificate range, contact and variance comment.
        /// It returns SetValidateMessage's result, which also refreshes the validator.
        /// </summary>
        private bool ValidatePermitDetails(AppErrors appErrors, SessionContext context, bool isAllowNoOfLoads)
        {
            int perm_Prop_val = 0;
            // Validate Exemption code
            var cdPermitDefinitionDto = odowServiceLocator.getCdPermitDefinitionService()
                .getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, PermitPropertyID.IDENTICAL_PERMIT, context.PermitSeqNbr);
           
            // An editable, non-empty exemption code must pass the service's check; a read-only or
            // empty code is not sent to the service.
            if (!txtExcemptionCd.ReadOnly
                && txtExcemptionCd.Text.Trim() != string.Empty
                && !odowServiceLocator.getODSupplementService().validateExamptionCode(txtExcemptionCd.Text.Trim())
                            )
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4251", new[]
                {
                    Resources.lblExemptionCode
                }));
            }
            // An editable exemption code is required for CERTIFICATE, SVC, PROJECT and VCE
            // permits. Other categories instead need at least one comment, except under BULK_HPT.
            // Neither rule applies under UPDATE_PERMIT.
            if (!txtExcemptionCd.ReadOnly && !context.IrpFunction.Equals("UPDATE_PERMIT"))
            {
                if (StringUtil.equalsIgnoreCaseOr(context.PermitCategory, new[]
                {
                    ODOWConstants.PermitCategory.CERTIFICATE,
                    ODOWConstants.PermitCategory.SVC,
                    ODOWConstants.PermitCategory.PROJECT,
                    ODOWConstants.PermitCategory.VCE
                }))
                {
                    if (StringUtil.isEmptyTrim(txtExcemptionCd.Text))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new[]
                        {
                            Resources.lblExemptionCode
                        }));
                    }
                }
                else if (!StringUtil.equalsIgnoreCase(context.CurrentAction, "BULK_HPT") && CommentView1.getCommentList().Count == 0)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4338"));
                }
            }

            // Validate the No of Permit Required
            if (cdPermitDefinitionDto != null && cdPermitDefinitionDto.PropertyValue == "Y")
            {
                // REQUESTED_NO_OF_PERMITS gives the upper limit and must be numeric, because
                // Convert.ToInt32 throws otherwise. For example, a limit of 10 with 11 entered
                // adds GEN4056 naming 10. An empty count adds GEN4223 instead.
                cdPermitDefinitionDto = odowServiceLocator.getCdPermitDefinitionService()
                    .getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, PermitPropertyID.REQUESTED_NO_OF_PERMITS, context.PermitSeqNbr);
                perm_Prop_val = Convert.ToInt32(cdPermitDefinitionDto.PropertyValue);
                if (txtNoOfPmtReq.Text.Trim().Length == 0)
                {
                    if (context.PermitCategory == ODOWConstants.PermitCategory.CERTIFICATE)
                    {
                        appErrors.addAppError(
                            IrpSettings.ApplicationMessages("GEN4223", new[] { Resources.lblNoOfCertificatesRequired.Replace("<br/>", "") }));
                    }
                    else
                    {
                        appErrors.addAppError(
                        IrpSettings.ApplicationMessages("GEN4223", new[] { Resources.lblNoOfPermitsReq }));
                    }
                }
                if (txtNoOfPmtReq.Text.Trim().Length > 0)
                {
                    // The entered count is compared as a double, so anything below 1 or above the
                    // limit fails; certificates use the certificate label with its "<br/>"
                    // removed.
                    if (Convert.ToDouble(txtNoOfPmtReq.Text) < 1 || Convert.ToDouble(txtNoOfPmtReq.Text) > perm_Prop_val)
                    {
                        if (context.PermitCategory == ODOWConstants.PermitCategory.CERTIFICATE)
                        {
                            appErrors.addAppError(
                                IrpSettings.ApplicationMessages("GEN4056", new[]
                                {
                                    Resources.lblNoOfCertificatesRequired.Replace("<br/>", ""), perm_Prop_val.ToString()
                                }));
                        }
                        else
                        {
                            appErrors.addAppError(
                                IrpSettings.ApplicationMessages("GEN4056", new[] { Resources.lblNoOfPermitsReq, perm_Prop_val.ToString() }));
                        }
                    }
                }
            }
            // When loads are allowed, a blank count adds GEN4223 and anything outside 1 to 1000
            // adds GEN4028. For example, 0 and 1001 fail, while 1 and 1000 pass.
            if (isAllowNoOfLoads)
            {
                if (StringUtil.isEmptyTrim(txtNoOfLoads.Text))
                {
                    appErrors.addAppError(
                        IrpSettings.ApplicationMessages("GEN4223", new[] { Resources.lblNoOfLoads }));
                }
                else
                {
                    int noOfLoads = StringUtil.ConvertToInt(txtNoOfLoads.Text);
                    if (noOfLoads < 1 || noOfLoads > 1000)
                    {
                        appErrors.addAppError(
                            IrpSettings.ApplicationMessages("GEN4028", new[] { Resources.lblNoOfLoads, "1", "1000" }));
                    }
                }
            }
            // A start date that fails format checks adds its errors and leaves startDate at
            // DateTime.MinValue. Later checks on the end date and the axle rule depend on whether
            // this list is empty.
            AppErrors dateErrorss = AppUtil.ValidateDate(Resources.lblStartDate, txtStartDate.Text.Trim());

            DateTime startDate = DateTime.MinValue;
            if (dateErrorss.size() == 0)
            {
                startDate = StringUtil.ConvertToDateTime(txtStartDate.Text.Trim());
            }
            else
            {
                appErrors.addAppErrors(dateErrorss);
            }

            DateTime tmpPermitEffDt = startDate;
            // For AMEND_PERMIT, a start date before today must equal the saved permit's effective
            // date. For example, with a saved start on the 3rd, keeping the 3rd passes after that
            // day has gone by, while changing it to the 4th, also in the past, adds PERMIT08.
            if ((tmpPermitEffDt.Date < (DateTime.Now.Date)) && StringUtil.equalsIgnoreCase(hdfTransationType.Value.Trim().Split('-')[0].Trim(),
                             ODOWConstants.PermitSupplementType.AMEND_PERMIT))
            {
                ODPermitDto permitDtomr = odowServiceLocator.getPermitService().getPermitDto(context.Can, context.getPermitCd(),
                    context.getPermitCcYy(), context.PermitSupSeqNo, context.PermitMm);
                if (permitDtomr != null)
                {
                    if ((tmpPermitEffDt.Date != DateTime.MinValue) && (tmpPermitEffDt.Date != permitDtomr.PermitEffDT.Date))
                    {

                        appErrors.addAppError(IrpSettings.ApplicationMessages("PERMIT08", new[]
                                                                                    {
                                                                                        Resources.lblStartDate1
                                                                                    }));
                    }
                }
            }

            // The end date and duration checks apply to ANNUAL and PROJECT permits without a load
            // count, and to SVC codes outside the extended list, for new, amend and renew
            // transaction codes.
            if ((StringUtil.equalsIgnoreCaseOr(context.PermitCategory, new[]
                {
                    ODOWConstants.PermitCategory.ANNUAL, ODOWConstants.PermitCategory.PROJECT
                }
            )
                        && !isAllowNoOfLoads) || (context.PermitCategory.Equals(ODOWConstants.PermitCategory.SVC)
                            && !ODOWSettings.ExtendedPermitingDumpSemiTrailersSVC.Split(',').Contains(context.PermitCd)
                          ))
            {
                if (
                    StringUtil.equalsIgnoreCaseOr(hdfTransationType.Value.Trim().Split('-')[0].Trim(),
                         new[]
                            {
                             ODOWConstants.PermitSupplementType.NEW_PERMIT.Trim().ToUpper(),
                             ODOWConstants.PermitSupplementType.AMEND_PERMIT.Trim().ToUpper(),
                             ODOWConstants.PermitSupplementType.RENEW_PERMIT.Trim().ToUpper()
                            })
                )
                {
                    CdPermitDefinitionDto cdPPTdto = odowServiceLocator.getCdPermitDefinitionService()
                                    .getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.getPermitCd(), PermitPropertyID.PERMIT_DURATION, context.PermitSeqNbr);
                    if (cdPPTdto != null)
                    {
                        String[] perioddet = cdPPTdto.getPropertyValue().Trim().Trim().Split(' ');
                        if (perioddet.Count() > 1)
                        {
                            // With a two-part duration, the end date must be a valid date. A past
                            // end date is rejected only while the end date is editable; read-only
                            // end dates are not checked against today.
                            AppErrors dateErrors = AppUtil.ValidateDate(Resources.lblEndDate, txtEndDate.Text.Trim());
                            if (dateErrors.size() > 0)
                            {
                                appErrors.addAppErrors(dateErrors);
                            }
                            else
                            {
                                if (StringUtil.ConvertToDateTime(txtEndDate.Text.Trim()).Date < DateTime.Now.Date
                               &&    !(txtEndDate.ReadOnly)  )
                                {
                                    appErrors.addAppError(IrpSettings.ApplicationMessages("PERMIT08", new[]
                                    {
                                        Resources.lblEndDate
                                    }));
                                }
                            }

                            // Validates the start date on the Form should be less than the EndDate
                            if (appErrors.size() == 0)
                            {
                                // The start-before-end check runs only when appErrors is still
                                // empty, so any earlier error in the list, even one about another
                                // field, skips it.
                                DateTime dtp1 = StringUtil.ConvertToDateTime(txtEndDate.Text.Trim());
                                DateTime dtp2 = StringUtil.ConvertToDateTime(txtStartDate.Text.Trim());
                                if (dtp1 < dtp2)
                                {
                                    appErrors.addAppError(
                                        UtilSettings.ApplicationMessages("GEN4141", new[]
                                        {
                                            Resources.lblStartDate, Resources.lblEndDate
                                        }));
                                }
                            }

                        }
                        // Needs a valid start date and a count; an empty count has its GEN4223
                        // message above.
                        if (dateErrorss.size() == 0 && txtNoOfPmtReq.Text.Trim().Length > 0) 
                        {
                            // The axle rule runs whenever the duration property exists, whether or
                            // not its value has two parts, and its errors are appended as
                            // returned.
                            appErrors.addAppErrors(odowServiceLocator.getPermitService()
                                        .SVC9AxlePermitValidation(context, Convert.ToInt32(txtNoOfPmtReq.Text), StringUtil.ConvertToDateTime(txtStartDate.Text.Trim())));
                        }

                    }
                }
            }

            // Validates the Farm Plated Vehicle
            if (chkFarmPlatedVeh.Checked && txtFarmPlatedNbr.Text == string.Empty)
            {
                // A checked farm plate with an empty number adds GEN4296. The number is compared
                // untrimmed, so spaces count as a value.
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4296"));
            }
            // Certificates outside SingleTripBatchCertificates must name an annual permit that
            // exists for the account, if a number is entered.
            if (context.PermitCategory == ODOWConstants.PermitCategory.CERTIFICATE &&
                !ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(context.PermitCd))
            {
                validateAnnualPermitNbr(appErrors);
            }
            // UPDATE_PERMIT always needs at least one comment.
            if (context.IrpFunction.Equals("UPDATE_PERMIT") && CommentView1.getCommentList().Count == 0)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new[]
                            {
                                Resources.lblComment
                            }));
            }

            //Source Permit - Start Date / End Date Validation for Batch Certificate Transactions 
            if (SetValidateMessage(appErrors) &&
                context.PermitCategory.Equals(ODOWConstants.PermitCategory.CERTIFICATE) && ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(context.PermitCd))
            {
                // Batch certificates check their end date only when nothing so far blocks. It must
                // be valid, not before the start, and no later than one year after the start less
                // a day. For example, from the 10th the latest end is the 9th of the same month
                // next year.
                dateErrorss = AppUtil.ValidateDate(Resources.lblEndDate, txtEndDate.Text.Trim());
                if (dateErrorss.size() > 0)
                {
                    appErrors.addAppErrors(dateErrorss);
                }
                else
                {
                    if (StringUtil.ConvertToDateTime(txtEndDate.Text.Trim()) < StringUtil.ConvertToDateTime(txtStartDate.Text.Trim()))
                    {
                        appErrors.addAppError(
                            IrpSettings.ApplicationMessages("GEN4287", new[] { Resources.lblEndDate, Resources.lblStartDate }));
                    }
                    if (StringUtil.ConvertToDateTime(txtEndDate.Text.Trim()) >
                        (StringUtil.ConvertToDateTime(txtStartDate.Text.Trim()).AddYears(1)).AddDays(-1))
                    {
                        appErrors.addAppError(
                        IrpSettings.ApplicationMessages("GEN4288", new[] { Resources.lblEndDate, Resources.lblStartDate }));
                    }
                }
            }

            // The blank contact item has value "0", so choosing no contact adds GEN4223 for
            // contacts.
            if (ddlContactName.SelectedValue.Trim() == "0")
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new[]
                            {
                                Resources.lblContacts
                            }));
            }

            // When the count variance rule applies, a comment is required. The month figure in the
            // message has any minus sign removed, so -6 would read as 6.
            if (isPercentageRuleApplicable() && CommentView1.getCommentList().Count == 0)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4335", new[]{
                ODOWConstants.No_Of_Month_Back.ToString().Replace("-", "")
            }));
            }
            return SetValidateMessage(appErrors);
        }

        /// <summary>
        /// Decides whether the requested count breaks the variance rule. The rule is tested only
        /// when NO_OF_PERMIT_VARIANCE is yes and a previous purchase count is shown;
        /// CheckPermitCountVariance then applies the allowed variance and month figures. It also
        /// refreshes txtPercentageVariance, so calling it changes the page.
        /// </summary>
        private bool isPercentageRuleApplicable()
        {
            var rularesult = false;

            var context = UtilSettings.SessionContext;
            // All definitions for the permit code and sequence are read once, and the needed
            // properties are picked from that list.
            var cdPermitDefinitionDto = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDtoList(Constants.BASEJURIS, context.PermitCd, context.PermitSeqNbr);

            CdPermitDefinitionDto temp1 = cdPermitDefinitionDto.Where(m => m.PropertyId == PermitPropertyID.NO_OF_PERMIT_VARIANCE).FirstOrDefault();

            if (temp1 != null && StringUtil.equalsIgnoreCase(temp1.PropertyValue, Constants.YES) &&
                StringUtil.isNotEmpty(txtPrvNbrPermitPur.Text))
            {
                // When the variance property is yes, NO_OF_PERMIT_VARIANCE_ALLOWED and
                // NO_OF_PERMIT_VARIANCE_MONTH must also exist, because
                // FirstOrDefault().PropertyValue is read without a null check.
                Int16 Variance = StringUtil.ConvertToShort(cdPermitDefinitionDto.Where(m => m.PropertyId == PermitPropertyID.NO_OF_PERMIT_VARIANCE_ALLOWED).FirstOrDefault().PropertyValue);
                Int16 PreCheckMonth = StringUtil.ConvertToShort(cdPermitDefinitionDto.Where(m => m.PropertyId == PermitPropertyID.NO_OF_PERMIT_VARIANCE_MONTH).FirstOrDefault().PropertyValue);
                rularesult = odowServiceLocator.getODSupplementService().CheckPermitCountVariance(StringUtil.ConvertToShort(txtPrvNbrPermitPur.Text), StringUtil.ConvertToShort(txtNoOfPmtReq.Text), Variance, PreCheckMonth, StringUtil.ConvertToShort(txtNumberOfActivePermits.Text));
                txtPercentageVariance.Text = odowServiceLocator.getODSupplementService().GetPercentageValue(StringUtil.ConvertToShort(txtPrvNbrPermitPur.Text), StringUtil.ConvertToShort(txtNoOfPmtReq.Text)
               , StringUtil.ConvertToShort(txtNumberOfActivePermits.Text)).ToString() + "%";
            }

            return rularesult;

        }

        /// <summary>
        /// Runs the RWC checks through GeneralImplementaion.validateAllForRenewal, passing the
        /// hidden weight fields, the validator and the authenticator. On failure it adds GEN4327,
        /// and it marks both hidden weights as Constants.YES once overridable errors are
        /// authenticated. It returns the combined result of all three lists.
        /// </summary>
        private bool ValidateForRenewal(AppErrors appErrors, AppErrors appErrorsOverridable, AppErrors appErrorsWarning, SessionContext context)
        {
            bool lSetValidateMessage = false;
            PermitWebApp.CommonUsage.GeneralImplementaion ODOWImplClass = new PermitWebApp.CommonUsage.GeneralImplementaion(this);
            AppErrors appErr = null;
            if (!StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.PROJECT))
            {
                var oDSupplementService = odowServiceLocator.getODSupplementService();
                var odSupplDto = oDSupplementService.getSupplement(context.PermitAccountNo, context.PermitCd, context.PermitCcYy,
                        context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);
                // For non-PROJECT permits the full checks run only when no current supplement
                // exists, against the copy-from supplement. When one exists, only the messages
                // already collected are combined.
                if (odSupplDto == null)
                {
                    var prevsodSupplDto = oDSupplementService.getSupplement(context.PermitAccountNo, context.PermitCd, context.CopyFrmPermitYear,
                        context.CopyFrmPermitSupSeqNbr, context.CopyFrmPermitSupNbr, context.CopyFrmPermitMm);
                    ODOWImplClass.validateAllForRenewal(prevsodSupplDto, appErrors, appErrorsWarning, appErrorsOverridable, this.hdfTotalReqWeight1.Value, this.hdfTotalReqWeight2.Value, this.CustValPermitDetails, this.OverrideAuthenticator1);
                    appErr = new AppErrors();
                    appErr.addAppErrors(appErrors);
                    appErr.addAppErrors(appErrorsOverridable);
                    appErr.addAppErrors(appErrorsWarning);
                    // The three lists are merged only to test them; appErrors itself still holds
                    // only blocking errors, to which GEN4327 may be added.
                    lSetValidateMessage = SetValidateMessage(appErr);
                    if (lSetValidateMessage)
                    {
                        if (AppUtil.extractOverridableErrors(appErrorsOverridable) != null && OverrideAuthenticator1.IsAuthenticated)
                        {
                            hdfTotalReqWeight1.Value = Constants.YES;
                            hdfTotalReqWeight2.Value = Constants.YES;
                        }
                    }
                    else
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4327"));
                        if (AppUtil.extractOverridableErrors(appErrorsOverridable) != null && OverrideAuthenticator1.IsAuthenticated)
                        {
                            hdfTotalReqWeight1.Value = Constants.YES;
                            hdfTotalReqWeight2.Value = Constants.YES;
                        }
                    }
                    lSetValidateMessage = SetErrorAndOverrideMessage(appErrorsOverridable, appErrors, appErrorsWarning);
                }
                else
                {
                    lSetValidateMessage = SetErrorAndOverrideMessage(appErrorsOverridable, appErrors, appErrorsWarning);
                }
            }
            else
            {
                // PROJECT permits always run the full checks against the current supplement.
                var odSupplDto = odowServiceLocator.getODSupplementService().getSupplement(context.PermitAccountNo, context.PermitCd, context.PermitCcYy,
                        context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);

                ODOWImplClass.validateAllForRenewal(odSupplDto, appErrors, appErrorsWarning, appErrorsOverridable, this.hdfTotalReqWeight1.Value, this.hdfTotalReqWeight2.Value, this.CustValPermitDetails
                       , OverrideAuthenticator1);

                appErr = new AppErrors();
                appErr.addAppErrors(appErrors);
                appErr.addAppErrors(appErrorsOverridable);
                appErr.addAppErrors(appErrorsWarning);
                lSetValidateMessage = SetValidateMessage(appErr);
                if (!lSetValidateMessage)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4327"));
                    if (AppUtil.extractOverridableErrors(appErrorsOverridable) != null && OverrideAuthenticator1.IsAuthenticated)
                    {
                        hdfTotalReqWeight1.Value = Constants.YES;
                        hdfTotalReqWeight2.Value = Constants.YES;
                    }
                    lSetValidateMessage = SetErrorAndOverrideMessage(appErrorsOverridable, appErrors, appErrorsWarning);
                }
                else
                {
                    lSetValidateMessage = SetErrorAndOverrideMessage(appErrorsOverridable, appErrors, appErrorsWarning);
                }
            }
            return lSetValidateMessage;
        }

        /// <summary>
        /// Fleet choice handler. Choosing individual ("I") on a new or renew transaction unlocks
        /// the count. Any other choice, or any other transaction code, resets the count to "1" and
        /// locks it.
        /// </summary>
        protected void rblFleetPermit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (rblFleetPermit.SelectedValue == "I" && StringUtil.equalsIgnoreCaseOr(hdfTransationType.Value.Trim().Split('-')[0].Trim(),
                new[] { ODOWConstants.PermitSupplementType.NEW_PERMIT, ODOWConstants.PermitSupplementType.RENEW_PERMIT }))
            {
                txtNoOfPmtReq.ReadOnly = false;
            }

            else
            {
                txtNoOfPmtReq.Text = "1";
                txtNoOfPmtReq.ReadOnly = true;
            }
        }

        /// <summary>
        /// Permit name handler. "OTH" shows the other-name box filled with a default name in the
        /// user's language; it unlocks the count for new or renew and the start date for amend.
        /// Codes ATB, DFC, MNT, FCT, ENX and RTC hide the box and lock the count and the amend
        /// start date. Any other code hides the box, unlocks the count and locks the amend start
        /// date.
        /// </summary>
        protected void ddlPermitName_SelectedIndexChanged(object sender, EventArgs e)
        {
            SessionContext context = UtilSettings.SessionContext;
            // Selecting "OTH" always overwrites the other-name box with the default text,
            // including when fillAllDetails had just put a stored name there.
            if ((ddlPermitName.SelectedValue == "OTH"))
            {
                lblOther.Visible = true;
                spnColOthr.Visible = true;
                txtOther.Visible = true;
                if (StringUtil.equalsIgnoreCase(context.UserLanguagePref, GenUtil.Util.Constants.LanguagePreferences.FRENCH))
                {
                    txtOther.Text = "Permis pour véhicules de configuration exceptionnelle";
                }
                else
                {
                    txtOther.Text = "Special Vehicle Configuration Permit";
                }
                if (StringUtil.equalsIgnoreCaseOr(hdfTransationType.Value.Trim().Split('-')[0].Trim(),
                new [] { ODOWConstants.PermitSupplementType.NEW_PERMIT, ODOWConstants.PermitSupplementType.RENEW_PERMIT }))
                {
                    txtNoOfPmtReq.ReadOnly = false;
                }
                if (StringUtil.equalsIgnoreCaseOr(hdfTransationType.Value.Trim().Split('-')[0].Trim(),
                new[] { ODOWConstants.PermitSupplementType.AMEND_PERMIT }))
                {
                    txtStartDate.ReadOnly = false;
                }
            }
            else if (StringUtil.equalsIgnoreCaseOr(ddlPermitName.SelectedValue, new[] { "ATB", "DFC", "MNT", "FCT", "ENX", "RTC" }))
            {
                txtOther.Text = "";
                lblOther.Visible = false;
                spnColOthr.Visible = false;
                txtOther.Visible = false;
                if (StringUtil.equalsIgnoreCaseOr(hdfTransationType.Value.Trim().Split('-')[0].Trim(),
                new[] { ODOWConstants.PermitSupplementType.NEW_PERMIT, ODOWConstants.PermitSupplementType.RENEW_PERMIT }))
                {
                    txtNoOfPmtReq.ReadOnly = true;
                }
                if (StringUtil.equalsIgnoreCaseOr(hdfTransationType.Value.Trim().Split('-')[0].Trim(),
                new[] { ODOWConstants.PermitSupplementType.AMEND_PERMIT }))
                {
                    txtStartDate.ReadOnly = true;
                }
            }
            else
            {
                txtOther.Text = "";
                lblOther.Visible = false;
                spnColOthr.Visible = false;
                txtOther.Visible = false;
                if (StringUtil.equalsIgnoreCaseOr(hdfTransationType.Value.Trim().Split('-')[0].Trim(),
                new [] { ODOWConstants.PermitSupplementType.NEW_PERMIT, ODOWConstants.PermitSupplementType.RENEW_PERMIT }))
                {
                    txtNoOfPmtReq.ReadOnly = false;
                }
                if (StringUtil.equalsIgnoreCaseOr(hdfTransationType.Value.Trim().Split('-')[0].Trim(),
                new [] { ODOWConstants.PermitSupplementType.AMEND_PERMIT }))
                {
                    txtStartDate.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Find button handler. It validates the annual permit number and shows the result; a found
        /// permit fills its status and expiry boxes.
        /// </summary>
        protected void btnFind_Click(object sender, EventArgs e)
        {
            var appErrors = new AppErrors();
            validateAnnualPermitNbr(appErrors);
            SetValidateMessage(appErrors);
        }

        /// <summary>
        /// Looks up a non-blank annual permit number under the session account. A miss adds
        /// GEN4110; a hit shows its OOPMTSTS status text and expiry date. A blank number adds no
        /// error and changes nothing, and the same list that was passed in is returned.
        /// </summary>
        public AppErrors validateAnnualPermitNbr(AppErrors appErrors)
        {
            var context = UtilSettings.SessionContext;
            ODPermitDto annualPermitDto = null;
            if (!StringUtil.isEmptyTrim(txtAnnualPermitNo.Text))
            {
                annualPermitDto = odowServiceLocator.getPermitService()
                    .getPermitDtoByAnnualPermitNbr(txtAnnualPermitNo.Text, context.PermitAccountNo);
                if (annualPermitDto == null)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4110"));
                }
                else
                {
                    txtAnnualPermitStatus.Text = GenServiceFactory.getCodeTableService()
                        .getCodeTableDescNew("OOPMTSTS",
                            annualPermitDto.PermitStatus);
                    txtAnnualExpiryDate.Text = StringUtil.DateToString(annualPermitDto.PermitExpDT);
                }
            }
            return appErrors;
        }

        /// <summary>
        /// Sets the end date's ReadOnly to the given value for internal users and batch
        /// certificates. This applies to ANNUAL, PROJECT, non-extended SVC and batch certificate
        /// permits on a new or renew transaction (batch certificates on any transaction), never
        /// under UPDATE_PERMIT, and only with a two-part duration except for batch certificates.
        /// HiddenEndDate takes the current end date whether or not the lock changes.
        /// </summary>
        public void setEndDateReadOnly(Boolean readOnly, SessionContext context)
        {
            if (context.IsInternal
                || (context.PermitCategory.Equals(ODOWConstants.PermitCategory.CERTIFICATE)
                && ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(context.PermitCd)))
            {
                HiddenEndDate.Value = txtEndDate.Text.Trim();
                if (StringUtil.equalsIgnoreCaseOr(context.PermitCategory, new[]
                {
                ODOWConstants.PermitCategory.ANNUAL, ODOWConstants.PermitCategory.PROJECT
                }) || (context.PermitCategory.Equals(ODOWConstants.PermitCategory.SVC)
                        && !ODOWSettings.ExtendedPermitingDumpSemiTrailersSVC.Split(',').Contains(
                            context.PermitCd)
                               || (context.PermitCategory.Equals(ODOWConstants.PermitCategory.CERTIFICATE) && ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(context.PermitCd))))
                {
                    if (StringUtil.equalsIgnoreCaseOr(hdfTransationType.Value.Trim().Split('-')[0].Trim(),
                        new[]
                                    {
                                     ODOWConstants.PermitSupplementType.NEW_PERMIT.Trim().ToUpper(),
                                     ODOWConstants.PermitSupplementType.RENEW_PERMIT.Trim().ToUpper()
                        }) || (context.PermitCategory.Equals(ODOWConstants.PermitCategory.CERTIFICATE) && ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(context.PermitCd)))
                    {

                        if (!context.IrpFunction.Equals("UPDATE_PERMIT"))
                        {
                            CdPermitDefinitionDto cdPPTdto = odowServiceLocator.getCdPermitDefinitionService()
                                .getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.getPermitCd(), PermitPropertyID.PERMIT_DURATION, context.PermitSeqNbr);
                            if (cdPPTdto != null)
                            {
                                String[] perioddet = cdPPTdto.getPropertyValue().Trim().Trim().Split(' ');
                                if ((perioddet.Count() > 1) || (context.PermitCategory.Equals(ODOWConstants.PermitCategory.CERTIFICATE) && ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(context.PermitCd)))
                                {
                                    txtEndDate.ReadOnly = readOnly;
                                }
                            }
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Contact handler. The blank item "0" clears every contact box. Otherwise the contact is
        /// read by uid, and its email is shown as stored. A missing contact leaves the boxes
        /// unchanged.
        /// </summary>
        protected void ddlContacts_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlContactName.SelectedValue == "0")
            {
                txtBussPhNo.Text = string.Empty;
                txtExtBussPh.Text = string.Empty;
                txtEmailId.Text = string.Empty;
                txtCellPh.Text = string.Empty;
                txtFaxNoCont.Text = string.Empty;

                return;
            }
            McsPermitContactsDto permitContactsDto = odowServiceLocator.getMcsPermitContactsService().getMcsPermitContactsDtoByContactUid(Convert.ToInt32(ddlContactName.SelectedValue));
            if (permitContactsDto != null)
            {
                // Business, cell and fax numbers are shown only when exactly 10 characters long.
                // Anything else, such as a 7-character number, shows as empty; the extension
                // follows the business number.
                if (permitContactsDto.BusPhone != null && permitContactsDto.BusPhone.Length == 10)
                {
                    txtBussPhNo.Text = permitContactsDto.BusPhone;
                    txtExtBussPh.Text = permitContactsDto.BusPhoneExt;
                }
                else
                {
                    txtBussPhNo.Text = string.Empty;
                    txtExtBussPh.Text = string.Empty;
                }
                txtEmailId.Text = permitContactsDto.EmailId;
                if (permitContactsDto.CellPhone != null && permitContactsDto.CellPhone.Length == 10)
                {
                    txtCellPh.Text = permitContactsDto.CellPhone;
                }
                else
                {
                    txtCellPh.Text = string.Empty;
                }
                if ((permitContactsDto.Fax != null) && (permitContactsDto.Fax.Length == 10))
                {
                    var fax = new PhoneFaxForm(permitContactsDto.Fax);
                    txtFaxNoCont.Text = permitContactsDto.Fax.Trim();
                }
                else
                {
                    txtFaxNoCont.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// PreRender runs after every event handler, so these images follow the final visibility of
        /// the farm plate checkbox and the count box.
        /// </summary>
        protected void Page_PreRender(Object sender, EventArgs e)
        {
            Img8.Visible = chkFarmPlatedVeh.Visible;
            Img4.Visible = txtNoOfPmtReq.Visible;
        }

        /// <summary>
        /// For modifying global errors
        /// </summary>
        private Boolean SetErrorAndOverrideMessage(AppErrors appErrorsOverridable, AppErrors appErrors, AppErrors appWarnings)
        {
            // Merges blocking errors, then overridable errors, then warnings into one list, so the
            // message shown follows that order.
            var lAppErrors = new AppErrors();
            lAppErrors.addAppErrors(appErrors);
            lAppErrors.addAppErrors(appErrorsOverridable);
            lAppErrors.addAppErrors(appWarnings);
            return SetValidateMessage(lAppErrors);
        }

        /// <summary>
        /// This function takes appErrors and identifes whether it contains error or reaming token requries to be authenticated
        /// </summary>
        private Boolean SetValidateMessage(AppErrors appErrors)
        {
            // Returns false when overridable errors await authentication, in which case the
            // authenticator and full message are shown, or when blocking errors remain. Warnings
            // and other messages alone are shown but still return true. The authenticator is
            // hidden first on every call, so only the latest call decides its visibility.
            Boolean ret = true;
            OverrideAuthenticator1.Visible = false;
            if (AppUtil.extractOverridableErrors(appErrors) != null && !OverrideAuthenticator1.IsAuthenticated)
            {
                ret = false;
                OverrideAuthenticator1.Visible = true;
                CustValPermitDetails.ErrorMessage = AppUtil.extractString(appErrors);
                CustValPermitDetails.IsValid = false;
            }
            else
            {
                AppErrors lAppErrors = AppUtil.extractMessagesExceptOverridable(appErrors);
                if (AppUtil.extractErrors(lAppErrors) != null)
                {
                    ret = false;
                    CustValPermitDetails.ErrorMessage = AppUtil.extractString(lAppErrors);
                    CustValPermitDetails.IsValid = false;
                }
                else if (AppUtil.extractMessages(lAppErrors) != null)
                {
                    CustValPermitDetails.ErrorMessage = AppUtil.extractString(lAppErrors);
                    CustValPermitDetails.IsValid = false;
                }
            }
            return ret;
        }

        /// <summary>
        /// Count box handler. It recomputes the variance percentage from the typed count and the
        /// shown previous purchase and active permit counts. initializeComponent turns on its
        /// postback only for internal users with the variance property set.
        /// </summary>
        protected void txtNoOfPmtReq_TextChanged(object sender, EventArgs e)
        {
            Int16 numofTransaction = StringUtil.ConvertToShort(txtNoOfPmtReq.Text);
            Int16 prorDayCount = StringUtil.ConvertToShort(txtPrvNbrPermitPur.Text);
            Int16 numActivePermit = StringUtil.ConvertToShort(txtNumberOfActivePermits.Text);
            txtPercentageVariance.Text = odowServiceLocator.getODSupplementService().GetPercentageValue(prorDayCount, numofTransaction, numActivePermit).ToString() + "%";
        }
    }
}
