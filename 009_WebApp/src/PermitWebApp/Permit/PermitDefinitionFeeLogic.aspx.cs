/*
 * Edits the fee rows, permit edits and special-field business rule groups of the permit definition
 * held in the session context, then saves them through the service layer. On first load the grid
 * gets one blank fee row, which fillAllDetails replaces with any stored fees; it also loads the
 * edits and rule groups for context.PermitCd. Between postbacks the state lives in the grid's
 * controls and the user controls, and GetRowsFromFeesGrid rebuilds the FeesVo list from the posted
 * controls each time it is needed. Editor panels are opened by user-control events wired in
 * Page_Init and closed by their Save, Clear and Cancel buttons, which hand the edited data back to
 * the list control and rebind it. Proceed and Done both run ValidateFees and GetAllErrorMsg and
 * show errors through CustomValidator, and call proceedPermit only when the page is valid; Cancel
 * backs out the definition.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenUtil.Util;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenServiceLayer.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using PermitServiceLayer.Service.OO.Impl;
using PermitGenUtil.Util;
using PermitServiceLayer.Util;
using PermitServiceLayer.Util.framework;
using PermitWebApp.UserControl;
namespace PermitWebApp.Permit
{
    public class PermitDefinitionFeeLogic : McsPage
    {
        private static AppLogger logger = new AppLogger(typeof(PermitDefinitionFeeLogic));
        /// <summary>
        /// Page-level error list used by the dynamic-code Verify and Save handlers; a new page
        /// instance is built for each request, so it starts empty on every postback. Proceed, Done,
        /// Cancel and Delete Fee use their own local lists instead.
        /// </summary>
        private AppErrors appErrors = new AppErrors();
        protected ODOWPermitDefTab ODOWPermitDefTab;
        protected ValidationSummary ValidationSummary1;
        protected System.Web.UI.WebControls.Panel Headerpnl;
        protected System.Web.UI.WebControls.Label LeftHdrLbl;
        protected System.Web.UI.WebControls.Label RightHdrLbl;
        protected System.Web.UI.WebControls.Panel PermitDefPnl;
        protected System.Web.UI.WebControls.Panel FeesHeaderPnl;
        protected System.Web.UI.WebControls.Label feeDet;
        protected System.Web.UI.WebControls.Panel FeesDetPnl;
        protected System.Web.UI.WebControls.GridView FeesGrid;
        protected System.Web.UI.WebControls.Button DeleteFeeImgBtn;
        protected System.Web.UI.WebControls.Button AddFeeImgBtn;
        protected System.Web.UI.WebControls.Panel pnlEditsHeader;
        protected Label Label9;
        protected System.Web.UI.WebControls.Panel pnlEdits;
        protected UserControl.UCPermitEdits UCPermitEdits1;
        protected System.Web.UI.WebControls.Panel pnlPERules;
        protected WebApp.UserControl.UCPermitRuleGroup UCPermitRuleGroupEdits;
        protected System.Web.UI.WebControls.Button btnSavePE;
        protected System.Web.UI.WebControls.Button btnClearPE;
        protected System.Web.UI.WebControls.Button btnCancelPE;
        protected System.Web.UI.WebControls.Panel pnlDynamicCode;
        protected UserControl.UCPermitDynamicRule UCPermitDynamicRuleEdit;
        protected System.Web.UI.WebControls.Button btnVerifyDE;
        protected System.Web.UI.WebControls.Button btnSaveDE;
        protected System.Web.UI.WebControls.Button btnClearDE;
        protected System.Web.UI.WebControls.Button btnCancelDE;
        protected System.Web.UI.WebControls.Panel pnlSFcontainer;
        protected System.Web.UI.WebControls.Panel pnlSFRuleHeader;
        protected Label Label25;
        protected System.Web.UI.WebControls.Panel pnlSFRuleBody;
        protected UserControl.UCPermitSFRuleGroup UCPermitSFRuleGroup1;
        protected System.Web.UI.WebControls.Panel pnlSFRules;
        protected WebApp.UserControl.UCPermitRuleGroup UCPermitRuleGroupSFBR;
        protected System.Web.UI.WebControls.Button btnOkSF;
        protected System.Web.UI.WebControls.Button btnClearSF;
        protected System.Web.UI.WebControls.Button btnCancelSF;
        protected System.Web.UI.WebControls.Button btnProceed;
        protected System.Web.UI.WebControls.Button btnDone;
        protected System.Web.UI.WebControls.Button btnRefresh;
        protected System.Web.UI.WebControls.Button Back;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.WebControls.Button btnHelp;
        /// <summary>
        /// Used as the page's message channel: handlers put the text in ErrorMessage and set
        /// IsValid to false, which also makes Page.IsValid false for the Proceed, Done and Cancel
        /// checks.
        /// </summary>
        protected System.Web.UI.WebControls.CustomValidator CustomValidator;

        /// <summary>
        /// Runs on every request, postbacks included, because event subscriptions are not kept
        /// between requests; without it the user controls' row selections and deletes would raise
        /// events that no handler receives.
        /// </summary>
        protected void Page_Init(Object sender, EventArgs e)
        {
            // Selecting a rule-group edit opens the condition editor panel (pnlPERules).
            UCPermitEdits1.EditsSelectedIndexChanged += new UserControl.UCPermitEdits.EditsSelectedIndexChangedDelegate(this.gvPermitEdits_SelectedIndexChanged);
            // Selecting a dynamic-code edit opens the dynamic rule editor panel (pnlDynamicCode)
            // instead.
            UCPermitEdits1.EditsDynamicCodeIndexChanged += new UserControl.UCPermitEdits.EditsDynamicCodeChangedDelegate(this.gvPermitDynamicEdits_SelectedIndexChanged);
            UCPermitEdits1.EditDeleteClicked += new UserControl.UCPermitEdits.EditDeleteClickedDelegate(this.UCPermitEdits_EditDeleteClicked);
            // Selecting a special-field rule group opens the pnlSFRules editor.
            UCPermitSFRuleGroup1.EditsSelectedIndexChanged += new UserControl.UCPermitSFRuleGroup.EditsSelectedIndexChangedDelegate(this.gvSFBusinessRuleGroup_SelectedIndexChanged);
        }

        /// <summary>
        /// The Page_load event handler initializes the page on its first load.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(Object sender, EventArgs e)
        {
            logger.debug("Entering in PermitDefinitionFeeLogic.Page_Load()");
            // All first-load setup happens here; on postbacks the grid rows and user-control data
            // are restored from their posted state and changed only by the event handlers.
            if (!Page.IsPostBack)
            {
                setPageTitle(Resources.Text.ttlPermitDefinitionFeeLogic);
                AppUtil.setDefaultButton(PermitDefPnl, btnProceed);
                SessionContext context = (SessionContext)UtilSettings.SessionContext;
                HelpUtil.setHelpLink(btnHelp, context, "DefinitionFeesAndLogic");
                // Order matters: this first binds a grid with a single blank row (FeesGrid.Rows is
                // still empty on first load), and fillAllDetails below may then rebind it with the
                // stored fees.
                initializeComponent();
                //Fill Detail to the fields
                if (!context.getPermitCd().ToString().Equals(""))
                {
                    fillAllDetails();
                }
                // Tab-menu navigation: mark this page's tab as selected, work out the next
                // location from this page, set the tab actions, then show or hide tabs on
                // ODOWPermitDefTab from the context.
                OdowPermitDefTabAction odowPermitDefTabAction = new OdowPermitDefTabAction();
                ODOWPermitDefTab.Select("PermitDefFeeLogic", context.IrpFunction);
                string navigatingFrom = "PermitDefFeeLogic";
                odowPermitDefTabAction.GetNextLocation(context, navigatingFrom);
                odowPermitDefTabAction.setTabAction(context);
                odowPermitDefTabAction.DoShowHide((ATransactTabMenu)ODOWPermitDefTab, context);
            }
            logger.debug("Ending of PermitDefinitionFeeLogic.Page_Load()");
        }

        /// <summary>
        /// This method is used to initialize grid data
        /// </summary>
        private void initializeComponent()
        {
            fillFeesGrid();
            UCPermitEdits1.DataBind();

        }

        /// <summary>
        /// This  method is used to fill details in the fields
        /// </summary>
        private void fillAllDetails()
        {
            // Loads the latest permit type record first because its SecondSeqNbr keys the fee
            // lookup and the edit and rule-group lookups below.
            SessionContext context = (SessionContext)UtilSettings.SessionContext;
            CdPermitTypesDto cdPermitTypesDto = odowServiceLocator.getCdPermitTypesService().getCdPermitTypesDtoLeatest(ODOWSettings.BaseJuris, context.PermitCd);
            List<PermitDefFeeDto> odoPermitFeeDtoList = odowServiceLocator.getPermitDefFeeService().getPermitDefFeeDtoList(ODOWSettings.BaseJuris, context.PermitCd, cdPermitTypesDto.SecondSeqNbr);
            // With no stored fees the grid keeps the blank row bound by initializeComponent.
            if (odoPermitFeeDtoList.Count > 0)
            {
                List<FeesVo> feesVoList = new List<FeesVo>();
                for (int i = 0; i < odoPermitFeeDtoList.Count; i++)
                {
                    FeesVo feesVo = new FeesVo();
                    // The operation shown is "D" whenever the stored fee has non-empty calculation
                    // logic; otherwise the stored FeeOperation is kept as it is.
                    feesVo.FeeOperation = Convert.ToString(odoPermitFeeDtoList[i].getFeeCalLogic() != "" ? "D" : odoPermitFeeDtoList[i].FeeOperation);
                    feesVo.FeeCategory = odoPermitFeeDtoList[i].FeeCategory;
                    // The fee type goes into the fixed column only when the stored FeeOperation is
                    // "F"; every other stored operation puts it in the dynamic column, and the
                    // unused column is set to an empty string.
                    if (odoPermitFeeDtoList[i].FeeOperation == "F")
                    {
                        feesVo.FixedFeeType = odoPermitFeeDtoList[i].getFeeType();
                        feesVo.DynamicFeetype = "";
                    }
                    else
                    {
                        feesVo.FixedFeeType = "";
                        feesVo.DynamicFeetype = odoPermitFeeDtoList[i].getFeeType();
                    }
                    feesVo.EffDt = odoPermitFeeDtoList[i].getDefFeeEffDt();
                    feesVo.ExpDt = odoPermitFeeDtoList[i].getDefFeeExpDt();
                    feesVo.FeeLogic = odoPermitFeeDtoList[i].getFeeCalLogic();
                    feesVo.FeeAmt = odoPermitFeeDtoList[i].getAdminFee();
                    feesVoList.Add(feesVo);
                }
                // Binding raises FeesGrid_RowDataBound for each row, which fills the row's
                // controls and dropdowns from its FeesVo.
                FeesGrid.DataSource = feesVoList;
                FeesGrid.DataBind();
            }
            
            // The three user controls get the permit code and sequence so that their own lookups
            // and editors work on the same permit.
            UCPermitEdits1.PermitCode = context.PermitCd;
            UCPermitEdits1.PermitSequence = context.PermitSeqNbr;
            UCPermitSFRuleGroup1.PermitCode = context.PermitCd;
            UCPermitSFRuleGroup1.PermitSequence = context.PermitSeqNbr;
            UCPermitDynamicRuleEdit.PermitCode = context.PermitCd;
            UCPermitDynamicRuleEdit.PermitSequence = context.PermitSeqNbr;
            // CurrentScreen is set to 2 by Proceed before leaving this page; when it is 1, edits
            // and rule groups are loaded with the permit type's SecondSeqNbr and deleted rows left
            // out, otherwise by permit code and sequence alone.
            if (context.CurrentScreen == 1)
            {
                List<PermitEditsDtoVo> permitEditsDtoList = odowServiceLocator.GetSpecialConditionService().GetMcsPermitEditsDtoExcludeDeleted(context.PermitCd, ODOWSettings.BaseJuris, cdPermitTypesDto.SecondSeqNbr, context.PermitSeqNbr);
                this.UCPermitEdits1.Data = permitEditsDtoList;
                this.UCPermitEdits1.DataBind();
                List<SpecialFieldBusinessRuleGroupVo> specialFieldBusinessRuleGroupVoList = odowServiceLocator.getPermitSpecialFieldService().GetSpecialFieldBusinessRuleGroupVoExcludeDeleted(context.PermitCd, ODOWSettings.BaseJuris, cdPermitTypesDto.SecondSeqNbr, context.PermitSeqNbr);
                UCPermitSFRuleGroup1.Data = specialFieldBusinessRuleGroupVoList;
                UCPermitSFRuleGroup1.DataBind();
            }
            else
            {
                List<PermitEditsDtoVo> permitEditsDtoList = odowServiceLocator.GetSpecialConditionService().GetMcsPermitEditsDtoByPermit(context.PermitCd, context.PermitSeqNbr, null, 0);//Get the latest records
                UCPermitEdits1.Data = permitEditsDtoList;
                UCPermitEdits1.DataBind();
                List<SpecialFieldBusinessRuleGroupVo> specialFieldBusinessRuleGroupVoList = odowServiceLocator.getPermitSpecialFieldService().GetSpecialFieldBusinessRuleGroupVoByPermit(ODOWSettings.BaseJuris, context.PermitCd, context.PermitSeqNbr, string.Empty);//Get the latest records
                UCPermitSFRuleGroup1.Data = specialFieldBusinessRuleGroupVoList;
                UCPermitSFRuleGroup1.DataBind();
            }
        }

        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            // Redirecting to the same URL makes a fresh GET, so Page_Load runs its first-load
            // branch again and discards any unsaved edits on the page.
            Response.Redirect(Request.RawUrl);
        }

        /// <summary>
        /// Proceed Click 
        /// </summary>
        protected void btnProceed_Click(object sender, System.EventArgs e)
        {
            logger.debug("Entering in PermitDefinitionFeeLogic.btnProceed_Click()");
            // A local list hides the appErrors field, so each Proceed starts with no errors left
            // from Verify or Save of dynamic code.
            AppErrors appErrors = new AppErrors();
            SessionContext context = (SessionContext)UtilSettings.SessionContext;
            ValidateFees(appErrors, context);
            GetAllErrorMsg(appErrors);
            SetValidateMessage(appErrors);
            // Page.IsValid becomes false when SetValidateMessage marked CustomValidator invalid,
            // so nothing is saved while any fee, edit or rule-group error exists.
            if (Page.IsValid)
            {
                proceedPermit(false);
                context = (SessionContext)UtilSettings.SessionContext;
                // The next screen number is stored in the session before the redirect so that
                // later loads of these steps can read which screen the user reached.
                int nextScreen = 2;
                context.CurrentScreen = nextScreen;
                // Response.Redirect(string) ends the response, so the debug line after it runs
                // only when validation failed.
                Response.Redirect("PermitDefinitionCondition.aspx");
            }
            logger.debug("Ending of PermitDefinitionFeeLogic.btnProceed_Click()");
        }

        /// <summary>
        /// Gathers the fee rows, edits and rule groups from the page and saves them in one service
        /// call; IscompleteDefinition is false from Proceed and true from Done.
        /// </summary>
        private void proceedPermit(bool IscompleteDefinition)
        {
            SessionContext context = (SessionContext)ODOWSettings.SessionContext;
            //Transfer Control to Service Layer 
            List<PermitDefFeeDto> dtos = GetRowsFromFeesGrid().Where(a => (a.FeeAmt != null || a.FeeLogic.Trim() != "") && (a.DynamicFeetype != "" || a.FixedFeeType != "") && a.EffDtStr != "").Select(a => convertFeesVoToPermitDefFeeDto(a)).ToList();
            List<SpecialFieldBusinessRuleGroupVo> specialFieldBusinessRuleGroupVoList = UCPermitSFRuleGroup1.GetSpecialFieldBusinessRuleGroupVos();//Get all records
            // A rule group is saved only when it has a serialized condition and at least one field
            // rule.
            specialFieldBusinessRuleGroupVoList = specialFieldBusinessRuleGroupVoList.Where(a => a.SerializePermitRuleGroupVo.Trim() != string.Empty && a.SpecialFieldBusinessRuleVos.Count > 0).ToList();
            // An edit is saved only when it has either a serialized condition or dynamic code, and
            // both MessageE and MessageF are non-blank.
            List<PermitEditsDtoVo> permitEditsDtoVoList = UCPermitEdits1.GetPermitEditsDtoVos().Where(a => (a.SerializePermitRuleGroupVo.Trim() != string.Empty || a.DynamicCode.Trim() != string.Empty) && a.MessageE.Trim() != string.Empty && a.MessageF.Trim() != string.Empty).ToList();
            odowServiceLocator.getCdPermitDefinitionService().insertCdPermitDefinition2(context, dtos, permitEditsDtoVoList, specialFieldBusinessRuleGroupVoList, IscompleteDefinition);
        }

        /// <summary>
        /// Back Click
        /// </summary>
        protected void Back_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("PermitDefinitionGeneral.aspx");
        }

        /// <summary>
        /// Copies both dates, then the amount and fixed fee type for "F" or the logic and dynamic
        /// fee type for "D"; any other operation keeps only the dates. The category is not copied.
        /// </summary>
        private PermitDefFeeDto convertFeesVoToPermitDefFeeDto(FeesVo feesVo)
        {
                PermitDefFeeDto permitDefFeeDto = null;
                // Returns null when the row has no operation.
                if (feesVo.FeeOperation != null)
                {
                    permitDefFeeDto = new PermitDefFeeDto();
                    permitDefFeeDto.DefFeeEffDt = feesVo.EffDt;
                    permitDefFeeDto.DefFeeExpDt = feesVo.ExpDt;
                    if (feesVo.FeeOperation == "F")
                    {
                        // A missing amount is saved as 0; proceedPermit has already dropped rows
                        // that have neither an amount nor logic.
                        permitDefFeeDto.AdminFee = feesVo.FeeAmt == null ? 0 : feesVo.FeeAmt.Value;
                        permitDefFeeDto.FeeType = feesVo.FixedFeeType;
                    }
                    else if (feesVo.FeeOperation == "D")
                    {
                        permitDefFeeDto.FeeCalLogic = feesVo.FeeLogic;
                        permitDefFeeDto.FeeType = feesVo.DynamicFeetype;
                    }
                }
                return permitDefFeeDto;
        }

        //#########################Special Field Business Rule#################
        private void gvSFBusinessRuleGroup_SelectedIndexChanged(object sender, PermitArgument e)
        {
            // RuleFor tells the shared rule-group editor which variant to show for special-field
            // rules.
            UCPermitRuleGroupSFBR.RuleFor = "SpecialFieldBR"; //Used to Display Field dropdown in UCPermitRuleGroup
            UCPermitRuleGroupSFBR.PermitCode = e.PermitCode;
            UCPermitRuleGroupSFBR.PermitSequence = e.PermitSequence;
            UCPermitRuleGroupSFBR.Data = e.PermitRuleGroupVos;
            UCPermitRuleGroupSFBR.DataBind();
            pnlSFRules.Visible = true;
        }

        protected void btnOkSF_Click(object sender, EventArgs e)
        {
            // The list control applies the editor's rule group to its selected row, then re-reads
            // its own list and rebinds so the grid shows the change before the editor panel is
            // hidden.
            UCPermitSFRuleGroup1.btnOk_Click(sender, e, UCPermitRuleGroupSFBR);
            UCPermitSFRuleGroup1.Data = UCPermitSFRuleGroup1.GetSpecialFieldBusinessRuleGroupVos();
            UCPermitSFRuleGroup1.DataBind();
            this.pnlSFRules.Visible = false;
        }

        protected void btnClearSF_Click(object sender, EventArgs e)
        {
            // Clearing empties only the editor; the rule group in the list keeps its saved
            // condition until Ok is pressed.
            UCPermitRuleGroupSFBR.Data = null;
            UCPermitRuleGroupSFBR.DataBind();
        }

        protected void btnCancelSF_Click(object sender, EventArgs e)
        {
            // Cancel lets the list control drop the pending editor changes, then refreshes the
            // list the same way as Ok.
            UCPermitSFRuleGroup1.btnCancle_Click(sender, e, UCPermitRuleGroupSFBR);
            UCPermitSFRuleGroup1.Data = UCPermitSFRuleGroup1.GetSpecialFieldBusinessRuleGroupVos();
            UCPermitSFRuleGroup1.DataBind();
            this.pnlSFRules.Visible = false;
        }

        /// <summary>
        /// Checks each special-field rule group and adds a GEN4041 error for a group whose field
        /// rules set any of Required, Visible or Enabled but whose condition is blank.
        /// </summary>
        private AppErrors ValidatePermitSFBR(List<SpecialFieldBusinessRuleGroupVo> SpecialFieldBusinessRuleGroupVo)
        {
            AppErrors appErrors = new AppErrors();
            for (int k = 0; k < SpecialFieldBusinessRuleGroupVo.Count; k++)
            {
                SpecialFieldBusinessRuleGroupVo ruleData = SpecialFieldBusinessRuleGroupVo[k];
                // Label names the group by GroupId, while the row number in the message is the
                // 1-based list position k + 1.
                string strConsition = OdowUtil.getResource(OdowUtil.ResourceKeys.ODOW_BR_PERMITRULE) + " Rule -" + ruleData.GroupId.ToString();
                string stringErrorMessage = string.Empty;
                int x = 0;
                // x counts the true flags over all field rules; for example, two rules with only
                // one Required flag set give x = 1, which is enough to require a condition.
                for (int j = 0; j < ruleData.SpecialFieldBusinessRuleVos.Count; j++)
                {
                    if (ruleData.SpecialFieldBusinessRuleVos[j].Required)
                        x++;
                    if (ruleData.SpecialFieldBusinessRuleVos[j].Visible)
                        x++;
                    if (ruleData.SpecialFieldBusinessRuleVos[j].Enabled)
                        x++;
                }
                if (x > 0 && StringUtil.isBlank(ruleData.SerializePermitRuleGroupVo))
                {
                    stringErrorMessage = stringErrorMessage + " " + OdowUtil.getResource(OdowUtil.ResourceKeys.ODOW_BR_EDITRULE);
                    AppError appError = UtilSettings.ApplicationMessages("GEN4041", new string[] { strConsition, Convert.ToInt16(k + 1).ToString(), stringErrorMessage });
                    appErrors.addAppError(appError);
                }
                
            }
           return appErrors;
        }

        //###########################PERMIT EDIT########################
        private void gvPermitEdits_SelectedIndexChanged(object sender, PermitArgument e)
        {
            // ClearSelection false keeps the chosen row selected while the editor is open; Save
            // and Cancel set it back to true.
            UCPermitEdits1.ClearSelection = false;
            // Any open dynamic-code edit is cancelled first and its panel hidden, so only one
            // editor panel is shown at a time.
            UCPermitEdits1.btnCancleDE_Click(sender, e, this.UCPermitDynamicRuleEdit);
            this.pnlDynamicCode.Visible = false;
            UCPermitRuleGroupEdits.ExcludeParamCategory = e.ExcludeParamCategory;
            UCPermitRuleGroupEdits.RuleFor = "edits"; //Used to Condition Text box in UCPermitRuleGroup
            UCPermitRuleGroupEdits.PermitCode = e.PermitCode;
            UCPermitRuleGroupEdits.PermitSequence = e.PermitSequence;
            UCPermitRuleGroupEdits.Data= e.PermitRuleGroupVos;
            UCPermitRuleGroupEdits.DataBind();
            btnSavePE.Focus();
            this.pnlPERules.Visible = true;
        }

        private void gvPermitDynamicEdits_SelectedIndexChanged(object sender, PermitArgument e)
        {
            // Mirror of the handler above: any open rule-group edit is cancelled and its panel
            // hidden before the dynamic code editor opens.
            UCPermitEdits1.ClearSelection = false;
            UCPermitEdits1.btnCancle_Click(sender, e, this.UCPermitRuleGroupEdits);
            this.pnlPERules.Visible = false;
            UCPermitDynamicRuleEdit.ExcludeParamCategory = e.ExcludeParamCategory;
            UCPermitDynamicRuleEdit.Data = e.PermitDynamicRuleDtoVOData;
            UCPermitDynamicRuleEdit.DataBind();
            btnSaveDE.Focus();
            this.pnlDynamicCode.Visible = true;
        }

        /// <summary>
        /// After a row is deleted neither editor should stay open on it, so both panels are hidden.
        /// </summary>
        private void UCPermitEdits_EditDeleteClicked(Object sender)
        {
            this.pnlPERules.Visible = false;
            this.pnlDynamicCode.Visible = false;
        }

        protected void btnSavePE_Click(object sender, EventArgs e)
        {
            // Same Ok and rebind sequence as the special-field editor, with the selection released
            // so the next row choice starts fresh.
            UCPermitEdits1.ClearSelection = true;
            UCPermitEdits1.btnOk_Click(sender, e, UCPermitRuleGroupEdits);
            UCPermitEdits1.Data = UCPermitEdits1.GetPermitEditsDtoVos();
            UCPermitEdits1.DataBind();
            pnlPERules.Visible = false;
        }
        protected void btnClearPE_Click(object sender, EventArgs e)
        {
            // Empties only the editor; the selected edit keeps its condition until Save is
            // pressed.
            UCPermitRuleGroupEdits.Data = null;
            UCPermitRuleGroupEdits.DataBind();
        }
        protected void btnCancelPE_Click(object sender, EventArgs e)
        {
            UCPermitEdits1.ClearSelection = true;
            UCPermitEdits1.btnCancle_Click(sender, e, UCPermitRuleGroupEdits);
            UCPermitEdits1.Data = UCPermitEdits1.GetPermitEditsDtoVos();
            UCPermitEdits1.DataBind();
            pnlPERules.Visible = false;
        }

        protected void btnVerifyDE_Click(object sender, EventArgs e)
        {
            UserControl.PermitDynamicRuleDtoVO dynamicRuleDtoVO = UCPermitDynamicRuleEdit.GetPermitDynamicRuleDtoVO();
            // Blank code is not allowed here (iSAllowBlank false), so Verify on an empty editor
            // adds GEN4261 instead of calling the control's check.
            if (VerifyDE(dynamicRuleDtoVO.DynamicCode, appErrors, false))
            {
                // A passing verification still adds a message (GEN4320), shown through the
                // validator below.
                AppError appError = UtilSettings.ApplicationMessages("GEN4320");
                appErrors.addAppError(appError);
            }
            // The validator is always set invalid here, since it is the only place on the page
            // that shows the Verify result, whether it passed or failed.
            CustomValidator.ErrorMessage = AppUtil.extractString(appErrors);
            CustomValidator.IsValid = false;
        }
        protected void btnSaveDE_Click(object sender, EventArgs e)
        {
            UserControl.PermitDynamicRuleDtoVO dynamicRuleDtoVO = UCPermitDynamicRuleEdit.GetPermitDynamicRuleDtoVO();
            // Blank code is allowed on Save, so the check is left to the control's own VerifyDE.
            if (VerifyDE(dynamicRuleDtoVO.DynamicCode, appErrors, true))
            {
                UCPermitEdits1.ClearSelection = true;
                UCPermitEdits1.btnOkDE_Click(sender, e, UCPermitDynamicRuleEdit);
                UCPermitEdits1.Data = UCPermitEdits1.GetPermitEditsDtoVos();
                UCPermitEdits1.DataBind();
                // After a successful save the editor is emptied and hidden, so the next dynamic
                // edit opens blank.
                UCPermitDynamicRuleEdit.Data = null;
                UCPermitDynamicRuleEdit.DataBind();
                this.pnlDynamicCode.Visible = false;
            }
            else
            {
                CustomValidator.ErrorMessage = AppUtil.extractString(appErrors);
                CustomValidator.IsValid = false;
            }

        }
        /// <summary>
        /// Returns true only when verification passes; every message it produces is added to the
        /// given appErrors.
        /// </summary>
        public bool VerifyDE(string DynamicCode, AppErrors appErrors, bool iSAllowBlank)
        {
            bool result = true;
            // The non-short-circuit | evaluates both sides; the control's check runs when code is
            // present or blank is allowed.
            if (!StringUtil.isBlank(DynamicCode) | iSAllowBlank)
            {
                result = UCPermitDynamicRuleEdit.VerifyDE(appErrors);
            }
            else
            {
                // Blank code with blank not allowed: GEN4261 names the dynamic rule field and the
                // result is false.
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4261", new string[] { (string)Resources.Text.lblDynamicRule }));
                result = false;
            }
            return result;
        }
        protected void btnCancelDE_Click(object sender, EventArgs e)
        {
            // Cancel releases the selection, lets the list control drop the pending dynamic edit,
            // rebinds the list, then empties and hides the editor.
            UCPermitEdits1.ClearSelection = true;
            UCPermitEdits1.btnCancleDE_Click(sender, e, this.UCPermitDynamicRuleEdit);
            UCPermitEdits1.Data = UCPermitEdits1.GetPermitEditsDtoVos();
            UCPermitEdits1.DataBind();
            UCPermitDynamicRuleEdit.Data = null;
            UCPermitDynamicRuleEdit.DataBind();
            this.pnlDynamicCode.Visible = false;
        }
        protected void btnClearDE_Click(object sender, EventArgs e)
        {
            UCPermitDynamicRuleEdit.Data = null;
            UCPermitDynamicRuleEdit.DataBind();
        }

        /// <summary>
        /// Validates each permit edit and returns GEN4041 for missing fields, GEN4318 when neither
        /// a condition nor dynamic code is set, and GEN4319 when both are set.
        /// </summary>
        private AppErrors ValidatePermitEdit(List<PermitEditsDtoVo> PermitEditsDtoVos)
        {
            AppErrors appErrors = new AppErrors();
            for (int k = 0; k < PermitEditsDtoVos.Count; k++)
            {
                PermitEditsDtoVo ruleData = PermitEditsDtoVos[k];
                string strConsition = OdowUtil.getResource(OdowUtil.ResourceKeys.ODOW_BR_CONDITION);
                string stringErrorMessage = string.Empty;
                int x = 0;
                // x counts the blank fields among EditType, EditStatus, MessageE and MessageF, and
                // each blank one's label is appended followed by a comma.
                if (StringUtil.isBlank(ruleData.EditType))
                {
                    stringErrorMessage = stringErrorMessage + " " + OdowUtil.getResource(OdowUtil.ResourceKeys.ODOW_BR_EDITTYPE) + ",";
                    x++;
                }

                if (StringUtil.isBlank(ruleData.EditStatus))
                {
                    stringErrorMessage = stringErrorMessage + " " + OdowUtil.getResource(OdowUtil.ResourceKeys.ODOW_BR_EDITSTATUS) + ",";
                    x++;
                }
                if (StringUtil.isBlank(ruleData.MessageE))
                {
                    stringErrorMessage = stringErrorMessage + " " + OdowUtil.getResource(OdowUtil.ResourceKeys.ODOW_BR_MESSAGEE) + ",";
                    x++;
                }
                if (StringUtil.isBlank(ruleData.MessageF))
                {
                    stringErrorMessage = stringErrorMessage + " " + OdowUtil.getResource(OdowUtil.ResourceKeys.ODOW_BR_MESSAGEF) + ",";
                    x++;
                }
                // All four blank (x = 4) is treated as an empty row and gets no missing-field
                // error; for example, EditType set and MessageF blank gives x = 1 and an error
                // naming only the MessageF label.
                if ((x != 4) && (stringErrorMessage.Length > 0))
                {
                    // Drops the trailing comma left by the last appended label.
                    stringErrorMessage = stringErrorMessage.Substring(0, stringErrorMessage.Length - 1);
                    AppError appError = UtilSettings.ApplicationMessages("GEN4041", new string[] { strConsition, Convert.ToInt16(k + 1).ToString(), stringErrorMessage }); ;
                    appErrors.addAppError(appError);
                }

                // An edit must have exactly one of the two: a serialized condition or dynamic
                // code.
                if (StringUtil.isBlank(ruleData.SerializePermitRuleGroupVo) && StringUtil.isBlank(ruleData.DynamicCode))
                {
                    AppError appError = UtilSettings.ApplicationMessages("GEN4318", new string[] { strConsition, Convert.ToInt16(k + 1).ToString(), OdowUtil.getResource(OdowUtil.ResourceKeys.ODOW_PDA_CONDITION), OdowUtil.getResource(OdowUtil.ResourceKeys.ODOW_PDA_EDIT) });
                    appErrors.addAppError(appError);
                }

                if (!StringUtil.isBlank(ruleData.SerializePermitRuleGroupVo) && !StringUtil.isBlank(ruleData.DynamicCode))
                {
                    AppError appError = UtilSettings.ApplicationMessages("GEN4319", new string[] { strConsition, Convert.ToInt16(k + 1).ToString(), OdowUtil.getResource(OdowUtil.ResourceKeys.ODOW_PDA_CONDITION), OdowUtil.getResource(OdowUtil.ResourceKeys.ODOW_PDA_EDIT) });
                    appErrors.addAppError(appError);
                }
            }
            return appErrors;
        }

        /// <summary>
        /// Appends one blank row while keeping what the user has typed, because the rows are read
        /// back from the posted controls before rebinding; for example, two rows become three.
        /// </summary>
        private void fillFeesGrid()
        {
            List<FeesVo> list = GetRowsFromFeesGrid();
            FeesVo vo = new FeesVo();
            list.Add(vo);
            FeesGrid.DataSource = list;
            FeesGrid.DataBind();
        }

        /// <summary>
        /// This Method gets the data from FeesGrid TemplateControls
        /// </summary>
        /// <returns></returns>
        protected List<FeesVo> GetRowsFromFeesGrid()
        {
            // The FindControl names must match the template controls in FeesGrid; a renamed
            // control would make the cast null and the property read throw.
            List<FeesVo> list = new List<FeesVo>();
            foreach (GridViewRow row in FeesGrid.Rows)
            {
                FeesVo vo = new FeesVo();
                DropDownList ddlFeeOperation = row.FindControl("ddlFeeOperation") as DropDownList;
                DropDownList ddlCategory = row.FindControl("ddlCategory") as DropDownList;
                DropDownList FeeTypeFixedDdl = row.FindControl("FeeTypeFixedDdl") as DropDownList;
                DropDownList FeeTypeDynamicDdl = row.FindControl("FeeTypeDynamicDdl") as DropDownList;
                vo.FeeOperation = ddlFeeOperation.SelectedValue;
                vo.FeeCategory = ddlCategory.SelectedValue;
                vo.FixedFeeType = FeeTypeFixedDdl.SelectedValue;
                vo.DynamicFeetype = FeeTypeDynamicDdl.SelectedValue;
                TextBox FeeEffDtTxt = row.FindControl("FeeEffDtTxt") as TextBox;
                // The parsed date is set only when the text passes the format check, so a date
                // that fails the check leaves the property at its default.
                if (StringUtil.isDateInFormat(FeeEffDtTxt.Text))
                {
                    vo.EffDt = StringUtil.ConvertToDateTime(FeeEffDtTxt.Text);
                }
                // The raw trimmed text is kept as well, so ValidateFees can tell a blank date from
                // one that failed to convert; for example, "abc" gives EffDtStr "abc" with no
                // parsed date.
                vo.EffDtStr = FeeEffDtTxt.Text.Trim();
                TextBox FeeExpDtTxt = row.FindControl("FeeExpDtTxt") as TextBox;
                if (StringUtil.isDateInFormat(FeeExpDtTxt.Text))
                {
                    vo.ExpDt = StringUtil.ConvertToDateTime(FeeExpDtTxt.Text);
                }
                vo.ExpDtStr = FeeExpDtTxt.Text.Trim();
                TextBox FeeAmtTxt = row.FindControl("FeeAmtTxt") as TextBox;
                // A blank amount becomes null, so "no amount entered" stays distinct from 0.
                if (FeeAmtTxt.Text.Trim() == "")
                {
                    vo.FeeAmt = null;
                }
                else
                {
                    vo.FeeAmt = PermitGenUtil.Util.OdowUtil.ConvertToDecimal(FeeAmtTxt.Text);
                }
                TextBox FeeLogicTxt = row.FindControl("FeeLogicTxt") as TextBox;
                vo.FeeLogic = FeeLogicTxt.Text.Trim();
                CheckBox FeesDelChk = row.FindControl("FeesDelChk") as CheckBox;
                // The delete checkbox state is carried in the FeesVo so DeleteFeeImgBtn_Click can
                // filter rows after the rebuild.
                vo.DeleteChk = FeesDelChk.Checked;
                list.Add(vo);
            }
            return list;
        }

        protected void FeeOperationDdl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The dropdown sits in a template cell whose parent is the GridViewRow, so two Parent
            // steps reach the row that raised the event.
            GridViewRow gvr = (GridViewRow)((DropDownList)sender).Parent.Parent;
            DropDownList ddlFeeOperation = sender as DropDownList;
            DropDownList FeeTypeFixedDdl = gvr.FindControl("FeeTypeFixedDdl") as DropDownList;
            DropDownList FeeTypeDynamicDdl = gvr.FindControl("FeeTypeDynamicDdl") as DropDownList;
            TextBox FeeAmtTxt = gvr.FindControl("FeeAmtTxt") as TextBox;
            TextBox FeeLogicTxt = gvr.FindControl("FeeLogicTxt") as TextBox;
            Image FeeLogicHelpImg = gvr.FindControl("FeeLogicHelpImg") as Image;
            // "F" shows the amount box and hides the logic box and its help image; "D" does the
            // reverse; any other value leaves visibility as it is.
            if (ddlFeeOperation.SelectedValue == "F")
            {
                FeeAmtTxt.Visible = true;
                FeeLogicTxt.Visible = false;
                FeeLogicHelpImg.Visible = false;
            }
            else if (ddlFeeOperation.SelectedValue == "D")
            {
                FeeAmtTxt.Visible = false;
                FeeLogicTxt.Visible = true;
                FeeLogicHelpImg.Visible = true;
            }
            // The GL code is refreshed because the selected fee type may be different now.
            loadGlCode(gvr);
        }

        /// <summary>
        /// Shows the GL account number of the row's selected fee type in GLCodeTxt, using the fixed
        /// list when it is visible, otherwise the dynamic list, and an empty fee type when neither
        /// is visible.
        /// </summary>
        private void loadGlCode(GridViewRow row)
        {
            DropDownList FeeTypeFixedDdl = row.FindControl("FeeTypeFixedDdl") as DropDownList;
            DropDownList FeeTypeDynamicDdl = row.FindControl("FeeTypeDynamicDdl") as DropDownList;
            TextBox GLCodeTxt = row.FindControl("GLCodeTxt") as TextBox;
            string feeType = "";
            if (FeeTypeFixedDdl.Visible)
            {
                feeType = FeeTypeFixedDdl.SelectedValue;
            }
            else if (FeeTypeDynamicDdl.Visible)
            {
                feeType = FeeTypeDynamicDdl.SelectedValue;
            }
            CdPermitFeeTypeDto cdPermitFeeTypeDto = odowServiceLocator.getPermitDefFeeService().getCdPermitFeeTypeDto(feeType);
            // An unknown or empty fee type clears the GL code instead of leaving the previous row
            // value.
            if (cdPermitFeeTypeDto != null)
            {
                GLCodeTxt.Text = cdPermitFeeTypeDto.GlAcNbr;
            }
            else
            {
                GLCodeTxt.Text = "";
            }
        }

        protected void FeeTypeFixedDdl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each fee-type change looks up the GL code for its own row only.
            GridViewRow gvr = (GridViewRow)((DropDownList)sender).Parent.Parent;
            loadGlCode(gvr);
        }

        protected void FeeTypeDynamicDdl_SelectedIndexChanged(object sender, EventArgs e)
        {
            GridViewRow gvr = (GridViewRow)((DropDownList)sender).Parent.Parent;
            loadGlCode(gvr);
        }

        /// <summary>
        /// Add Fee button Click event
        /// </summary>
        protected void AddFeeImgBtn_Click(object sender, EventArgs e)
        {
            // Add Fee keeps every existing row and appends one blank row.
            this.fillFeesGrid();
        }

        /// <summary>
        /// Delete Fee button Click Event
        /// </summary>
        protected void DeleteFeeImgBtn_Click(object sender, EventArgs e)
        {
            List<FeesVo> list = new List<FeesVo>();
            list = this.GetRowsFromFeesGrid();
            // With nothing ticked, GEN4317 is shown and the grid is left unchanged.
            if ((from a in list where a.DeleteChk select a).Count() == 0)
            {
                AppErrors appErrors = new AppErrors();    
                AppError appError = IrpSettings.ApplicationMessages("GEN4317", new string[] { (string)Resources.Text.lblFeeType });
                appErrors.addAppError(appError);
                SetValidateMessage(appErrors);
            }
            else
            {
                // Ticked rows are removed in place, and the other rows are then rebound with the
                // values that were typed into them.
                for (int i = 0; i <= list.Count - 1; i++)
                {
                    if (list[i].DeleteChk)
                    {
                        list.RemoveAt(i);
                        // Stepping back one index re-examines the slot that the next row shifted
                        // into; for example, with rows A and B ticked and C not, A is removed at i
                        // = 0, i returns to 0, B is removed, and C is kept.
                        --i;
                    }
                }
                FeesGrid.DataSource = list;
                FeesGrid.DataBind();
            }
        }

        /// <summary>
        /// Fees Gird Data Bound Event
        /// </summary>
        protected void FeesGrid_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Only data rows have RowIndex 0 or more; header and footer rows have -1 and no
            // FeesVo, so they are skipped.
            if (e.Row.RowIndex >= 0)
            {
                DropDownList FeeTypeFixedDdl = (DropDownList)e.Row.FindControl("FeeTypeFixedDdl");
                DropDownList FeeTypeDynamicDdl = (DropDownList)e.Row.FindControl("FeeTypeDynamicDdl");
                DropDownList ddlFeeOperation = (DropDownList)e.Row.FindControl("ddlFeeOperation");
                DropDownList ddlCategory = (DropDownList)e.Row.FindControl("ddlCategory");
                TextBox FeeEffDtTxt = (TextBox)e.Row.FindControl("FeeEffDtTxt");
                TextBox FeeExpDtTxt = (TextBox)e.Row.FindControl("FeeExpDtTxt");
                TextBox FeeAmtTxt = (TextBox)e.Row.FindControl("FeeAmtTxt");
                TextBox FeeLogicTxt = (TextBox)e.Row.FindControl("FeeLogicTxt");
                Image FeeLogicHelpImg = (Image)e.Row.FindControl("FeeLogicHelpImg");
                FeesVo feesVo = e.Row.DataItem as FeesVo;
                // A row with no operation, such as a blank added row, keeps the template's default
                // visibility and empty text boxes.
                if (feesVo.FeeOperation != null)
                {
                    if (feesVo.FeeOperation == "F")
                    {
                        FeeAmtTxt.Visible = true;
                        FeeLogicTxt.Visible = false;
                        FeeLogicHelpImg.Visible = false;
                    }
                    else if (feesVo.FeeOperation == "D")
                    {
                        FeeAmtTxt.Visible = false;
                        FeeLogicTxt.Visible = true;
                        FeeLogicHelpImg.Visible = true;
                    }
                    FeeEffDtTxt.Text = StringUtil.DateToString(feesVo.EffDt);
                    FeeExpDtTxt.Text = StringUtil.DateToString(feesVo.ExpDt);
                    FeeAmtTxt.Text = feesVo.FeeAmt == null ? "" : feesVo.FeeAmt.ToString();
                    FeeLogicTxt.Text = feesVo.FeeLogic;
                }
                // The fee type lists are filled before their SelectedValue is set, because the
                // value can only be selected once it is in the list.
                bindFees(ddlFeeOperation, ddlCategory, FeeTypeFixedDdl, FeeTypeDynamicDdl);
                FeeTypeFixedDdl.SelectedValue = feesVo.FixedFeeType;
                FeeTypeDynamicDdl.SelectedValue = feesVo.DynamicFeetype;
                // Fills the GL code once the fee type selections are set.
                loadGlCode(e.Row);
            }
        }

        /// <summary>
        /// Fees Grid selected Index Change
        /// </summary>
        protected void FeesGrid_SelectedIndexChanged(object sender, EventArgs e)
        {
            return;
        }

        /// <summary>
        /// Validates every fee row from the posted grid and adds errors to the given appErrors:
        /// missing fields, bad or out-of-order dates, already-effective fees, fee logic rejected by
        /// the service, and duplicate fee types.
        /// </summary>
        protected void ValidateFees(AppErrors appErrors, SessionContext context)
        {
            List<FeesVo> feesVoList = GetRowsFromFeesGrid();
            List<string> feeTypesList = new List<string>();
            for (int i = 0; i < feesVoList.Count; i++)
            {
                string strMandFlds = PermitGenUtil.Util.OdowUtil.getResource(PermitGenUtil.Util.OdowUtil.ResourceKeys.ODOW_BR_FEETEXT);
                string stringErrorMessage = string.Empty;
                int x = 0;
                FeesVo feesVo = feesVoList[i];
                string feeType = "";
                // Fee type used for the effective-date lookup and the duplicate check: the fixed
                // type for "F", otherwise the dynamic type.
                if (feesVo.FeeOperation == "F")
                {
                    feeType = feesVo.FixedFeeType;
                }
                else
                {
                    feeType = feesVo.DynamicFeetype;
                }
                // x counts the missing mandatory parts of the row (fee type, effective date, and
                // amount or logic); each missing part's label is appended followed by a comma.
                if (feesVo.FixedFeeType == "" && feesVo.FeeOperation == "F" || feesVo.DynamicFeetype == "" && feesVo.FeeOperation == "D")
                {
                    stringErrorMessage = stringErrorMessage + " " + PermitGenUtil.Util.OdowUtil.getResource(PermitGenUtil.Util.OdowUtil.ResourceKeys.ODOW_BR_FEETEXT) + ",";
                    x++;
                }
                // A blank effective date is a missing field; text that is present is checked first
                // for conversion, then for being today or earlier.
                if (feesVo.EffDtStr.Trim() == "")
                {
                    stringErrorMessage = stringErrorMessage + " " + Resources.Text.lblFeeEffDate + ",";
                    x++;
                }
                else if (feesVo.EffDt == DateTime.MinValue)
                {
                    // Effective-date text that did not convert to a date gives GEN4224 for that
                    // row.
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4224", new string[] { strMandFlds + ": " + Resources.Text.lblRow + (i + 1).ToString() + ": " + Resources.Text.lblEffectiveDate }).getMessage());
                }
                else if (feesVo.EffDt.Date <= DateTime.Now.Date)
                {
                    // A fee effective today or earlier must match a fee the service already has
                    // for this permit and fee type; otherwise GEN4245 is added.
                    PermitDefFeeDto permitDefFeeDto = odowServiceLocator.getPermitDefFeeService().checkIntoPermitDefFee(ODOWSettings.BaseJuris, context.PermitCd, feeType);
                    if (permitDefFeeDto == null)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4245", new string[] { strMandFlds + ": " + Resources.Text.lblRow + (i + 1).ToString() + ": " + Resources.Text.lblEffectiveDate, Resources.Text.lblCurrentDate }).getMessage());
                    }
                    else if(permitDefFeeDto != null)
                    {
                        // A matching stored fee still gives GEN4245 when its admin fee differs
                        // from the entered amount; for example, a stored 25 against an entered 30.
                        if (!permitDefFeeDto.getAdminFee().Equals(feesVo.FeeAmt))
                        {
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4245", new string[] { strMandFlds + ": " + Resources.Text.lblRow + (i + 1).ToString() + ": " + Resources.Text.lblEffectiveDate, Resources.Text.lblCurrentDate }).getMessage());
                        }
                    }
                }
                // Expiry date is optional, but text that did not convert gives GEN4224.
                if (feesVo.ExpDtStr.Trim() != "" && feesVo.ExpDt == DateTime.MinValue)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4224", new string[] { strMandFlds + ": " + Resources.Text.lblRow + (i + 1).ToString() + ": " + Resources.Text.lblExpiryDate }).getMessage());
                }
                // Range and order checks run only when both dates converted.
                if (!StringUtil.isBlank(feesVo.EffDt.ToString()) && (feesVo.EffDt != DateTime.MinValue) && feesVo.ExpDt != DateTime.MinValue)
                {
                    appErrors.addAppErrors(OdowUtil.ValidateSmallDate(StringUtil.DateTimeToString(feesVo.EffDt), Resources.Text.lblFeeEffDate));
                    appErrors.addAppErrors(OdowUtil.ValidateSmallDate(StringUtil.DateTimeToString(feesVo.ExpDt), Resources.Text.lblFeeExpirationDate));
                    // An effective date after the expiry date gives GEN4008.
                    if (feesVo.EffDt.CompareTo(feesVo.ExpDt) > 0)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4008", new string[] { strMandFlds + ": " + Resources.Text.lblRow + (i + 1).ToString() + ": " + Resources.Text.lblExpiryDate, Resources.Text.lblGreater, Resources.Text.lblEffectiveDate }));
                    }
                }
                // "F" needs an amount and "D" needs logic; the same label is used for both cases.
                if (feesVo.FeeOperation == "F")
                {
                    if (feesVo.FeeAmt == null)
                    {
                        stringErrorMessage = stringErrorMessage + " " + Resources.Text.lblFeeAmtFeeLog + ",";
                        x++;
                    }
                }
                else if (feesVo.FeeOperation == "D")
                {
                    if (feesVo.FeeLogic.Trim() == "")
                    {
                        stringErrorMessage = stringErrorMessage + " " + Resources.Text.lblFeeAmtFeeLog + ",";
                        x++;
                    }
                    else
                    {
                        // Non-blank logic is checked by the service, and any errors it returns are
                        // wrapped in GEN4249 with the 1-based row number.
                        AppErrors appErrors1 = odowServiceLocator.getPermitDefFeeService().validateFeeCode(feesVo.FeeLogic);
                        if (AppUtil.extractErrors(appErrors1) != null)
                        {
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4249", new string[] { (i + 1).ToString(), AppUtil.extractString(appErrors1) }));
                        }
                    }
                }
                // Fee types must be unique across rows; for example, rows with types A, B, A get
                // GEN4250 on the third row.
                if (feeTypesList.Contains(feeType))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4250", new string[] { feeType }));
                    // The loop stops at the first duplicate, so later rows are not validated and
                    // this row's missing-field message below is not added.
                    break;
                }
                else
                {
                    feeTypesList.Add(feeType);
                }
                // A row with all three parts missing (x = 3) is treated as empty and gets no
                // GEN4041; otherwise the trailing comma is dropped and the missing labels are
                // reported with the row number i + 1.
                if ((x != 3) && (stringErrorMessage.Length > 0))
                {
                    stringErrorMessage = stringErrorMessage.Substring(0, stringErrorMessage.Length - 1);
                    AppError appError = UtilSettings.ApplicationMessages("GEN4041", new string[] { strMandFlds, Convert.ToInt16(i + 1).ToString(), stringErrorMessage });
                    appErrors.addAppError(appError);
                }
            }
        }

        protected void CustomValidator_ServerValidate(object source, ServerValidateEventArgs args)
        {
            
        }

        private void GetAllErrorMsg(AppErrors appErrors)
        {
            // Edits whose four text fields are all empty strings are left out before validation.
            appErrors.addAppErrors(ValidatePermitEdit(UCPermitEdits1.GetPermitEditsDtoVos().Where(a => a.EditType != string.Empty || a.MessageE != string.Empty || a.MessageF != string.Empty || a.EditStatus != string.Empty).ToList()));
            // Every special-field rule group is passed in, with no pre-filter.
            appErrors.addAppErrors(ValidatePermitSFBR(UCPermitSFRuleGroup1.GetSpecialFieldBusinessRuleGroupVos()));
        }

        /// <summary>
        /// This method is used set validate message
        /// </summary>
        /// <param Name="appErrors">App Errors</param>
        private void SetValidateMessage(AppErrors appErrors)
        {
            // CustomValidator is changed only when errors exist, so a clean run leaves it valid
            // and Page.IsValid unaffected.
            if (AppUtil.extractErrors(appErrors) != null)
            {
                CustomValidator.IsValid = false;
                CustomValidator.ErrorMessage = AppUtil.extractString(appErrors);
            }
        }

        /// <summary>
        /// Done Click Event
        /// </summary>
        protected void btnDone_Click(object sender, System.EventArgs e)
        {
            // Runs the same validation as Proceed, but saves the definition as complete and
            // returns to the main menu.
            AppErrors appErrors = new AppErrors();
            SessionContext context = (SessionContext)UtilSettings.SessionContext;
            ValidateFees(appErrors, context);
            GetAllErrorMsg(appErrors);
            SetValidateMessage(appErrors);
            if (Page.IsValid)
            {
                // IscompleteDefinition true marks this save as the final step.
                proceedPermit(true);
                context = (SessionContext)ODOWSettings.SessionContext;
                context.IrpMessage = IrpSettings.ApplicationMessages("GEN4006", new string[] { (string)Resources.Text.hdrPermitDefinition, (string)Resources.Text.lblCreatedUpdated }).getMessage();
                // Clearing the permit code and the current action means the next load of these
                // pages starts with no permit loaded.
                context.setPermitCd("");
                ODOWSettings.SessionContext.CurrentAction = "";
                // The redirect target name is passed through ServiceUtil.getWelvidexEncrypted
                // before PageControllerForPermit redirects to it.
                PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted("MainMenu"), false, false, true);
            }
        }

        /// <summary>
        /// When the category changes, only the row's fixed fee type list is reloaded.
        /// </summary>
        protected void ddlCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            GridViewRow row = (GridViewRow)((DropDownList)sender).Parent.Parent;
            DropDownList ddlCategory = sender as DropDownList;
            DropDownList FeeTypeFixedDdl = row.FindControl("FeeTypeFixedDdl") as DropDownList;
            DropDownList FeeTypeDynamicDdl = row.FindControl("FeeTypeDynamicDdl") as DropDownList;
            DropDownList ddlFeeOperation = row.FindControl("ddlFeeOperation") as DropDownList;
            bindFees(ddlFeeOperation, ddlCategory, FeeTypeFixedDdl, FeeTypeDynamicDdl);
        }

        /// <summary>
        /// Fills FeeTypeFixedDdl with fee types for operation "F", shown as FeeDescE when
        /// UserLanguagePref is "E" and otherwise as FeeDescF; ddlFeeOperation and FeeTypeDynamicDdl
        /// are not changed here.
        /// </summary>
        private void bindFees(DropDownList ddlFeeOperation, DropDownList ddlCategory, DropDownList FeeTypeFixedDdl, DropDownList FeeTypeDynamicDdl)
        {
            FeesVo feesVo = new FeesVo();
            SessionContext context = (SessionContext)UtilSettings.SessionContext;
            // Category "F" lists the types whose FeeCat is "F".
            if (ddlCategory.SelectedValue == "F")
            {
                ListItemCollection items = new ListItemCollection();
                foreach (var item in odowServiceLocator.getPermitDefFeeService().getCdPermitFeeTypeDtosByFeeOperation("F").Where(a=> a.FeeCat==ddlCategory.SelectedValue).ToList())
                {
                    items.Add(new ListItem(context.UserLanguagePref.Equals("E") ? item.FeeDescE.Trim() : item.FeeDescF.Trim(), item.FeeType));
                }
                FeeTypeFixedDdl.DataSource = items;
                FeeTypeFixedDdl.DataBind();
            }
            else
            {
                ListItemCollection items = new ListItemCollection();
                // Any other category, blank included, lists the types whose FeeCat is "T".
                foreach (var item in odowServiceLocator.getPermitDefFeeService().getCdPermitFeeTypeDtosByFeeOperation("F").Where(a => a.FeeCat == "T").ToList())
                {
                    items.Add(new ListItem(context.UserLanguagePref.Equals("E") ? item.FeeDescE.Trim() : item.FeeDescF.Trim(), item.FeeType));
                }
                FeeTypeFixedDdl.DataSource = items;
                FeeTypeFixedDdl.DataBind();
            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            SessionContext context = (SessionContext)UtilSettings.SessionContext;
            AppErrors appErrors = new AppErrors();
            // The service returns any errors from backing out the stored definition, and they are
            // shown through the validator.
            appErrors.addAppErrors(odowServiceLocator.getCdPermitDefinitionService().backoutPermitDefinition(context.PermitCd, context.PermitSeqNbr, Resources.Text.hdrPermitDefinition));
            SetValidateMessage(appErrors);
            // The session is cleared and the user is sent to the main menu only when the back-out
            // reported no errors.
            if (this.Page.IsValid)
            {
                context.IrpMessage = IrpSettings.ApplicationMessages("GEN4006", new string[] { (string)Resources.Text.hdrPermitDefinition, (string)Resources.Text.lblCancelled }).getMessage();
                context.setPermitCd("");
                ODOWSettings.SessionContext.CurrentAction = "";
                PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted("MainMenu"), false, false, true);
            }
        }
    }
}
