/*
 * Shows a read-only confirmation of a permit application: account, permit, load, dimension,
 * vehicle and axle details. On an amendment it colours each shown value red where it differs from
 * the previous supplement and black where it matches. The caller invokes FillConfirmPanel with all
 * DTOs. That method reads a panel type from a permit definition property and lets InitFormControls
 * show or hide panels by permit category and panel type. It then fills labels, the comment view,
 * the axle descriptions and three special-field views, and FillLoadDetails fills the
 * category-specific parts. setFieldColor runs after all values are in place, comparing them with
 * the previous supplement's records. Three flags shared by Page_Load and FillConfirmPanel make
 * each special-field view's BindUCUI run at most once per control instance.
 */
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenUtil.Util.CustomControls;
using PermitGenUtil.Util.CustomControls;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace PermitWebApp.UserControl {
    /// <summary>
    /// Confirmation user control. FillConfirmPanel is its entry point, and the grid's RowDataBound
    /// handler adjusts each annual load chart row while the grid binds.
    /// </summary>
    public class UCLoadDimensionDetailsView : System.Web.UI.UserControl
    {
        /// <summary>
        /// Single-load details control that ReloadSingleLoadControl loads dynamically for panel
        /// type OPT-1 outside the VCE category. It stays null otherwise, and setFieldColor checks
        /// for null before colouring it. Because it is created in code rather than declared in
        /// markup, it exists only in a request where FillLoadDetails created it.
        /// </summary>
        UCSingleLoadDetails UCSingleLoadDetailsView;

        protected Panel pnlAcountDtlConfirmGroup;
        protected Panel pnlAcountDtlConfirmhdr;
        protected Label lblLeftHdrConfm;
        protected Label lblRightHdrConfm;
        protected Panel pnlAcountDtlConfirm;
        protected Label Label4;
        protected Label lblAccNoConfm;
        protected Label Label5;
        protected Label lblLegalNameConfm;
        protected Label Label10;
        protected Label lblConApplicationNo;
        protected Label Label6;
        protected Label lblCvorConfm;
        protected Label Label7;
        protected Label lblNcsNoConfm;
        protected Label Label8;
        protected Label lblExcemptionCdConrm;
        protected Panel pnlPermitDtlConfirmGroup;
        protected Panel pnlPermitDtlConfirmHdr;
        protected Label Label9;
        protected Panel pnlPermitDtlConfirm;
        protected Label Label11;
        protected Label lblTransTypeConfm;
        protected Label Label18;
        protected Label lblPermiNoConfm;
        protected Panel pnlLDConfirmGroup;
        protected Panel pnlLDConfirmHdr;
        protected Label Label24;
        protected Panel pnlLDConfirm;
        protected Panel pnlUCSpecialFieldViewConfirmLDDET;
        protected UCSpecialFieldView UCSpecialFieldViewLDDET;
        protected Panel pnlAnnualLoadDtlConfirm;
        protected GridView gvLoadDetailsConfirm;
        protected Panel pnlSingleLoadDtlConfirm;
        protected Panel pnlUCSingleLoadDetailsView;
        protected Panel pnlDimensionDtlGroupConfirm;
        protected Panel pnlDimensionDtlHdrConfirm;
        protected Label Label23;
        protected Panel pnlUCSpecialFieldViewConfirmDimDET;
        protected UCSpecialFieldView UCSpecialFieldViewDimDET;
        protected Panel pnlDimensionDtlConfirm;
        protected UCSingleDimensionDetails UCSingleDimensionDetailsView;
        protected Panel pnlConVehicleDetailsVCE;
        protected Panel pnlConVehicleDetailsVCEHeader;
        protected Label Label17;
        protected Panel pnlConVehicleDetailsVCEBody;
        protected Label Label26;
        protected Label lblConCarrierIdentification;
        /// <summary>
        /// Carrier, make, model and serial rows. InitFormControls turns them on only for permit
        /// codes in the mobile crane or road building machine lists, and its reset step never hides
        /// them.
        /// </summary>
        protected HtmlTableRow tr2Con;
        protected Label Label12;
        protected Label lblConMakeVCE;
        protected Label Label13;
        protected Label lblConModel;
        protected Label Label14;
        protected Label lblConSerialNoVCE;
        protected HtmlTableRow tr3Con;
        protected Label Label19;
        protected Label Label2;
        protected Label lblConHTA;
        protected Label lblConWidth;
        protected Label Label21;
        protected Label Label25;
        protected Label lblConLengthHTA;
        protected Label lblConLength;
        protected Label Label22;
        protected Label lblConExstAPmtNo;
        protected Panel pnlAxleDtlConfirmGroup;
        protected Panel pnlAxleDtlConfirmHdr;
        protected Label lblAxleDescHeader1;
        protected Panel pnlAxleDtlConfirm;
        protected Panel pnlUCSpecialFieldViewConfirmAXLDET;
        protected UCSpecialFieldView UCSpecialFieldViewAXLDET;
        protected Panel pnlAnnualAxleDtlConfirm;
        protected HtmlTable Table2;
        protected Label Label124;
        protected Label lblUnitNbrGroup;
        protected Label Label134;
        protected Label lblVinGroup;
        protected Label Label144;
        protected Label lblPlateNbrGroup;
        protected Panel pnlSingleAxleDtlConfirm;
        protected HtmlTable Table4;
        protected Label Label28;
        protected Label lblSVceNoConfirm;
        protected Label Label30;
        protected Label lblSVceWeightType;
        protected UCAxleDescription UCAxleDescriptionConfirm;
        protected Panel pnlVehicleImage;
        protected Panel pnlVehicleImageHeader;
        protected Panel pnlVehicleBody;
        /// <summary>
        /// Receives the path that GetAxlesDescription returns for the first axle set;
        /// FillConfirmPanel writes it on every call.
        /// </summary>
        protected HiddenField filePathHid1;
        protected Panel pnlAxleDtlConfirmGroup2;
        protected Panel pnlAxleDtlConfirmHdr2;
        protected Label Label252;
        protected Panel pnlAxleDtlConfirm2;
        protected Panel pnlSingleAxleDtlConfirm2;
        protected HtmlTable Table42;
        protected Label Label282;
        protected Label lblSVceNoConfirm2;
        protected Label Label302;
        protected Label lblSVceWeightType2;
        protected UCAxleDescription UCAxleDescriptionConfirm2;
        protected UCSingleRGVW UCSingleRGVWView;
        protected UCMobileCraneVCEInfo UCMobileCraneVCEInfoView;
        protected Panel pnlVehicleImage2;
        protected Panel pnlVehicleImageHeader2;
        protected Panel pnlVehicleBody2;
        /// <summary>
        /// Receives the second axle set's description path; it is written only for panel types
        /// OPT-2 and OPT-3.
        /// </summary>
        protected HiddenField filePathHid2;
        protected Panel pnlCommentConfirm;
        protected WebApp.UserControl.CommentView CommentViewConfirm;

        public string initialize = "function initialize() {}";

        /// <summary>
        /// These three flags start true and are cleared the first time the matching special-field
        /// view's BindUCUI runs. Page_Load and FillConfirmPanel both test and clear them, so
        /// whichever runs first builds the view's UI and the other skips it.
        /// </summary>
        private bool UCSpecialFieldViewLDDET_BindUCUI = true;
        private bool UCSpecialFieldViewDimDET_BindUCUI = true;
        private bool UCSpecialFieldViewAXLDET_BindUCUI = true;

        /// <summary>
        /// Builds the UI of the three special-field views once per instance. If FillConfirmPanel
        /// already ran on this instance, all three flags are false and nothing happens here.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            

            if (UCSpecialFieldViewLDDET_BindUCUI)
            {
                this.UCSpecialFieldViewLDDET.BindUCUI();
                this.UCSpecialFieldViewLDDET_BindUCUI = false;
            }
            if (UCSpecialFieldViewDimDET_BindUCUI)
            {
                this.UCSpecialFieldViewDimDET.BindUCUI();
                this.UCSpecialFieldViewDimDET_BindUCUI = false;
            }
            if (UCSpecialFieldViewAXLDET_BindUCUI)
            {
                this.UCSpecialFieldViewAXLDET.BindUCUI();
                this.UCSpecialFieldViewAXLDET_BindUCUI = false;
            }
            
        }

        /// <summary>
        /// Sets visibility of the optional panels and the axle description load flags. It first
        /// hides everything, then applies the permit category (VCE or not), then the axle weight
        /// property, then the panel type. Example: a non-VCE permit with OPT-3 gets Normal true and
        /// Reduced false from the category branch, then the OPT-3 branch sets Reduced true on both
        /// axle descriptions.
        /// </summary>
        private void InitFormControls(string loadPanelType)
        {
            SessionContext context = ODOWSettings.SessionContext;


            CommentViewConfirm.IsInquiry = Constants.NO;
            // Hiding the listed panels first means a panel shown by an earlier call on this
            // instance stays visible only if a branch below turns it on again.
            pnlPermitDtlConfirmGroup.Visible = false;
            pnlLDConfirmGroup.Visible = false;
            pnlAnnualLoadDtlConfirm.Visible = false;
            pnlSingleLoadDtlConfirm.Visible = false;
            pnlDimensionDtlGroupConfirm.Visible = false;
            pnlConVehicleDetailsVCE.Visible = false;
            pnlAnnualAxleDtlConfirm.Visible = false;
            pnlSingleAxleDtlConfirm.Visible = false;
            pnlAxleDtlConfirmGroup2.Visible = false;
            pnlSingleAxleDtlConfirm2.Visible = false;
            UCSingleRGVWView.Visible = false;
            UCMobileCraneVCEInfoView.Visible = false;

            // The category match ignores case here. The VCE header prefixes the dimension heading
            // to the page header built from the trimmed permit code and sequence number.
            if (StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.VCE))
            {
                lblRightHdrConfm.Text = Resources.Text.HdrVCEDIMENSION + " - " + PermitServiceUtil.getPageHeader(context.getPermitCd().Trim(), context.PermitSeqNbr);
                pnlConVehicleDetailsVCE.Visible = true;

                // Both settings are comma-separated permit code lists, split without trimming.
                // "AB,CD" gives "AB" and "CD", but "AB, CD" gives " CD", which would not match the
                // code "CD" in the Contains checks.
                string[] permits = ODOWSettings.MobileCraneVCEApplication.Split(',');
                string[] rmpermits = ODOWSettings.RoadBuildingMachineVCEApplication.Split(',');

                // ExceptionalLoad is set false only for an external user whose permit code is in
                // either list. Every other VCE case, including all internal users, sets all three
                // flags true.
                if (!context.IsInternal)
                {
                    if (permits.Contains(context.PermitCd) || rmpermits.Contains(context.PermitCd))
                    {
                        UCAxleDescriptionConfirm.NormalLoad = true;
                        UCAxleDescriptionConfirm.ReducedLoad = true;
                        UCAxleDescriptionConfirm.ExceptionalLoad = false;
                    }
                    else
                    {
                        UCAxleDescriptionConfirm.NormalLoad = true;
                        UCAxleDescriptionConfirm.ReducedLoad = true;
                        UCAxleDescriptionConfirm.ExceptionalLoad = true;
                    }
                } else
                {
                    UCAxleDescriptionConfirm.NormalLoad = true;
                    UCAxleDescriptionConfirm.ReducedLoad = true;
                    UCAxleDescriptionConfirm.ExceptionalLoad = true;
                }
                    // if in MobileCrane&RoadBuildingMachineVCE application, tr "Con" for mobile crane and road building machine., "Carriers /Manufacturer/Make/Model/Serial No"not valid for both
                    // "LENGTH ( exculde front and rear overhang)/ Width (exlude mirrors)/ Exist Annual Permit No"  only valid for mobile crane
                    if (permits.Contains(context.PermitCd) || rmpermits.Contains(context.PermitCd))
                    {
                        // Only the two permit lists reveal the extra vehicle rows. Codes outside
                        // them leave these rows at whatever visibility they already had.
                        tr2Con.Visible = true;
                        tr3Con.Visible = true;
                        if (permits.Contains(context.PermitCd))
                        {
                            // The mobile crane info view is limited to the mobile crane list; road
                            // building machine codes get the rows but not this view.
                            this.UCMobileCraneVCEInfoView.Visible = true;
                        }
                    }
            }
            else
            {
                // Non-VCE permits get the plain page header and the permit and load groups. The
                // first axle description starts with normal load only; the OPT-2 and OPT-3
                // branches below re-enable reduced load.
                lblRightHdrConfm.Text = PermitServiceUtil.getPageHeader(context.PermitCd.Trim(), context.PermitSeqNbr);
                pnlPermitDtlConfirmGroup.Visible = true;
                pnlLDConfirmGroup.Visible = true;
                UCAxleDescriptionConfirm.NormalLoad = true;
                UCAxleDescriptionConfirm.ReducedLoad = false;
                UCAxleDescriptionConfirm.ExceptionalLoad = false;
            }

            // Both single-axle panels follow one permit definition property. They are shown only
            // when the definition exists and its value is exactly "Y"; a missing definition or any
            // other value, including "y", hides both.
            CdPermitDefinitionDto cdPermitDefinitionDto = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.getPermitCd().Trim(), 115/*Axle Weight*/, context.PermitSeqNbr);
            if (cdPermitDefinitionDto != null && cdPermitDefinitionDto.PropertyValue == "Y")
            {
                pnlSingleAxleDtlConfirm.Visible = true;
                pnlSingleAxleDtlConfirm2.Visible = true;
            }
            else
            {
                pnlSingleAxleDtlConfirm.Visible = false;
                pnlSingleAxleDtlConfirm2.Visible = false;
            }
            // The three panel types are matched ignoring case. A value matching none of them
            // leaves only the category-driven panels from above.
            if (StringUtil.equalsIgnoreCase(loadPanelType, "OPT-1"))
            {
                // OPT-1 shows the single load and dimension panels. The RGVW view is shown only
                // when the permit code is NOT among the self-issuing single trip codes, which is
                // the reverse of the OPT-2 rule.
                pnlSingleLoadDtlConfirm.Visible = true;
                pnlDimensionDtlGroupConfirm.Visible = true;
                lblAxleDescHeader1.Text = Resources.Text.lblAxleDescription;
                if (!StringUtil.equalsIgnoreCaseOr(context.PermitCd, ODOWConstants.SELF_ISSUING_SINGLE_TRIP_PERMITS))
                {
                    UCSingleRGVWView.Visible = true;
                }
            }
            else if (StringUtil.equalsIgnoreCase(loadPanelType, "OPT-2"))
            {
                // OPT-2 shows the annual load grid, the annual axle panel and the second axle
                // group. It switches reduced load on for both axle descriptions and shows RGVW
                // only for self-issuing single trip codes.
                pnlAnnualLoadDtlConfirm.Visible = true;
                pnlAnnualAxleDtlConfirm.Visible = true;
                lblAxleDescHeader1.Text = Resources.Text.lblAxleDescription1;
                pnlAxleDtlConfirmGroup2.Visible = true;
                this.UCAxleDescriptionConfirm.ReducedLoad = true;
                this.UCAxleDescriptionConfirm2.ReducedLoad = true;
                if (StringUtil.equalsIgnoreCaseOr(context.PermitCd, ODOWConstants.SELF_ISSUING_SINGLE_TRIP_PERMITS))
                {
                    UCSingleRGVWView.Visible = true;
                }
            }
            else if (StringUtil.equalsIgnoreCase(loadPanelType, "OPT-3"))
            {
                // OPT-3 matches OPT-2 except that the annual axle panel and the RGVW view stay
                // hidden.
                pnlAnnualLoadDtlConfirm.Visible = true;
                lblAxleDescHeader1.Text = Resources.Text.lblAxleDescription1;
                pnlAxleDtlConfirmGroup2.Visible = true;
                this.UCAxleDescriptionConfirm.ReducedLoad = true;
                this.UCAxleDescriptionConfirm2.ReducedLoad = true;
            }
        }


        /// <summary>
        /// Fills the whole confirmation view. The parameters carry two axle weight lists with
        /// power-unit axle counts (first and second axle descriptions), three special-field value
        /// lists (load, axle, dimension) and the load chart rows. The order matters.
        /// InitFormControls runs first to set visibility and axle flags. setFieldColor runs after
        /// the grid and labels hold the new values, because it reads them. The special-field views
        /// bind last, so the PrevData that setFieldColor assigns is in place when they bind.
        /// </summary>
        public void FillConfirmPanel(EntClientDto entClientDto, ODPermitDto odPermitDto, ODSupplementDto odSupplementDto, List<CommentDtoVO> CommentDtoVOList,
         McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto, List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVos1, int NoOfAxlesPowerUnit1
            , List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVos2, int NoOfAxlesPowerUnit2, List<McsPermitSpecialFieldValueDto> McsPermitSpecialFieldValueDtosLDDET
            , List<McsPermitSpecialFieldValueDto> McsPermitSpecialFieldValueDtosAXLDET, List<McsPermitSpecialFieldValueDto> McsPermitSpecialFieldValueDtosDIMDET
            , List<PermitLoadChartValDtoVo> PermitLoadChartValDtoVos, ODSupplementDto odSupplementDtoForRepl = null)

        {
            SessionContext context = ODOWSettings.SessionContext;

            // The panel type comes from permit definition property 153 for the session's permit
            // code and sequence. The same string is passed to InitFormControls, FillLoadDetails
            // and setFieldColor, so all three agree on which layout is active.
            string loadPanelType = odowServiceLocator.getCdPermitDefinitionService().
            getCdPermitDefinitionDto(ODOWSettings.BaseJuris,
                                context.PermitCd, 153 /*property id*/, context.PermitSeqNbr).PropertyValue;

            InitFormControls(loadPanelType);

            // These locals alias the declared special-field views once configured and are handed
            // to setFieldColor, which checks each for null before fetching previous values.
            UCSpecialFieldView UCSpecialFieldViewConfirmLDDET = null;
            UCSpecialFieldView UCSpecialFieldViewConfirmAXLDET = null;
            UCSpecialFieldView UCSpecialFieldViewConfirmDimDET = null;

            #region 1.2.1

            lblAccNoConfm.Text = entClientDto.can.ToString();
            lblLegalNameConfm.Text = entClientDto.bussClient.BussName;
            // For IRP function "RPT" with LessorName equal to the YES constant, the application
            // number comes from the replacement supplement; otherwise it comes from the current
            // supplement. A number of 0 or less shows blank, so 0 gives "" and 12345 gives
            // "12345".
            if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, new[] { "RPT" }) &&
                odPermitDto.LessorName == Constants.YES)
            {
                lblConApplicationNo.Text = odSupplementDtoForRepl.ApplicationNbr > 0 ? odSupplementDtoForRepl.ApplicationNbr.ToString() : string.Empty; ;
            }
            else
            {
                lblConApplicationNo.Text = odSupplementDto.ApplicationNbr > 0 ? odSupplementDto.ApplicationNbr.ToString() : string.Empty;
            }
            // The CVOR number is shown only when the RIN indicator is CVOR, and it is zero-padded
            // to nine digits: ParentRin 1234 displays as "000001234".
            lblCvorConfm.Text = entClientDto.RinCoveInd == Constants.RinCvorInd.CVOR ? entClientDto.ParentRin.ToString("000000000") : string.Empty;
            lblNcsNoConfm.Text = entClientDto.NscNo;
            lblExcemptionCdConrm.Text = odPermitDto.ExemptionCode;

            // The transaction type is the second hyphen-separated part of the supplement
            // description, trimmed. "X - Amendment" gives "Amendment", and "A-B-C" gives "B".
            lblTransTypeConfm.Text = context.getSupplementDesc().Split('-')[1].Trim();
            lblPermiNoConfm.Text = odSupplementDto.PermitNbr;

            // Fills the category-specific labels and controls. For OPT-1 outside VCE, this also
            // creates the single-load control stored in UCSingleLoadDetailsView.
            FillLoadDetails(context, odSupplementDto, mcsPermitOdowLoadDimDto, PermitLoadChartValDtoVos, loadPanelType);
            //Comments
            //Append all the comments and fill the comment viewer user control.
            CommentViewConfirm.FillDataSource = CommentDtoVOList;
            CommentViewConfirm.DataBind();


            // The first axle description takes the first power unit's axle count and weight rows,
            // then binds immediately so its values exist before setFieldColor colours them.
            UCAxleDescriptionConfirm.NoOfAxlesPowerUnit = NoOfAxlesPowerUnit1;
            UCAxleDescriptionConfirm.Data = PermitAxleWgtDtoVos1;
            UCAxleDescriptionConfirm.DataBind();


            // Configures the three special-field views for confirmation mode with screen 302 and
            // user control ids 405, 407 and 406. setFieldColor reuses each view's ScreenId and
            // UserControlId to fetch previous values, so changing an id here also changes which
            // previous values are compared.
            var ucPath = "~/UserControl/UCSpecialFieldView.ascx";
            if (ucPath != null)
            {
                UCSpecialFieldViewConfirmLDDET = this.UCSpecialFieldViewLDDET;
                UCSpecialFieldViewConfirmLDDET.ScreenId = 302;
                UCSpecialFieldViewConfirmLDDET.UserControlId = 405;
                UCSpecialFieldViewConfirmLDDET.ViewMode = UCViewMode.Confirmation;
                UCSpecialFieldViewConfirmLDDET.PermitCode = odSupplementDto.PermitCode;
                UCSpecialFieldViewConfirmLDDET.PermitSequence = odSupplementDto.PermitDefSeqNbr;
                UCSpecialFieldViewConfirmLDDET.Data = McsPermitSpecialFieldValueDtosLDDET;

                // This builds the UI only if Page_Load has not already done so on this instance;
                // the flag is cleared either way after the first build.
                if (UCSpecialFieldViewLDDET_BindUCUI)
                {
                    UCSpecialFieldViewConfirmLDDET.BindUCUI();
                    this.UCSpecialFieldViewLDDET_BindUCUI = false;
                }



                UCSpecialFieldViewConfirmAXLDET = this.UCSpecialFieldViewAXLDET;
                UCSpecialFieldViewConfirmAXLDET.ScreenId = 302;
                UCSpecialFieldViewConfirmAXLDET.UserControlId = 407;

                UCSpecialFieldViewConfirmAXLDET.ViewMode = UCViewMode.Confirmation;
                UCSpecialFieldViewConfirmAXLDET.PermitCode = odSupplementDto.PermitCode;
                UCSpecialFieldViewConfirmAXLDET.PermitSequence = odSupplementDto.PermitDefSeqNbr;
                UCSpecialFieldViewConfirmAXLDET.Data = McsPermitSpecialFieldValueDtosAXLDET;

                if (UCSpecialFieldViewAXLDET_BindUCUI)
                {
                    UCSpecialFieldViewConfirmAXLDET.BindUCUI();
                    this.UCSpecialFieldViewAXLDET_BindUCUI = false;
                }



                UCSpecialFieldViewConfirmDimDET = this.UCSpecialFieldViewDimDET;
                UCSpecialFieldViewConfirmDimDET.ScreenId = 302;
                UCSpecialFieldViewConfirmDimDET.UserControlId = 406;
                UCSpecialFieldViewConfirmDimDET.ViewMode = UCViewMode.Confirmation;
                UCSpecialFieldViewConfirmDimDET.PermitCode = odSupplementDto.PermitCode;
                UCSpecialFieldViewConfirmDimDET.PermitSequence = odSupplementDto.PermitDefSeqNbr;
                UCSpecialFieldViewConfirmDimDET.Data = McsPermitSpecialFieldValueDtosDIMDET;
                if (UCSpecialFieldViewDimDET_BindUCUI)
                {
                    UCSpecialFieldViewConfirmDimDET.BindUCUI();
                    this.UCSpecialFieldViewDimDET_BindUCUI = false;
                }
            }
            #endregion

            //If NoOfAxlesPowerUnit is more than 0, there last and reduced axle loads should be loaded.
            if (StringUtil.equalsIgnoreCaseOr(loadPanelType, "OPT-2", "OPT-3"))
            {
                // The second axle description, annual load grid and group identifiers are filled
                // only for OPT-2 and OPT-3.
                UCAxleDescriptionConfirm2.NoOfAxlesPowerUnit = NoOfAxlesPowerUnit2;
                UCAxleDescriptionConfirm2.Data = PermitAxleWgtDtoVos2;
                UCAxleDescriptionConfirm2.DataBind();
                // Special weight rows (WeightSpcOnly "Y") are numbered "1", "2" and so on in list
                // order. The filtered list holds the same row objects, so the numbers appear in
                // the grid bound next. Example: rows with flags N, Y, N, Y give the second row "1"
                // and the fourth "2", which RowDataBound then shows.
                var loadChartValDtoVos = PermitLoadChartValDtoVos.Where(a => ((McsPermitLoadChartValDto)a).WeightSpcOnly == "Y").ToList();
                int specialWgtNbr = 0;
                loadChartValDtoVos.ForEach(a => a.SpcWgtNbr = (++specialWgtNbr).ToString());
                gvLoadDetailsConfirm.DataSource = PermitLoadChartValDtoVos;
                gvLoadDetailsConfirm.DataBind();
                lblUnitNbrGroup.Text = mcsPermitOdowLoadDimDto.UnitNbrGroup;
                lblVinGroup.Text = mcsPermitOdowLoadDimDto.VinGroup;
                lblPlateNbrGroup.Text = mcsPermitOdowLoadDimDto.PlateNbrGroup;

                // Only the first two special rows feed the file number and weight type labels.
                // Slot 2 is filled only when there are exactly two special rows, so with three
                // special rows slot 2 stays empty.
                var no1 = loadChartValDtoVos.Count > 0 ? ((McsPermitLoadChartValDto)loadChartValDtoVos[0]).VceFileNbr : string.Empty;
                var no2 = loadChartValDtoVos.Count == 2 ? ((McsPermitLoadChartValDto)loadChartValDtoVos[1]).VceFileNbr : string.Empty;
                var WeightType1 = loadChartValDtoVos.Count > 0 ? ((McsPermitLoadChartValDto)loadChartValDtoVos[0]).VceWeightType : string.Empty;
                var WeightType2 = loadChartValDtoVos.Count == 2 ? ((McsPermitLoadChartValDto)loadChartValDtoVos[1]).VceWeightType : string.Empty;

                lblSVceNoConfirm.Text = no1;
                lblSVceNoConfirm2.Text = no2;
                // A weight type is written only when its file number is non-empty; otherwise the
                // weight type label keeps whatever text it had.
                if (!no1.Equals(string.Empty))
                    lblSVceWeightType.Text = WeightType1;
                if (!no2.Equals(string.Empty))
                    lblSVceWeightType2.Text = WeightType2;

            }


            // Selects the inputs to GetAxlesDescription. OPT-1 passes the first load chart row's
            // load type with no category, which requires at least one row. OPT-2 passes the first
            // special row's category. Other types pass empty strings for both.
            string loadTypeFromDatabase = string.Empty;
            string loadCategory1 = string.Empty;
            string loadCategory2 = string.Empty;
            if (StringUtil.equalsIgnoreCase(loadPanelType, "OPT-1"))
            {
                loadTypeFromDatabase = ((McsPermitLoadChartValDto)PermitLoadChartValDtoVos[0]).LoadType;
            }
            else if (StringUtil.equalsIgnoreCase(loadPanelType, "OPT-2"))
            {
                // Recomputes the special rows so loadCategory1 and loadCategory2 come from the
                // same first two special rows used for the file numbers above.
                var loadChartValDtoVos = PermitLoadChartValDtoVos.Where(a => ((McsPermitLoadChartValDto)a).WeightSpcOnly == "Y").ToList();
                loadCategory1 = loadChartValDtoVos.Count > 0 ? loadChartValDtoVos[0].LoadCategory : string.Empty;
                loadCategory2 = loadChartValDtoVos.Count > 1 ? loadChartValDtoVos[1].LoadCategory : string.Empty;
            }
            string filePath1 = odowServiceLocator.getMcsPermitAxleWgtService().
                GetAxlesDescription(PermitAxleWgtDtoVos1, loadTypeFromDatabase,
                loadCategory1);
            this.filePathHid1.Value = filePath1;

            // The second axle set pairs the first load chart row's load type with the second
            // special row's category, which is empty for OPT-3 and for OPT-2 with fewer than two
            // special rows.
            if (StringUtil.equalsIgnoreCaseOr(loadPanelType, "OPT-2", "OPT-3"))
            {
                string filePath2 = odowServiceLocator.getMcsPermitAxleWgtService().
                  GetAxlesDescription(PermitAxleWgtDtoVos2, ((McsPermitLoadChartValDto)PermitLoadChartValDtoVos[0]).LoadType,
                  loadCategory2);
                this.filePathHid2.Value = filePath2;
            }

            // Colouring follows all filling because it compares against label text and grid rows
            // already populated. The views bind after it so they see PrevData.
            setFieldColor(UCSpecialFieldViewConfirmLDDET, UCSpecialFieldViewConfirmAXLDET, UCSpecialFieldViewConfirmDimDET, UCSingleLoadDetailsView,
            mcsPermitOdowLoadDimDto, odSupplementDto, loadPanelType);
            UCSpecialFieldViewConfirmLDDET.DataBind();
            UCSpecialFieldViewConfirmAXLDET.DataBind();
            UCSpecialFieldViewConfirmDimDET.DataBind();

        }

        /// <summary>
        /// Fills the parts that depend on category and panel type, checked in order: VCE first,
        /// then OPT-1, then self-issuing single trip codes. A VCE permit therefore never reaches
        /// the OPT-1 branch, and UCSingleLoadDetailsView stays null for it.
        /// </summary>
        private void FillLoadDetails(SessionContext context
            , ODSupplementDto odSupplementDto
            , McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto
            , List<PermitLoadChartValDtoVo> PermitLoadChartValDtoVos
            , string loadPanelType)
        {
            // Carrier identification is filled for every VCE permit. Make, model, serial, width,
            // length and the existing permit number are filled only for the two VCE code lists.
            if (context.PermitCategory == ODOWConstants.PermitCategory.VCE)
            {
                lblConCarrierIdentification.Text = mcsPermitOdowLoadDimDto.CarrriersIdentification;
                string[] permits = ODOWSettings.MobileCraneVCEApplication.Split(',');
                string[] rmpermits = ODOWSettings.RoadBuildingMachineVCEApplication.Split(',');
                if (permits.Contains(context.PermitCd) || rmpermits.Contains(context.PermitCd))
                {
                    lblConMakeVCE.Text = mcsPermitOdowLoadDimDto.Make;
                    lblConModel.Text = mcsPermitOdowLoadDimDto.ModelNbr;
                    lblConSerialNoVCE.Text = mcsPermitOdowLoadDimDto.SerialNo;
                    lblConWidth.Text = mcsPermitOdowLoadDimDto.LoadWidth.ToString();
                    // The HTA width flag is YES only when the configured HTA_WIDTH, parsed as a
                    // double, exactly equals LoadWidth. With a setting of "3.5", a width of 3.5
                    // shows YES and 3.6 shows NO.
                    lblConHTA.Text = Convert.ToDouble(ODOWSettings.HTA_WIDTH) == mcsPermitOdowLoadDimDto.LoadWidth ? Constants.YES : Constants.NO;
                    lblConLength.Text = mcsPermitOdowLoadDimDto.LoadLength.ToString();
                    // The length is converted to text and back to double before the exact
                    // comparison with HTA_LENGTH_SINGLE_OPERATE, and YES or NO is chosen the same
                    // way as for width.
                    lblConLengthHTA.Text = Convert.ToDouble(ODOWSettings.HTA_LENGTH_SINGLE_OPERATE) == Convert.ToDouble(mcsPermitOdowLoadDimDto.LoadLength.ToString().Trim()) ? Constants.YES : Constants.NO;
                    lblConExstAPmtNo.Text = mcsPermitOdowLoadDimDto.VceAnPermitNbr;
                    if (permits.Contains(context.PermitCd))
                    {
                        UCMobileCraneVCEInfoView.FillEdit(mcsPermitOdowLoadDimDto);
                    }
                }
            }
            else if (StringUtil.equalsIgnoreCase(loadPanelType, "OPT-1"))
            {
                // The created control is kept in the field so FillConfirmPanel can pass it to
                // setFieldColor.
                UCSingleLoadDetailsView = ReloadSingleLoadControl(odSupplementDto, mcsPermitOdowLoadDimDto, PermitLoadChartValDtoVos);
                UCSingleDimensionDetailsView.FillEdit(mcsPermitOdowLoadDimDto);
                UCSingleRGVWView.FillEdit(mcsPermitOdowLoadDimDto);
                // For OPT-1 the file number comes from the load dimension record, not the load
                // chart rows. The weight type is shown only when that number is not blank.
                lblSVceNoConfirm.Text = mcsPermitOdowLoadDimDto.VceFileNbr;
                if (StringUtil.isNotBlank(mcsPermitOdowLoadDimDto.VceFileNbr))
                    lblSVceWeightType.Text = mcsPermitOdowLoadDimDto.VceWeightType;
            }
            else if (StringUtil.equalsIgnoreCaseOr(context.PermitCd, ODOWConstants.SELF_ISSUING_SINGLE_TRIP_PERMITS))
            {
                // Self-issuing single trip codes with another panel type fill only the RGVW view.
                UCSingleRGVWView.FillEdit(mcsPermitOdowLoadDimDto);
            }
        }

        /// <summary>
        /// Loads a new single-load details control on each call. It is added to the panel before
        /// InitPageControls and FillEdit, so it is already in the page's control tree when it
        /// initialises. The first load chart row supplies load type, item count and other category;
        /// with a null or empty list those properties are not set.
        /// </summary>
        private UCSingleLoadDetails ReloadSingleLoadControl(ODSupplementDto odSupplementDto, McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto, List<PermitLoadChartValDtoVo> PermitLoadChartValDtoVos)
        {

            UCSingleLoadDetails UCSingleLoadDetailsView = null;
            var ucPathUCSINGLELOADDETAILS = "~/UserControl/UCSingleLoadDetails.ascx";
            if (ucPathUCSINGLELOADDETAILS != null)
            {
                UCSingleLoadDetailsView = (UCSingleLoadDetails)this.LoadControl(ucPathUCSINGLELOADDETAILS);
                UCSingleLoadDetailsView.ViewMode = UCViewMode.Confirmation;
                UCSingleLoadDetailsView.PermitCode = odSupplementDto.PermitCode;
                UCSingleLoadDetailsView.PermitSequence = odSupplementDto.PermitDefSeqNbr;
                pnlSingleLoadDtlConfirm.Controls.Add(UCSingleLoadDetailsView);
                UCSingleLoadDetailsView.InitPageControls();
                UCSingleLoadDetailsView.FillEdit(mcsPermitOdowLoadDimDto);
                if (PermitLoadChartValDtoVos != null && PermitLoadChartValDtoVos.Count > 0)
                {
                    UCSingleLoadDetailsView.SLoadType = ((McsPermitLoadChartValDto)PermitLoadChartValDtoVos[0]).LoadType.Trim();
                    UCSingleLoadDetailsView.NoOfItems = ((McsPermitLoadChartValDto)PermitLoadChartValDtoVos[0]).LoadTypeQuantity.ToString();
                    UCSingleLoadDetailsView.SOther = ((McsPermitLoadChartValDto)PermitLoadChartValDtoVos[0]).OtherLdCat;
                }
            }
            return UCSingleLoadDetailsView;
        }


        /// <summary>
        /// Adjusts each data row while the annual grid binds; header, footer and other row types
        /// are left unchanged. The hidden fields in each row carry the raw values that this handler
        /// and setFieldColorInGrid read.
        /// </summary>
        protected void gvLoadDetailsConfirm_RowDataBound(object sender, GridViewRowEventArgs e)
        {

            if (e.Row.RowType == DataControlRowType.DataRow)
            {

                SessionContext context = UtilSettings.SessionContext;

                Label lblAuthMvtOf = e.Row.FindControl("lblAuthMvtOf") as Label;

                HiddenField hdfAuthMvtOfE = e.Row.FindControl("hfAuthMvtOfE") as HiddenField;
                HiddenField hfAuthMvtOfF = e.Row.FindControl("hfAuthMvtOfF") as HiddenField;

                Label lblWeightStdOnly = e.Row.FindControl("lblWeightStdOnly") as Label;
                HiddenField hfWeightStdOnly = e.Row.FindControl("hfWeightStdOnly") as HiddenField;

                // Any language preference other than the ENGLISH constant uses the French
                // authorizing description.
                if (context.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
                {
                    lblAuthMvtOf.Text = hdfAuthMvtOfE.Value;
                }
                else
                {
                    lblAuthMvtOf.Text = hfAuthMvtOfF.Value;
                }


                // For the PROJECT category, the standard weight label gets the project text when
                // its flag is "Y". When WidthHtaOnly equals NO, the two-lane width is shown and
                // the multi-lane width is blanked.
                if (context.PermitCategory.Equals(ODOWConstants.PermitCategory.PROJECT))
                {
                    if (hfWeightStdOnly.Value.Trim().Equals("Y"))
                    {
                        lblWeightStdOnly.Text = Resources.Text.lblStdProject;
                    }
                    HiddenField hdfWidthHtaOnly = e.Row.FindControl("hfWidthHtaOnly") as HiddenField;
                    if (hdfWidthHtaOnly.Value == Constants.NO)
                    {
                        Label lblAllwdWidthTwoLane = e.Row.FindControl("lblAllwdWidthTwoLane") as Label;
                        HiddenField hfAllwdWidthTwoLane = e.Row.FindControl("hfAllwdWidthTwoLane") as HiddenField;

                        Label lblAllwdWidthMultiLane = e.Row.FindControl("lblAllwdWidthMultiLane") as Label;

                        lblAllwdWidthTwoLane.Text = hfAllwdWidthTwoLane.Value;
                        lblAllwdWidthMultiLane.Text = string.Empty;
                    }
                }


                Label lblWeightSpcOnly = e.Row.FindControl("lblWeightSpcOnly") as Label;
                HiddenField hfWeightSpcOnly = e.Row.FindControl("hfWeightSpcOnly") as HiddenField;

                HiddenField hdfSpcWgtNbr = e.Row.FindControl("hdfSpcWgtNbr") as HiddenField;

                // The special weight label shows the resource text plus the number assigned in
                // FillConfirmPanel, such as "<special weights text> - 2". The test is
                // case-sensitive, so only "Y" qualifies.
                if (hfWeightSpcOnly.Value.Equals("Y"))
                {
                    lblWeightSpcOnly.Text = Resources.Text.lblSpecialWts + " - " + hdfSpcWgtNbr.Value;
                }

            }

        }

        /// <summary>
        /// Acts only for an amendment supplement. It loads the previous supplement, its load
        /// dimension record and its load chart rows, then colours each compared label red when it
        /// differs and black when it matches. All colouring happens only when both the current and
        /// the previous load dimension records are present.
        /// </summary>
        private void setFieldColor(UCSpecialFieldView UCSpecialFieldViewConfirmLDDET, UCSpecialFieldView UCSpecialFieldViewConfirmAXLDET,
            UCSpecialFieldView UCSpecialFieldViewConfirmDimDET, UCSingleLoadDetails UCSingleLoadDetailsView, McsPermitOdowLoadDimDto LoadDimDto, ODSupplementDto supdto,
            string loadPanelType)
        {
            if (supdto.SuppTypeInd.Trim().Equals(ODOWConstants.PermitSupplementType.AMEND_PERMIT))
            {
                SessionContext context = UtilSettings.SessionContext;

                String permitCategory = PermitServiceUtil.getPermitCategory(supdto.PermitCode);
                // The previous supplement is located from the current one's account, permit code,
                // year, sequence, month and supplement number.
                ODSupplementDto odSupplementDto = odowServiceLocator.getODSupplementService().getPrevsupplement(supdto.AccountNbr, supdto.PermitCode, supdto.PermitYear, supdto.SupplimentSeqNbr, supdto.PermitMm, supdto.SuppNbr);

                McsPermitOdowLoadDimDto prevLdDto =  odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(odSupplementDto.LdUid);

                List<PermitLoadChartValDtoVo> prevLoadChartValDtos = null;
                if (LoadDimDto != null && prevLdDto != null) {
                    // Previous load chart rows use the previous supplement's permit code and
                    // definition sequence, the previous record's load chart id and the user's
                    // language, so the authorizing descriptions compared later match the displayed
                    // language.
                    prevLoadChartValDtos = odowServiceLocator.getMcsPermitLoadChartService().
                        GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, odSupplementDto.PermitCode,
                        odSupplementDto.PermitDefSeqNbr, prevLdDto.LoadChartUid, context.UserLanguagePref);


                    // For VCE, only mobile crane codes colour the crane info view. The first axle
                    // description is compared against all previous load chart rows, not just
                    // special ones.
                    if (context.PermitCategory == ODOWConstants.PermitCategory.VCE)
                    {
                        string[] permits = ODOWSettings.MobileCraneVCEApplication.Split(',');
                        if (permits.Contains(supdto.PermitCode))
                        {
                            UCMobileCraneVCEInfoView.setFieldColor(LoadDimDto, prevLdDto);
                        }
                        UCAxleDescriptionConfirm.SetFieldColor(prevLoadChartValDtos, 1, LoadDimDto, supdto, loadPanelType);
                    }
                    if (StringUtil.equalsIgnoreCaseOr(loadPanelType, "OPT-2", "OPT-3"))
                    {

                        // Grid rows are matched to previous rows by load id before their cells are
                        // compared.
                        setFieldColorInGrid(prevLoadChartValDtos);


                        // The previous file numbers and weight types use the same slot rule as
                        // FillConfirmPanel: slot 1 is the first special row, and slot 2 is used
                        // only when there are exactly two.
                        var spcPrevLoadChartValDtos = prevLoadChartValDtos.Where(a => ((McsPermitLoadChartValDto)a).WeightSpcOnly == "Y").ToList();
                        var prevNo1 = spcPrevLoadChartValDtos.Count > 0 ? ((McsPermitLoadChartValDto)spcPrevLoadChartValDtos[0]).VceFileNbr : string.Empty;
                        var prevNo2 = spcPrevLoadChartValDtos.Count == 2 ? ((McsPermitLoadChartValDto)spcPrevLoadChartValDtos[1]).VceFileNbr : string.Empty;
                        var prevWeightType1 = spcPrevLoadChartValDtos.Count > 0 ? ((McsPermitLoadChartValDto)spcPrevLoadChartValDtos[0]).VceWeightType : string.Empty;
                        var prevWeightType2 = spcPrevLoadChartValDtos.Count == 2 ? ((McsPermitLoadChartValDto)spcPrevLoadChartValDtos[1]).VceWeightType : string.Empty;

                        // The previous values are derived the same way, from the previous load
                        // chart's special weight rows, so the first and second slots are compared
                        // position by position. The comparison ignores case. An empty value on
                        // both sides counts as unchanged. Weight types compare as their texts (the
                        // page shows the text, the previous row holds the code).
                        lblSVceNoConfirm.ForeColor = StringUtil.equalsIgnoreCase(lblSVceNoConfirm.Text, prevNo1) ? Color.Black : Color.Red;
                        lblSVceWeightType.ForeColor = StringUtil.equalsIgnoreCase(weightTypeText(lblSVceWeightType.Text), weightTypeText(prevWeightType1)) ? Color.Black : Color.Red;
                        lblSVceNoConfirm2.ForeColor = StringUtil.equalsIgnoreCase(lblSVceNoConfirm2.Text, prevNo2) ? Color.Black : Color.Red;
                        lblSVceWeightType2.ForeColor = StringUtil.equalsIgnoreCase(weightTypeText(lblSVceWeightType2.Text), weightTypeText(prevWeightType2)) ? Color.Black : Color.Red;

                        // Both axle descriptions receive only the previous special rows, with slot
                        // 1 or 2 telling each which special row applies to it.
                        UCAxleDescriptionConfirm.SetFieldColor(spcPrevLoadChartValDtos, 1, LoadDimDto, supdto, loadPanelType);
                        UCAxleDescriptionConfirm2.SetFieldColor(spcPrevLoadChartValDtos, 2, LoadDimDto, supdto, loadPanelType);

                        if (StringUtil.equalsIgnoreCaseOr(context.PermitCd, ODOWConstants.SELF_ISSUING_SINGLE_TRIP_PERMITS))
                        {
                            UCSingleRGVWView.setFieldColor(LoadDimDto, prevLdDto);
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(loadPanelType, "OPT-1"))
                    {
                        // OPT-1 compares the dimension, RGVW and single-load views directly with
                        // the previous records. The first axle description gets all previous load
                        // chart rows.
                        UCSingleDimensionDetailsView.setFieldColor(LoadDimDto, prevLdDto);
                        UCSingleRGVWView.setFieldColor(LoadDimDto, prevLdDto);
                        UCAxleDescriptionConfirm.SetFieldColor(prevLoadChartValDtos, 1, LoadDimDto, supdto, loadPanelType);
                        if (UCSingleLoadDetailsView != null)
                        {
                            UCSingleLoadDetailsView.setFieldColor(LoadDimDto, supdto);
                        }
                        // The OPT-1 file number comparison is case-sensitive. Weight types are
                        // compared after mapping codes to texts, so "N" and the Normal text count
                        // as equal.
                        lblSVceNoConfirm.ForeColor = !LoadDimDto.VceFileNbr.Equals(prevLdDto.VceFileNbr) ? Color.Red : Color.Black;
                        lblSVceWeightType.ForeColor = !weightTypeText(LoadDimDto.VceWeightType).Equals(weightTypeText(prevLdDto.VceWeightType)) ? Color.Red : Color.Black;
                    }

                    // The VCE vehicle labels are coloured in every category, even when their panel
                    // is hidden; for identifiers the comparison ignores case.
                    lblConCarrierIdentification.ForeColor = !StringUtil.equalsIgnoreCase(LoadDimDto.CarrriersIdentification, prevLdDto.CarrriersIdentification) ? Color.Red : Color.Black;
                    lblConMakeVCE.ForeColor = !StringUtil.equalsIgnoreCase(LoadDimDto.Make, prevLdDto.Make) ? Color.Red : Color.Black;
                    lblConModel.ForeColor = !StringUtil.equalsIgnoreCase(LoadDimDto.ModelNbr, prevLdDto.ModelNbr) ? Color.Red : Color.Black;
                    lblConSerialNoVCE.ForeColor = !StringUtil.equalsIgnoreCase(LoadDimDto.SerialNo, prevLdDto.SerialNo) ? Color.Red : Color.Black;

                    // The HTA flags are recomputed for both records, and the HTA label turns red
                    // only when YES or NO changes. With HTA width 3.5, widths 3.5 and 3.6 turn
                    // both the width and HTA labels red; widths 3.6 and 3.7 turn only the width
                    // label red, since both flags are NO.
                    string htaWidth = Convert.ToDouble(ODOWSettings.HTA_WIDTH) == LoadDimDto.LoadWidth ? Constants.YES : Constants.NO;
                    string htaWidthPrev = Convert.ToDouble(ODOWSettings.HTA_WIDTH) == prevLdDto.LoadWidth ? Constants.YES : Constants.NO;
                    lblConWidth.ForeColor = LoadDimDto.LoadWidth.Equals(prevLdDto.LoadWidth) ? Color.Black : Color.Red;
                    lblConHTA.ForeColor = htaWidth != htaWidthPrev ? Color.Red : Color.Black;
                    string htaLength = Convert.ToDouble(ODOWSettings.HTA_LENGTH_SINGLE_OPERATE) == Convert.ToDouble(LoadDimDto.LoadLength.ToString().Trim()) ? Constants.YES : Constants.NO;
                    string htaLength1 = Convert.ToDouble(ODOWSettings.HTA_LENGTH_SINGLE_OPERATE) == Convert.ToDouble(prevLdDto.LoadLength.ToString().Trim()) ? Constants.YES : Constants.NO;
                    lblConLength.ForeColor = !LoadDimDto.LoadLength.Equals(prevLdDto.LoadLength) ? Color.Red : Color.Black;
                    lblConLengthHTA.ForeColor = htaLength != htaLength1 ? Color.Red : Color.Black;

                    lblConExstAPmtNo.ForeColor = !StringUtil.equalsIgnoreCase(LoadDimDto.VceAnPermitNbr, prevLdDto.VceAnPermitNbr) ? Color.Red : Color.Black;

                    // The unit number group ignores case, while VIN and plate groups compare with
                    // ordinal, case-sensitive string.Equals.
                    lblUnitNbrGroup.ForeColor = !StringUtil.equalsIgnoreCase(LoadDimDto.UnitNbrGroup, prevLdDto.UnitNbrGroup) ? Color.Red : Color.Black;
                    lblVinGroup.ForeColor = !string.Equals(LoadDimDto.VinGroup, prevLdDto.VinGroup) ? Color.Red : Color.Black;
                    lblPlateNbrGroup.ForeColor = !string.Equals(LoadDimDto.PlateNbrGroup, prevLdDto.PlateNbrGroup) ? Color.Red : Color.Black;

                    // Each special-field view gets the previous supplement's values for its own
                    // ScreenId and UserControlId as PrevData. The views use it when
                    // FillConfirmPanel binds them afterwards.
                    if (UCSpecialFieldViewConfirmLDDET != null)
                    {
                        var prevMcsPermitSpecialFieldValueDtos = odowServiceLocator.getPermitSpecialFieldValueService().
                            getPermitSpecialFieldValueList(odSupplementDto.AccountNbr, odSupplementDto.PermitCode,
                            odSupplementDto.PermitYear, odSupplementDto.SupplimentSeqNbr, odSupplementDto.SuppNbr,
                            UCSpecialFieldViewConfirmLDDET.ScreenId, UCSpecialFieldViewConfirmLDDET.UserControlId, odSupplementDto.PermitMm);
                        UCSpecialFieldViewConfirmLDDET.PrevData = prevMcsPermitSpecialFieldValueDtos;
                    }
                    if (UCSpecialFieldViewConfirmAXLDET != null)
                    {
                        var prevMcsPermitSpecialFieldValueDtos = odowServiceLocator.getPermitSpecialFieldValueService().
                                getPermitSpecialFieldValueList(odSupplementDto.AccountNbr, odSupplementDto.PermitCode,
                                odSupplementDto.PermitYear, odSupplementDto.SupplimentSeqNbr, odSupplementDto.SuppNbr,
                                UCSpecialFieldViewConfirmAXLDET.ScreenId, UCSpecialFieldViewConfirmAXLDET.UserControlId, odSupplementDto.PermitMm);
                        UCSpecialFieldViewConfirmAXLDET.PrevData = prevMcsPermitSpecialFieldValueDtos;
                    }
                    if (UCSpecialFieldViewConfirmDimDET != null)
                    {
                        var prevMcsPermitSpecialFieldValueDtos = odowServiceLocator.getPermitSpecialFieldValueService().
                             getPermitSpecialFieldValueList(odSupplementDto.AccountNbr, odSupplementDto.PermitCode,
                             odSupplementDto.PermitYear, odSupplementDto.SupplimentSeqNbr, odSupplementDto.SuppNbr,
                             UCSpecialFieldViewConfirmDimDET.ScreenId, UCSpecialFieldViewConfirmDimDET.UserControlId, odSupplementDto.PermitMm);
                        UCSpecialFieldViewConfirmDimDET.PrevData = prevMcsPermitSpecialFieldValueDtos;
                    }
                }
            }
        }

        /// <summary>
        /// A VCE weight type's text as the page shows it (N, R, E are Normal, Reduced, Exceptional);
        /// a text is kept.
        /// </summary>
        private static string weightTypeText(string weightType)
        {
            // Only the exact upper-case codes map to texts. Anything else, such as "n", a full
            // text or null, is returned unchanged, so applying this to both sides of a comparison
            // equates a code with its text.
            return weightType == "N" ? Resources.Text.lblNormal : weightType == "R" ? Resources.Text.lblReduced : weightType == "E" ? Resources.Text.lblExceptional : weightType;
        }

        /// <summary>
        /// Compares each grid row with the previous load chart row that has the same load id, taken
        /// from the hdfLoadId hidden field, using the first match if several share it. A row with
        /// no previous match is treated as new and all its compared labels turn red. Flags are
        /// compared as exact strings, and widths, length and height as decimals converted from the
        /// hidden fields.
        /// </summary>
        private void setFieldColorInGrid(List<PermitLoadChartValDtoVo> prevLoadChartValDtos)
        {
            SessionContext context = UtilSettings.SessionContext;

            foreach (GridViewRow gridRow in gvLoadDetailsConfirm.Rows)
            {
                int LoadId = Convert.ToInt32(((HiddenField)gridRow.FindControl("hdfLoadId")).Value);

                var prevDto = prevLoadChartValDtos.Where(a => ((McsPermitLoadChartValDto)a).LoadId == LoadId).FirstOrDefault();

                if (prevDto != null)
                {
                    Label lblAuthMvtOf = gridRow.FindControl("lblAuthMvtOf") as Label;

                    // Here English is tested against the literal "E", while RowDataBound tests the
                    // ENGLISH constant.
                    if (context.UserLanguagePref == "E")
                    {

                        // The displayed authorizing text is compared, after trimming and with
                        // case-sensitive matching, against the previous row's description in the
                        // same language.
                        lblAuthMvtOf.ForeColor = lblAuthMvtOf.Text.Trim().Equals(((McsPermitLoadChartValDto)prevDto).AuthorizingLoadDescE.Trim()) ? Color.Black : Color.Red;
                    }
                    else
                    {
                        lblAuthMvtOf.ForeColor = lblAuthMvtOf.Text.Trim().Equals(((McsPermitLoadChartValDto)prevDto).AuthorizingLoadDescF.Trim()) ? Color.Black : Color.Red;
                    }

                    Label lblWidthHtaOnly = gridRow.FindControl("lblWidthHtaOnly") as Label;
                    Label lblAllwdWidthTwoLane = gridRow.FindControl("lblAllwdWidthTwoLane") as Label;
                    Label lblAllwdWidthMultiLane = gridRow.FindControl("lblAllwdWidthMultiLane") as Label;

                    HiddenField hfWidthHtaOnly = gridRow.FindControl("hfWidthHtaOnly") as HiddenField;
                    HiddenField hdfAllwdWidthTwoLane = gridRow.FindControl("hfAllwdWidthTwoLane") as HiddenField;
                    HiddenField hdfAllwdWidthMultiLane = gridRow.FindControl("hdfAllwdWidthMultiLane") as HiddenField;



                    // HTA-only flags are compared as exact strings from the hidden fields, so "Y"
                    // and "y" count as different.
                    lblWidthHtaOnly.ForeColor = hfWidthHtaOnly.Value.Equals(((McsPermitLoadChartValDto)prevDto).WidthHtaOnly) ? Color.Black : Color.Red;
                    // Allowed widths are compared as decimals, so "3.50" and 3.5 count as equal.
                    lblAllwdWidthTwoLane.ForeColor = StringUtil.ConvertToDecimal(hdfAllwdWidthTwoLane.Value) == ((McsPermitLoadChartValDto)prevDto).AllwdWidthTwoLane ? Color.Black : Color.Red;
                    lblAllwdWidthMultiLane.ForeColor = StringUtil.ConvertToDecimal(hdfAllwdWidthMultiLane.Value) == ((McsPermitLoadChartValDto)prevDto).AllwdWidthMultiLane ? Color.Black : Color.Red;


                    Label lblLengthHtaOnly = gridRow.FindControl("lblLengthHtaOnly") as Label;
                    Label lblAllwdLength = gridRow.FindControl("lblAllwdLength") as Label;

                    HiddenField hdfLengthHtaOnly = gridRow.FindControl("hdfLengthHtaOnly") as HiddenField;
                    HiddenField hdfAllwdLength = gridRow.FindControl("hdfAllwdLength") as HiddenField;

                    lblLengthHtaOnly.ForeColor = hdfLengthHtaOnly.Value.Equals(((McsPermitLoadChartValDto)prevDto).LengthHtaOnly) ? Color.Black : Color.Red;
                    lblAllwdLength.ForeColor = StringUtil.ConvertToDecimal(hdfAllwdLength.Value) == ((McsPermitLoadChartValDto)prevDto).AllwdLength ? Color.Black : Color.Red;




                    Label lblHeightHtaOnly = gridRow.FindControl("lblHeightHtaOnly") as Label;
                    Label lblAllwdHeight = gridRow.FindControl("lblAllwdHeight") as Label;

                    HiddenField hdfHeightHtaOnly = gridRow.FindControl("hdfHeightHtaOnly") as HiddenField;
                    HiddenField hdfAllwdHeight = gridRow.FindControl("hdfAllwdHeight") as HiddenField;

                    lblHeightHtaOnly.ForeColor = hdfHeightHtaOnly.Value.Equals(((McsPermitLoadChartValDto)prevDto).HeightHtaOnly) ? Color.Black : Color.Red;
                    lblAllwdHeight.ForeColor = StringUtil.ConvertToDecimal(hdfAllwdHeight.Value) == ((McsPermitLoadChartValDto)prevDto).AllwdHeight ? Color.Black : Color.Red;




                    Label lblWeightHtaOnly = gridRow.FindControl("lblWeightHtaOnly") as Label;
                    Label lblWeightStdOnly = gridRow.FindControl("lblWeightStdOnly") as Label;
                    Label lblWeightSpcOnly = gridRow.FindControl("lblWeightSpcOnly") as Label;
                    HiddenField hdfWeightHtaOnly = gridRow.FindControl("hdfWeightHtaOnly") as HiddenField;
                    HiddenField hfWeightStdOnly = gridRow.FindControl("hfWeightStdOnly") as HiddenField;
                    HiddenField hfWeightSpcOnly = gridRow.FindControl("hfWeightSpcOnly") as HiddenField;


                    lblWeightHtaOnly.ForeColor = hdfWeightHtaOnly.Value.Equals(((McsPermitLoadChartValDto)prevDto).WeightHtaOnly) ? Color.Black : Color.Red;
                    lblWeightStdOnly.ForeColor = hfWeightStdOnly.Value.Equals(((McsPermitLoadChartValDto)prevDto).WeightStdOnly) ? Color.Black : Color.Red;
                    lblWeightSpcOnly.ForeColor = hfWeightSpcOnly.Value.Equals(((McsPermitLoadChartValDto)prevDto).WeightSpcOnly) ? Color.Black : Color.Red;



                    // Rear overhang is the one value read from the visible label text rather than
                    // a hidden field.
                    Label lblRearOverhangConfm = gridRow.FindControl("lblRearOverhangConfm") as Label;
                    lblRearOverhangConfm.ForeColor = StringUtil.ConvertToDecimal(lblRearOverhangConfm.Text) == ((McsPermitLoadChartValDto)prevDto).RearOverhang ? Color.Black : Color.Red;

                }
                else
                {
                    // With no previous row for this load id, every compared label in the row is
                    // marked red.
                    Label lblAuthMvtOf = gridRow.FindControl("lblAuthMvtOf") as Label;
                    Label lblWidthHtaOnly = gridRow.FindControl("lblWidthHtaOnly") as Label;
                    Label lblAllwdWidthTwoLane = gridRow.FindControl("lblAllwdWidthTwoLane") as Label;
                    Label lblAllwdWidthMultiLane = gridRow.FindControl("lblAllwdWidthMultiLane") as Label;
                    lblAuthMvtOf.ForeColor = Color.Red;
                    lblWidthHtaOnly.ForeColor = Color.Red;
                    lblAllwdWidthTwoLane.ForeColor = Color.Red;
                    lblAllwdWidthMultiLane.ForeColor = Color.Red;

                    Label lblLengthHtaOnly = gridRow.FindControl("lblLengthHtaOnly") as Label;
                    Label lblAllwdLength = gridRow.FindControl("lblAllwdLength") as Label;
                    lblLengthHtaOnly.ForeColor = Color.Red;
                    lblAllwdLength.ForeColor = Color.Red;

                    Label lblHeightHtaOnly = gridRow.FindControl("lblHeightHtaOnly") as Label;
                    Label lblAllwdHeight = gridRow.FindControl("lblAllwdHeight") as Label;
                    lblHeightHtaOnly.ForeColor = Color.Red;
                    lblAllwdHeight.ForeColor = Color.Red;

                    Label lblWeightHtaOnly = gridRow.FindControl("lblWeightHtaOnly") as Label;
                    Label lblWeightStdOnly = gridRow.FindControl("lblWeightStdOnly") as Label;
                    Label lblWeightSpcOnly = gridRow.FindControl("lblWeightSpcOnly") as Label;

                    lblWeightHtaOnly.ForeColor = Color.Red;
                    lblWeightStdOnly.ForeColor = Color.Red;
                    lblWeightSpcOnly.ForeColor = Color.Red;

                    Label lblRearOverhangConfm = gridRow.FindControl("lblRearOverhangConfm") as Label;
                    lblRearOverhangConfm.ForeColor = Color.Red;
                }
            }
        }
    }
}
