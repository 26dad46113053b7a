/*
 * Drives the load and dimension step of a permit transaction, keeping its state in the session
 * context from ODOWSettings.SessionContext. On every request Page_Load rebuilds the dynamic
 * axle-description and special-field controls and hooks their events. On first load it decides
 * whose supplement supplies the load-dimension record and comments: the current one, the previous
 * supplement, the previous permit, or a permit being copied from. It then fills the form and shows
 * errors. On postback it restores read-only state from hidden fields and sets
 * maintainLoaddetailsFlag, which Page_PreRender reads to choose the client script that rebuilds
 * the cascading load-chart dropdowns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using AjaxControlToolkit;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using PermitServiceLayer.Util.framework;
using PermitUICOutbound.Service;
using PermitWebApp.UserControl;
using static System.String;
using static GenServiceLayer.service.GenServiceFactory;
using static WebApp.UserControl.ODOWTransactTab;
using Text = Resources.Text;
 
namespace PermitWebApp.LoadDimension
{
    public partial class LoadDimensionDetails : McsPage
    {
        /// <summary>
        /// Runs on every request. The dynamic controls and event hooks must exist on postbacks too,
        /// so that view state and events bind. The data loading and form filling happen only on
        /// first load. The read-only restore and the RWC/RPT locking run on every request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The session context carries the permit keys (account, code, year, sequence,
            // supplement, month), the transaction function and the internal/external flag that
            // every branch below reads.
            var context = ODOWSettings.SessionContext;
           

            // Must run before the event hooks below. It creates the UCAxleDescriptionEdit
            // controls, and subscribing to a control that does not exist yet would fail.
            setUserControlValue(context);
            // Only permit code AN10 shows the mandatory markers for make, model, serial number and
            // number of axles.
            if (StringUtil.equalsIgnoreCase(context.PermitCd, "AN10"))
            {
                setRequiredProperties();
            }

            ((ScriptManager)(Page.Master.FindControl("ScriptManager1") as AjaxControlToolkit.ToolkitScriptManager)).RegisterPostBackControl(btnConProceed);
            // Handlers are not kept between requests, so every event is hooked again on each load,
            // postbacks included.
            TransactTabMenu.TabClick += TransactTabMenu_TabClick;
            UCAxleDescriptionEdit.BridgeFormulaClicked += UCAxleDescriptionEdit_BridgeFormulaClicked;
            UCAxleDescriptionEdit.ClearBtnClicked += UCAxleDescriptionEdit_ClearbtnClicked;
            UCAxleDescriptionEdit2.BridgeFormulaClicked += UCAxleDescriptionEdit2_BridgeFormulaClicked;
            UCAxleDescriptionEdit2.ClearBtnClicked += UCAxleDescriptionEdit2_ClearbtnClicked;

            UCSingleLoadDetailsEdit.LoadDescriptonChange += UCSingleLoadDetailsEdit_rbtnListLoadDescription_SelectedIndexChanged;
            UCSingleDimensionDetailsEdit.GrossWeightChange += UCSingleDimensionDetailsEdit_rbtnListGrossWeigth_SelectedIndexChanged;

            if (!Page.IsPostBack)
            {
                setPageTitle(Text.ttlLoadDimensionDetails);

                // Errors left in the context by an earlier page are copied into a local list and
                // then cleared from the context, so they are shown once and not carried to the
                // next page.
                AppErrors appErrors = new AppErrors();
                appErrors.addAppErrors(context.AppErrors);
                context.AppErrors.clear();

                // Internal and external users get different help pages.
                string helpFile = context.IsInternal ? "LoadAndDimensions" : "LoadDimensionExternal";
                HelpUtil.setHelpLink(btnHelp, context, helpFile);

                // Each panel gets its own default button, so pressing Enter submits btnProceed on
                // the main panel and btnConProceed on the confirmation panel.
                AppUtil.setDefaultButton(PnlMain, btnProceed);
                AppUtil.setDefaultButton(PnlConfirm, btnConProceed);

                InitFormControls();

                // Selects the LoadandDimension tab, records Routing as the program being left, and
                // then sets tab actions and visibility from the context in that order.
                OdowTabAction odowTabAction = new OdowTabAction();
                TransactTabMenu.Select("LoadandDimension", context.getIrpFunction());
                context.setFromProgram("Routing");
                String nextNow = "LoadandDimension";
                odowTabAction.GetNextLocation(context, nextNow);
                odowTabAction.setTabAction(context);
                odowTabAction.DoShowHide(TransactTabMenu, context);

                ODLoadDimensionService odLoadDimensionService = odowServiceLocator.getODLoadDimensionService();
                ODSupplementService odSupplementService = odowServiceLocator.getODSupplementService();
                ODSupplementDto oDSupplementDto = null;
                List<CommentDtoVO> commentVOs = null;

                // These locals start as the current permit's keys. The no-record branch below can
                // replace them with a previous or copied permit's keys before they are used to
                // fetch comments and special fields.
                int accountNo = context.getPermitAccountNo();
                string permitCd = context.PermitCd;
                short ccYr = context.PermitCcYy;
                int supSeqNbr = context.PermitSupSeqNo;
                short supNbr = context.getSupplementNbr();
                string permitNo = context.PermitNo;
                short permitMM = context.PermitMm;
                oDSupplementDto = odSupplementService.getSupplement(accountNo, permitCd, ccYr, supSeqNbr, supNbr, permitMM);
                // If no enterprise client is found for the context's CAN, the account and permit
                // details are not filled, and the rest of the page still loads.
                EntClientDto entClientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(context.getCan());

                // LdUid of 0 means the supplement has no saved load-dimension record. For the
                // OPT-2 panel that is not in the IsAync state, the auto-selected load-chart rows
                // are substituted and bound to the grid before anything else is filled.
                if (oDSupplementDto.LdUid == 0 && StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2") && !context.IsAync)
                {
                    List<PermitLoadChartValDtoVo> loaddetailsSelect = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartAutoSelected(ODOWSettings.BaseJuris, context.PermitCd, context.PermitSeqNbr, context.UserLanguagePref);
                    substitudeLoadDetails(loaddetailsSelect);
                    BindLoadDetailsGridAll(loaddetailsSelect);
                }

                if (entClientDto != null)
                {
                    fillAccDetails(entClientDto);
                    fillPermitDetails(oDSupplementDto);
                }

                //OAT-514:: Show the tractor supplement number:: start
                CdPermitDefinitionDto cdPermitDefinitionDto = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.getPermitCd().Trim(), 115, context.PermitSeqNbr);
                // The tractor supplement number rows for both axle groups are shown only when the
                // permit definition value is exactly "Y". A missing definition hides them.
                if (cdPermitDefinitionDto != null && cdPermitDefinitionDto.PropertyValue == "Y")
                {
                    Tr1stAxleVCENbrRow.Visible = true;
                    Tr2ndAxleVCENbrRow.Visible = true;
                }
                else
                {
                    Tr1stAxleVCENbrRow.Visible = false;
                    Tr2ndAxleVCENbrRow.Visible = false;
                }
                //OAT-514:: Show the tractor supplement number:: EOT
                if (context.getIrpFunction().Equals("RWC"))
                {
                    // RWC
                    ODPermitDto oDPermitDto = odowServiceLocator.getPermitService().getPrevPermitDtoMaxEffDT(
                                                                context.getCan(),
                                                                context.getPermitCd(),
                                                                context.getPermitSupSeqNo(),
                                                                context.SupplementNbr);
                    oDSupplementDto = odSupplementService.getSupplement(oDPermitDto.AccountNbr, oDPermitDto.PermitCD, oDPermitDto.PermitCCYY, oDPermitDto.SeqNbr, oDPermitDto.SuppNbr, oDPermitDto.PermitMm);
                    txtPermitNo.Text = oDSupplementDto.PermitNbr;
                }
                // No saved load-dimension record. Look for data to start from according to the
                // transaction function or a copy-from permit.
                if (oDSupplementDto.LdUid == 0)
                {
                    bool copyFlag = false;
                    // For CPR and RPT the previous supplement is used. Its year, sequence,
                    // supplement number, permit number and month replace the locals, but permitCd
                    // keeps the current code.
                    if (StringUtil.equalsIgnoreCase(context.getIrpFunction(), "CPR")
                        || (StringUtil.equalsIgnoreCase(context.getIrpFunction(), "RPT"))
                       )
                    {

                        oDSupplementDto = odSupplementService.getPrevsupplement(oDSupplementDto.AccountNbr, oDSupplementDto.PermitCode, oDSupplementDto.PermitYear, oDSupplementDto.getSupplimentSeqNbr(), oDSupplementDto.PermitMm, oDSupplementDto.SuppNbr);
                        ccYr = oDSupplementDto.PermitYear;
                        supSeqNbr = oDSupplementDto.getSupplimentSeqNbr();
                        supNbr = oDSupplementDto.SuppNbr;
                        permitNo = oDSupplementDto.PermitNbr;
                        permitMM = oDSupplementDto.PermitMm;

                    }
                    else if (context.getIrpFunction().Equals("RWC"))
                    {
                        // RWC
                        ODPermitDto oDPermitDto = odowServiceLocator.getPermitService().getPrevPermitDtoMaxEffDT(
                                                                    context.getCan(),
                                                                    context.getPermitCd(),
                                                                    context.getPermitSupSeqNo(),
                                                                    context.SupplementNbr);
                        oDSupplementDto = odSupplementService.getSupplement(oDPermitDto.AccountNbr, oDPermitDto.PermitCD, oDPermitDto.PermitCCYY, oDPermitDto.SeqNbr, oDPermitDto.SuppNbr, oDPermitDto.PermitMm);
                        txtPermitNo.Text = oDSupplementDto.PermitNbr;
                    }
                    // For RPT the permit number shown comes from the supplement just before the
                    // current one. For example, supplement 3 reads supplement 2. The short cast is
                    // needed because the subtraction yields an int.
                    if (context.getIrpFunction().Equals("RPT"))
                    {
                        short reasonSuppNbr = (short)(context.SupplementNbr - 1);//Jira #2503
                        ODSupplementDto OdSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(context.getCan(), context.PermitCd,
                             context.PermitCcYy, context.PermitSupSeqNo, reasonSuppNbr , context.PermitMm);
                        txtPermitNo.Text = OdSupplementDto.PermitNbr;
                    }
                    else if (context.CopyFrmPermitYear > 0 &&
                        context.CopyFrmPermitSupSeqNbr >= 0 && context.CopyFrmPermitSupNbr >= 0 &&
                        context.CopyFrmPermitMm > 0 && !(StringUtil.isEmptyTrim(context.CopyFrmPermitCd)))
                    {
                        copyFlag = true;
                        var cPermitNbr = string.Concat(Session["cPermitNbr"] != null
                                             ? Session["cPermitNbr"].ToString()
                                             : string.Empty);
                        // Switching to the copy source's keys also changes which permit
                        // FillSpecialFieldValues reads later on this load.
                        permitCd = context.CopyFrmPermitCd;
                        ccYr = context.CopyFrmPermitYear;
                        supSeqNbr = context.CopyFrmPermitSupSeqNbr;
                        supNbr = context.CopyFrmPermitSupNbr;
                        permitMM = context.CopyFrmPermitMm;
                        oDSupplementDto = odSupplementService.getSupplement(accountNo, permitCd, ccYr, supSeqNbr, supNbr, permitMM);
                    }

                    // A permit created by copying starts with no comments.
                    if (copyFlag)
                    {
                        commentVOs = new List<CommentDtoVO>();
                    }
                    else
                    {
                        // Comments come from the year, sequence and permit code chosen above, but
                        // the supplement number passed is the context's own, not supNbr. Every
                        // returned comment gets CommentNbr -1.
                        commentVOs = getCommentService().getCommentVOList(
                             accountNo,
                             (int)ccYr,
                             supSeqNbr,
                             (int)context.getSupplementNbr(),
                             context.PermitNo,
                             permitCd, CommentView1.CommentType, permitMM);
                        commentVOs.ForEach(a => a.CommentNbr = -1);
                    }

                }
                else
                {
                    // With a saved record, the comments for the keys in the locals are loaded
                    // unchanged.
                    commentVOs = getCommentService().getCommentVOList(
                                    accountNo,
                                    (int)ccYr,
                                    supSeqNbr,
                                    (int)supNbr,
                                    context.PermitNo,
                                    permitCd, CommentView1.CommentType, permitMM);
                }


                // Reads the load-dimension record of whichever supplement was finally chosen
                // above, so in the no-record cases this is the previous, RWC or copied
                // supplement's record.
                McsPermitOdowLoadDimDto oDLoadDimensionDto = odLoadDimensionService.fetchLoadDimensionRecord(oDSupplementDto.LdUid);
                FillLoadDetails(oDLoadDimensionDto, LoadPanelType);
                FillSpecialFieldValues(accountNo, permitCd, ccYr, supSeqNbr, supNbr, permitMM);

                // The comment view is bound only when there is at least one comment, so an empty
                // list leaves it unbound.
                if (commentVOs.Count > 0)
                {
                    CommentView1.FillDataSource = commentVOs;
                    CommentView1.DataBind();
                }

                // OPT-2 and OPT-3 show the second axle group. OPT-3 also hides the multi-lane
                // field, relabels the two-lane field as a width and shows its four images. OPT-2
                // shows its five images.
                if (StringUtil.equalsIgnoreCaseOr(LoadPanelType, "OPT-2", "OPT-3"))
                {
                    tabpnlAxleDescription2.Visible = true;
                    pnlAxleDtlGroup2.Visible = true;
                    if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-3"))
                    {
                        lblMultiLane.Visible = false;
                        lblMultiLaneCol.Visible = false;
                        txtMultiLane.Visible = false;
                        lblTwoLane.Text = Resources.Text.lblWidthM;
                        Img15Project.Visible = true;
                        Img16Project.Visible = true;
                        Img17Project.Visible = true;
                        Img18Project.Visible = true;
                    }
                    else if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
                    {
                        Img1Annual.Visible = true;
                        Img3Annual.Visible = true;
                        Img4Annual.Visible = true;
                        Img5Annual.Visible = true;
                        Img6Annual.Visible = true;
                    }



                }
                else if (!StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-3")
                            &&
                         !StringUtil.equalsIgnoreCase(context.PermitCd,
                                     ODOWConstants.SingleTripSubtypes.SINGLE_TRIP_GENERAL_LOADS_ANNUAL_DIMENSIONS))
                {
                    pnlAxleDtlGroup.Enabled = true;
                }

                // For OPT-1 or the VCE category, both axle controls lose their numbered labels and
                // the first tab takes the plain axle-description heading.
                if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-1") || context.PermitCategory.Equals(ODOWConstants.PermitCategory.VCE))
                {
                    UCAxleDescriptionEdit.AxleDescriptionLabel = string.Empty;
                    UCAxleDescriptionEdit2.AxleDescriptionLabel = string.Empty;
                    tabpnlAxleDescription1.HeaderText = Resources.Text.lblAxleDescription;
                }

                    // External VCE applications add message GEN4299 unless the permit code appears
                    // in the mobile-crane or road-building-machine list. Each list is split on
                    // commas without trimming, so every entry must match the code exactly.
                    if ((context.IsInternal == false) && (context.PermitCategory == ODOWConstants.PermitCategory.VCE) &&
                            (!ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(context.PermitCd))
                            && (!ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(context.PermitCd)))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4299", Text.lblUCRequestedWeight));
                    }

                // The collected errors, including any carried over from the context, decide the
                // page's initial IsValid.
                IsValid = SetValidateMessage(appErrors);
            }

            // Registering the button as a Post Back Control using the MasterPage Script Manager
            ((ScriptManager)((ToolkitScriptManager)Page.Master.FindControl("ScriptManager1"))).RegisterPostBackControl(btnProceed);

            // On postback the client may have locked fields by writing the yes flag into hidden
            // fields. The read-only state is restored from them here because the text boxes do not
            // carry it back by themselves.
            if (Page.IsPostBack)
            {
                // Page_PreRender reads this flag to choose the script branch that restores the
                // dropdown selections from hidden fields.
                maintainLoaddetailsFlag = true;
                txtMake.ReadOnly = hdfMake.Value == yesFlag ? true : false;
                txtModelNo.ReadOnly = hdfModel.Value == yesFlag ? true : false;
                txtSerialNo.ReadOnly = hdfSerialNo.Value == yesFlag ? true : false;
                txtUnitNo.ReadOnly = hdfUnitNo.Value == yesFlag ? true : false;
                txtVin.ReadOnly = hdfVin.Value == yesFlag ? true : false;
                txtNoOfAxle.ReadOnly = hdfNoOfAxle.Value == yesFlag ? true : false;
                txtNoOfAxleOfBoomDolly.ReadOnly = hdfNoOfAxleOfBoomDolly.Value == yesFlag ? true : false;
                txtRearOverhang.ReadOnly = hdfRearOverhang.Value == yesFlag ? true : false;

            }

            // RWC and RPT show OPT-2 and OPT-3 data read-only. This runs on every request so the
            // dynamically created axle controls are locked again after each postback. The load
            // category dropdown is disabled through a startup script because it is filled on the
            // client.
            if (context.getIrpFunction().Equals("RWC") || context.getIrpFunction().Equals("RPT"))
            {

                if (StringUtil.equalsIgnoreCaseOr(LoadPanelType, "OPT-2", "OPT-3"))
                {
                    string jStrProjectCat = " $('#ddlLoadCategory').attr('disabled', true);";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "LoadCategoryReadOnly", jStrProjectCat, true);
                    pnlAnualLoadDetails.Enabled = false;

                    UCAxleDescriptionEdit.setEnable = false;
                    UCAxleDescriptionEdit.setCleartBtn = true;
                    UCAxleDescriptionEdit2.setEnable = false;
                    UCAxleDescriptionEdit2.setCleartBtn = true;
                    txtSVceNO.ReadOnly = true;
                    txtSVceNO2.ReadOnly = true;
                    rbtnListVceWeightType.Enabled = false;
                    rbtnListVceWeightType2.Enabled = false; //CA applicaiton update

                    txtUnitNbrGroup.ReadOnly = true;
                    txtVinGroup.ReadOnly = true;
                    txtPlateNbrGroup.ReadOnly = true;
                    btnFindVce.Enabled = false;
                    btnAddLoadDetails.Enabled = false;
                    btnUpdateLoadDetails.Enabled = false;
                    btnClearLoadDetails.Enabled = false;

                    UCAxleDescriptionEdit.doreadonly();
                    UCAxleDescriptionEdit2.doreadonly();
                    txtRearOverhang.Enabled = false;
                    txtMake.Enabled = false;
                    txtModelNo.Enabled = false;
                    txtSerialNo.Enabled = false;
                    txtUnitNo.Enabled = false;
                    txtVin.Enabled = false;
                    txtNoOfAxle.Enabled = false;
                    txtNoOfAxleOfBoomDolly.Enabled = false;
                    gvLoadDetails.Enabled = false;
                    ibtnDeleteLoadDetails.Enabled = false;
                }
            }
            // External users whose permit code is in the skip list never fill this page.
            // Validation runs first so that validator results exist when the proceed handler is
            // called directly.
            if (!context.IsInternal && StringUtil.equalsIgnoreCaseOr(context.PermitCd, ODOWConstants.SKIP_LOAD_DIMENSION_PAGE))
            {
                Page.Validate();
                btnProceed_Click(btnProceed, e);
            }
        }

        /// <summary>
        /// Builds and registers the jQuery startup script that wires the cascading load-chart
        /// dropdowns (category, subcategory, load type, equipment type) to callWeb and
        /// ClearWeightCheckBoxes. OPT-1 gets no script. ResetMobileCrainFields runs for every panel
        /// type.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            var context = ODOWSettings.SessionContext;
            string jStr = null;
            if (!StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-1"))
            {
                // First load: the script waits for document ready and then calls callWeb(1) and
                // callWeb(2) to fill the first lists. OPT-3 uses the radio buttons R1 to R3 and
                // the project dropdown ids in place of the category dropdown.
                if (!Page.IsPostBack)
                {
                    jStr = @"            
           $(document).ready(function(){";
                    if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-3"))
                    {
                        jStr = jStr + @"
            ddlLoadCategory = 'R2';
            ddlSubCategory = 'tempSubcat';
            ddlLoadType = 'ddlLoadTypePr';
            ddlEquipmentType = 'ddlEquipmentTypePr';
            permitType = 'PR';
            $('#R1').change(function () {/*ddlLoadCategory = 'R1';*/ callWeb(2,true) });                   
            $('#R2').change(function () {/*ddlLoadCategory = 'R2';*/ callWeb(2,true) });                   
            $('#R3').change(function () {/*ddlLoadCategory = 'R3';*/ callWeb(2,true) });
            $('#R1').change(function () {/*ddlLoadCategory = 'R1';*/ ClearWeightCheckBoxes() });            
            $('#R2').change(function () {/*ddlLoadCategory = 'R2';*/ ClearWeightCheckBoxes() });            
            $('#R3').change(function () {/*ddlLoadCategory = 'R3';*/ ClearWeightCheckBoxes() });";
                    }
                    else if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
                    {
                        jStr = jStr + @"$('#' + ddlLoadCategory).change(function () { callWeb(2,true) });
                    $('#' + ddlLoadCategory).change(function () { ClearWeightCheckBoxes() });";
                    }

                    jStr = jStr + @"callWeb(1,true);
             callWeb(2,true);            
                                         
            $('#' + ddlSubCategory).change(function () { callWeb(3,true) });
            $('#' + ddlLoadType).change(function () { callWeb(4,true) });
            $('#' + ddlEquipmentType).change(function () { callWeb(5,true) });            

            
            $('#' + ddlSubCategory).change(function () { ClearWeightCheckBoxes() });
            $('#' + ddlLoadType).change(function () { ClearWeightCheckBoxes() });
            $('#' + ddlEquipmentType).change(function () { ClearWeightCheckBoxes() });            
});";
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "LoadChartClient", jStr, true);
                }
                else if (maintainLoaddetailsFlag)
                {

                    // jStr is still null here. C# concatenation treats null as an empty string, so
                    // the result is just the appended script.
                    if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-3"))
                    {
                        jStr = jStr + @"
                        ddlSubCategory = 'tempSubcat';
                        ddlLoadType = 'ddlLoadTypePr';
                        ddlEquipmentType = 'ddlEquipmentTypePr';
                        permitType = 'PR';
                        $('#R1').change(function () {/*ddlLoadCategory = 'R1';*/ callWeb(2,true) });
                        $('#R2').change(function () {/*ddlLoadCategory = 'R2';*/ callWeb(2,true) });
                        $('#R3').change(function () {/*ddlLoadCategory = 'R3';*/ callWeb(2,true) });
                        $('#R1').change(function () {/*ddlLoadCategory = 'R1';*/ ClearWeightCheckBoxes() });
                        $('#R2').change(function () {/*ddlLoadCategory = 'R1';*/ ClearWeightCheckBoxes() });
                        $('#R3').change(function () {/*ddlLoadCategory = 'R3';*/ ClearWeightCheckBoxes() });
                        loadProjCat('" + hdfListofCategory.ClientID + "', 'R1', '" + hdfLoadCategoryVal.ClientID + @"');
                        loadDdl('" + hdfListofSubCategory.ClientID + "', 'tempSubcat', '" + hdfSubCategoryVal.ClientID + @"');
                        loadDdl('" + hdfListofLoadTypes.ClientID + "', 'ddlLoadTypePr', '" + hdfLoadTypeVal.ClientID + @"');
                        loadDdl('" + hdfListOfEquipTypes.ClientID + "', 'ddlEquipmentTypePr', '" + hdfEquipTypeVal.ClientID + @"');";
                    }
                    else if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
                    {
                        jStr = jStr + @"
                        $('#' + ddlLoadCategory).change(function () { callWeb(2,true) });
                        $('#' + ddlLoadCategory).change(function () { ClearWeightCheckBoxes() });
                        loadDdl('" + hdfListofCategory.ClientID + "', 'ddlLoadCategory', '" + hdfLoadCategoryVal.ClientID + @"');
                        loadDdl('" + hdfListofSubCategory.ClientID + "', 'ddlSubCategory', '" + hdfSubCategoryVal.ClientID + @"');
                        loadDdl('" + hdfListofLoadTypes.ClientID + "', 'ddlLoadType', '" + hdfLoadTypeVal.ClientID + @"');
                        loadDdl('" + hdfListOfEquipTypes.ClientID + "', 'ddlEquipmentType', '" + hdfEquipTypeVal.ClientID + "');";
                    }

                    jStr = jStr + @"
                
                $('#' + ddlSubCategory).change(function () { callWeb(3,true) });
                $('#' + ddlLoadType).change(function () { callWeb(4,true) });
                $('#' + ddlEquipmentType).change(function () { callWeb(5,true) });
                
                $('#' + ddlSubCategory).change(function () { ClearWeightCheckBoxes() });
                $('#' + ddlLoadType).change(function () { ClearWeightCheckBoxes() });
                $('#' + ddlEquipmentType).change(function () { ClearWeightCheckBoxes() });                                            
                callWeb(5,false);";
                }
                else
                {
                    // Postback without maintainLoaddetailsFlag: the lists are fetched again with
                    // callWeb(1) and callWeb(2) and also restored from the hidden fields. The
                    // script is not wrapped in document ready.
                    if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-3"))
                    {
                        jStr = @"
                        ddlSubCategory = 'tempSubcat';
                        ddlLoadType = 'ddlLoadTypePr';
                        ddlEquipmentType = 'ddlEquipmentTypePr';
                        permitType = 'PR';
                        $('#R1').change(function () {/*ddlLoadCategory = 'R1';*/ callWeb(2,true) });
                        $('#R2').change(function () {/*ddlLoadCategory = 'R2';*/ callWeb(2,true) });
                        $('#R3').change(function () {/*ddlLoadCategory = 'R3';*/ callWeb(2,true) });
                        $('#R1').change(function () {/*ddlLoadCategory = 'R1';*/ ClearWeightCheckBoxes() });
                        $('#R2').change(function () {/*ddlLoadCategory = 'R1';*/ ClearWeightCheckBoxes() });
                        $('#R3').change(function () {/*ddlLoadCategory = 'R3';*/ ClearWeightCheckBoxes() });
                        callWeb(1,true);
                        callWeb(2,true);
                        loadProjCat('" + hdfListofCategory.ClientID + "', 'R1', '" + hdfLoadCategoryVal.ClientID + @"');
                        loadDdl('" + hdfListofSubCategory.ClientID + "', 'tempSubcat', '" + hdfSubCategoryVal.ClientID + @"');
                        loadDdl('" + hdfListofLoadTypes.ClientID + "', 'ddlLoadTypePr', '" + hdfLoadTypeVal.ClientID + @"');
                        loadDdl('" + hdfListOfEquipTypes.ClientID + "', 'ddlEquipmentTypePr', '" + hdfEquipTypeVal.ClientID + "');";
                    }

                    else if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
                    {
                        jStr = @"
                        $('#' + ddlLoadCategory).change(function () { callWeb(2,true) });
                        $('#' + ddlLoadCategory).change(function () { ClearWeightCheckBoxes() });
                        callWeb(1,true);
                        callWeb(2,true);
                        loadDdl('" + hdfListofCategory.ClientID + "', 'ddlLoadCategory', '" + hdfLoadCategoryVal.ClientID + @"');
                        loadDdl('" + hdfListofSubCategory.ClientID + "', 'ddlSubCategory', '" + hdfSubCategoryVal.ClientID + @"');
                        loadDdl('" + hdfListofLoadTypes.ClientID + "', 'ddlLoadType', '" + hdfLoadTypeVal.ClientID + @"');
                        loadDdl('" + hdfListOfEquipTypes.ClientID + "', 'ddlEquipmentType', '" + hdfEquipTypeVal.ClientID + "');";

                    }

                    jStr = jStr + @"
                
                $('#' + ddlSubCategory).change(function () { callWeb(3,true) });
                $('#' + ddlLoadType).change(function () { callWeb(4,true) });
                $('#' + ddlEquipmentType).change(function () { callWeb(5,true) });
                
                $('#' + ddlSubCategory).change(function () { ClearWeightCheckBoxes() });
                $('#' + ddlLoadType).change(function () { ClearWeightCheckBoxes() });
                $('#' + ddlEquipmentType).change(function () { ClearWeightCheckBoxes() });";

                }

                // The category stays locked when a CPR transaction has hdfis set to "Y", or when
                // the load-details grid already has rows. For example, one added load row locks it
                // for every function.
                bool lockCategory = (StringUtil.equalsIgnoreCase(context.getIrpFunction(), "CPR")
                    && hdfis.Value == "Y")
                    || gvLoadDetails.Rows.Count > 0;

                // Every branch uses the key "LoadChartClient". ASP.NET emits only the first script
                // registered under a given type and key, so the category lock uses its own key.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "LoadChartClient", jStr, true);
                if (lockCategory)
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "LoadCategoryLock", " $('#ddlLoadCategory').attr('disabled', true);", true);

                

            }

            ResetMobileCrainFields();
        } 

        /// <summary>
        /// Creates two instances of the same axle-description user control and one special-field
        /// view, and adds them to their placeholders. This happens on every request with fixed IDs,
        /// so their view state and posted values map back to the same instances.
        /// </summary>
        private void setUserControlValue(SessionContext context)
        {
            string ucPath = "../UserControl/UCAxleDescription.ascx";
            UCAxleDescriptionEdit = (UCAxleDescription)LoadControl(ucPath);
            UCAxleDescriptionEdit2 = (UCAxleDescription)LoadControl(ucPath);

            string ucPath1 = "../UserControl/UCSpecialFieldView.ascx";
            UCSpecialFieldViewEditAXLDET = (UCSpecialFieldView)LoadControl(ucPath1);

            // The two axle instances need distinct IDs because they share one .ascx. Only internal
            // users may use the bridge formula.
            UCAxleDescriptionEdit.ID = "UCAxleDescriptionEdit1";
            if (context.IsInternal)
            {
                UCAxleDescriptionEdit.AllowBridgeFormula = true;
            }
            else
            {
                UCAxleDescriptionEdit.AllowBridgeFormula = false;
            }
            UCAxleDescriptionEdit.AxleDescriptionLabel = Text.lblAxleDescription1;
            UCAxleDescriptionEdit.ViewMode = PermitGenUtil.Util.CustomControls.UCViewMode.Edit;
            // Both axle controls share the page's single dimension-details control, but only the
            // first is also given the single load-details control.
            UCAxleDescriptionEdit.UCSingleDimensionDetailsEdit = UCSingleDimensionDetailsEdit;
            UCAxleDescriptionEdit.UCSingleLoadDetailsEdit = UCSingleLoadDetailsEdit;

            UCAxleDescriptionEdit2.ID = "UCAxleDescriptionEdit2";
            if (context.IsInternal)
            {
                UCAxleDescriptionEdit2.AllowBridgeFormula = true;
            }
            else
            {
                UCAxleDescriptionEdit2.AllowBridgeFormula = false;
            }
            UCAxleDescriptionEdit2.AxleDescriptionLabel = Text.lblAxleDescription2;
            UCAxleDescriptionEdit2.ViewMode = PermitGenUtil.Util.CustomControls.UCViewMode.Edit;
            UCAxleDescriptionEdit2.UCSingleDimensionDetailsEdit = UCSingleDimensionDetailsEdit;

            // Adding to the placeholders is what puts the controls in the page tree. Until then
            // they do not take part in view state or postback events.
            UCAxleDescriptionEditPH.Controls.Add(UCAxleDescriptionEdit);
            UCAxleDescriptionEdit2PH.Controls.Add(UCAxleDescriptionEdit2);


            UCSpecialFieldViewEditAXLDET.ViewMode = PermitGenUtil.Util.CustomControls.UCViewMode.Edit;
            UCSpecialFieldViewEditAXLDET.ScreenId = 302; //302=LoadDimensionFetch
            UCSpecialFieldViewEditAXLDET.UserControlId = 407; //UCSpecialFieldViewEditAXLDET
            // The special-field view is keyed by the current permit code and sequence, not by a
            // copy source.
            UCSpecialFieldViewEditAXLDET.PermitCode = context.PermitCd; //Type of Permit
            UCSpecialFieldViewEditAXLDET.PermitSequence = context.PermitSeqNbr;
            UCSpecialFieldViewEditAXLDETPH.Controls.Add(UCSpecialFieldViewEditAXLDET);

        }

        /// <summary>
        /// Shows the mandatory markers for make, model, serial number and number of axles.
        /// Page_Load calls it for permit code AN10.
        /// </summary>
        private void setRequiredProperties()
        {
            MakeMandatory.Visible = true;
            ModelMandatory.Visible = true;
            SerialNoMandatory.Visible = true;
            NoOfAxlesMandatory.Visible = true;
        }
    }
}
