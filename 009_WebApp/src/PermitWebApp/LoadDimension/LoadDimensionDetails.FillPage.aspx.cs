/*
 * Fills the load dimension details page from session and service data and handles adding or
 * updating load details. InitFormControls decides which panels, rows and axle weight options are
 * shown. It bases this on the session's permit category and permit code, two permit definition
 * flags and LoadPanelType. The Fill methods then copy account, permit, load, axle, special field
 * and comment data into those controls. FillLoadDetails takes the panel type as a parameter while
 * InitFormControls reads LoadPanelType, so layout and data agree only when both get the same
 * OPT-1, OPT-2 or OPT-3 value. The two button handlers validate the entered load details and
 * change the grid only when no errors are reported.
 */
using GenUtil.Util;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.vo;
using GenServiceLayer.service;
using PermitServiceLayer.Service;
using GenUtil.Util.OO;
using PermitServiceLayer.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using GenUtil.Dto.Enterprise;
using GenServiceLayer.service.Enterprise;
using System.Web.Services;
using PermitUICOutbound.Session;
using PermitUICOutbound;
using Resources;

namespace PermitWebApp.LoadDimension
{
    public partial class LoadDimensionDetails : McsPage
    {
        #region Private Methods

        /// <summary>
        /// Sets the page to its starting layout. Every optional panel and row is hidden first, then
        /// re-shown by permit definition flags, permit category and LoadPanelType, in that order,
        /// so later blocks can override the axle editor flags set by earlier ones.
        /// </summary>
        private void InitFormControls()
        {
            SessionContext context = ODOWSettings.SessionContext;

            // FillCommentView passes this CommentType to the comment service, so it must be set
            // before comments are loaded.
            this.CommentView1.CommentType = "LOADDIM";

            this.PnlMain.Visible = true;
            this.PnlConfirm.Visible = false;

            // Builds the weight type radio lists before any stored VceWeightType is selected in
            // them by FillLoadDetails or bindAnnProjAxleDtls.
            FillRbtnListVceWeightType(LoadPanelType);

            FillRbtnListLoadDescription();

            pnlPermitDtlGroup.Visible = false;
            pnlLoadDtlGroup.Visible = false;
            pnlAnualLoadDetails.Visible = false;
            trAnLoad.Visible = false;
            trProjLoad.Visible = false;
            trProjLoad2.Visible = false;
            pnlSingleLoadDetails.Visible = false;
            pnlDimensionDtlGroup.Visible = false;
            pnlVehicleDetailsVCE.Visible = false;
            pnlAnnualAxleDtl.Visible = false;
            pnlSingleAxleDtl.Visible = false;
            this.UCSingleRGVWEdit.Visible = false;
            this.UCMobileCraneVCEInfoEdit.Visible = false;

            // Reads the permit definition entry requested with 147 for this permit code and
            // sequence; its PropertyValue is compared case-insensitively with Constants.YES.
            CdPermitDefinitionDto cdPermitDefinitionEW = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, 147, context.PermitSeqNbr);
            if (cdPermitDefinitionEW != null && StringUtil.equalsIgnoreCase(cdPermitDefinitionEW.PropertyValue, Constants.YES))
            {
                lblEnhancedPermitWeighttd.Visible = true;
                chkEnhancedWgttd.Visible = true;
                enhacedwgtsColon.Visible = true;
            }
            // Reads the entry requested with 154 the same way; it controls the special weights
            // checkbox.
            CdPermitDefinitionDto cdPermitDefinitionSW = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, 154, context.PermitSeqNbr);
            if (cdPermitDefinitionSW != null && StringUtil.equalsIgnoreCase(cdPermitDefinitionSW.PropertyValue, Constants.YES))
            {
                lblSpecialWtstd.Visible = true;
                chkSpecialWtstd.Visible = true;
                specialwgtsColon.Visible = true;
            }
            // When both flags are YES, both checkboxes are visible and the "or" label is shown
            // between them.
            if (cdPermitDefinitionEW != null && StringUtil.equalsIgnoreCase(cdPermitDefinitionEW.PropertyValue, Constants.YES) && cdPermitDefinitionSW != null && StringUtil.equalsIgnoreCase(cdPermitDefinitionSW.PropertyValue, Constants.YES))
            {
                lblSpclWeightOr.Visible = true;
            }
            // Because && binds tighter than ||, this runs whenever cdPermitDefinitionEW is null,
            // whatever the other flag is, or when the EW value is NO and the SW entry is null or
            // NO.
            if (cdPermitDefinitionEW == null || StringUtil.equalsIgnoreCase(cdPermitDefinitionEW.PropertyValue, Constants.NO) && (cdPermitDefinitionSW == null || StringUtil.equalsIgnoreCase(cdPermitDefinitionSW.PropertyValue, Constants.NO)))
            {
                lblSpecialWtstd.Visible = true;
                chkSpecialWtstd.Visible = true;
                specialwgtsColon.Visible = true;
            }

            // VCE permits get the VCE header prefix and vehicle panel; all other categories get
            // the permit and load detail groups instead.
            if (StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.VCE))
            {
                this.lblRightHdrMain.Text = Text.HdrVCEDIMENSION + " - " + PermitServiceUtil.getPageHeader(context.getPermitCd().Trim(), context.PermitSeqNbr);
                pnlVehicleDetailsVCE.Visible = true;

                if (!context.IsInternal)
                {
                    // The settings are comma-separated code lists matched exactly with no
                    // trimming, so a list such as "A1, B2" holds " B2" and does not match the code
                    // "B2".
                    if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(context.PermitCd) || ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(context.PermitCd))
                    {
                        // External users applying under a mobile crane or road building machine
                        // code cannot choose exceptional load; internal users and other codes get
                        // all three load options.
                        this.UCAxleDescriptionEdit.NormalLoad = true;
                        this.UCAxleDescriptionEdit.ReducedLoad = true;
                        this.UCAxleDescriptionEdit.ExceptionalLoad = false;
                    }
                    else
                    {
                        this.UCAxleDescriptionEdit.NormalLoad = true;
                        this.UCAxleDescriptionEdit.ReducedLoad = true;
                        this.UCAxleDescriptionEdit.ExceptionalLoad = true;
                    }
                }
                else
                {
                    this.UCAxleDescriptionEdit.NormalLoad = true;
                    this.UCAxleDescriptionEdit.ReducedLoad = true;
                    this.UCAxleDescriptionEdit.ExceptionalLoad = true;
                }
                // These codes also show two extra main rows, and only the mobile crane list shows
                // the crane information editor.
                if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(context.PermitCd) || ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(context.PermitCd))
                {
                    this.tr2Main.Visible = true;
                    this.tr3Main.Visible = true;

                    if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(context.PermitCd))
                        this.UCMobileCraneVCEInfoEdit.Visible = true;
                }
            }
            else
            {
                this.lblRightHdrMain.Text = PermitServiceUtil.getPageHeader(context.PermitCd.Trim(), context.PermitSeqNbr);
                pnlPermitDtlGroup.Visible = true;
                pnlLoadDtlGroup.Visible = true;
                // Non-VCE permits start with only the normal load option; the OPT-2 and OPT-3
                // branches below turn reduced load back on.
                this.UCAxleDescriptionEdit.NormalLoad = true;
                this.UCAxleDescriptionEdit.ReducedLoad = false;
                this.UCAxleDescriptionEdit.ExceptionalLoad = false;
            }

            // The yes/no radio buttons start disabled and are re-enabled only for OPT-2 with
            // permit code AN10, compared case-insensitively.
            this.rdoYes.Enabled = false;
            this.rdoNo.Enabled = false;
            // First chain sets the axle panels per panel type: OPT-2 shows both annual and single
            // axle panels, OPT-1 and OPT-3 only the single one.
            if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
            {
                pnlAnnualAxleDtl.Visible = true;
                pnlSingleAxleDtl.Visible = true;
                this.UCAxleDescriptionEdit.ReducedLoad = true;
                this.UCAxleDescriptionEdit2.ReducedLoad = true;
                this.rdoYes.Enabled = StringUtil.equalsIgnoreCase(context.PermitCd, "AN10");
                this.rdoNo.Enabled = StringUtil.equalsIgnoreCase(context.PermitCd, "AN10");
            }
            else if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-1"))
            {
                pnlSingleAxleDtl.Visible = true;

                // For OPT-1 the RGVW editor is shown only for codes outside the self-issuing
                // single trip list; OPT-2 below does the opposite.
                if (!StringUtil.equalsIgnoreCaseOr(context.PermitCd, ODOWConstants.SELF_ISSUING_SINGLE_TRIP_PERMITS))
                {
                    this.UCSingleRGVWEdit.Visible = true;
                }
            }
            else if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-3"))
            {
                pnlSingleAxleDtl.Visible = true;
                this.UCAxleDescriptionEdit.ReducedLoad = true;
                this.UCAxleDescriptionEdit2.ReducedLoad = true;
                // OPT-3 reuses the annual label with the project wording.
                lblStdAnnual.Text = Text.lblStdProject;
            }

            // Second chain sets the load panels: OPT-1 shows the single load and dimension groups,
            // OPT-2 the annual load row and OPT-3 both project rows, each binding the load grid
            // with null.
            if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-1"))
            {
                pnlSingleLoadDetails.Visible = true;
                pnlDimensionDtlGroup.Visible = true;
            }
            else if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
            {
                if (StringUtil.equalsIgnoreCaseOr(context.PermitCd, ODOWConstants.SELF_ISSUING_SINGLE_TRIP_PERMITS))
                {
                    this.UCSingleRGVWEdit.Visible = true;
                }

                BindLoadDetailsGridAll(null);
                pnlAnualLoadDetails.Visible = true;
                trAnLoad.Visible = true;

            }
            else if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-3"))
            {
                BindLoadDetailsGridAll(null);
                pnlAnualLoadDetails.Visible = true;
                trProjLoad.Visible = true;
                trProjLoad2.Visible = true;

            }
            // Binding last makes both axle editors render with the NormalLoad, ReducedLoad and
            // ExceptionalLoad values settled above.
            this.UCAxleDescriptionEdit.DataBind();
            this.UCAxleDescriptionEdit2.DataBind();
        }

        /// <summary>
        /// Rebuilds both weight type lists with the same items, clearing them first so repeated
        /// calls do not duplicate entries.
        /// </summary>
        private void FillRbtnListVceWeightType(string loadPanelType)
        {
            SessionContext context = UtilSettings.SessionContext;

            rbtnListVceWeightType.Items.Clear();
            rbtnListVceWeightType2.Items.Clear();

            // Normal ("N") is always first and preselected in each list.
            ListItem normalItem = new ListItem(Text.lblNormal, "N");
            normalItem.Selected = true;

            this.rbtnListVceWeightType.Items.Add(normalItem);
            // Each list gets its own ListItem instance, so their Selected states are independent.
            ListItem normalItem2 = new ListItem(Text.lblNormal, "N");
            normalItem2.Selected = true;
            this.rbtnListVceWeightType2.Items.Add(normalItem2);

            // Reduced ("R") is added only for OPT-1, so other panel types get just Normal and
            // Exceptional ("E").
            if (StringUtil.equalsIgnoreCase(loadPanelType, "OPT-1"))
            {
                this.rbtnListVceWeightType.Items.Add(new ListItem(Text.lblReduced, "R"));
                this.rbtnListVceWeightType2.Items.Add(new ListItem(Text.lblReduced, "R"));
            }

            this.rbtnListVceWeightType.Items.Add(new ListItem(Text.lblExceptional, "E"));
            this.rbtnListVceWeightType2.Items.Add(new ListItem(Text.lblExceptional, "E"));

            // For OPT-2 the lists hold N at index 0 and E at index 1, since R was not added, so
            // this disables the Exceptional choice.
            if (StringUtil.equalsIgnoreCase(loadPanelType, "OPT-2"))
            {
                this.rbtnListVceWeightType.Items[1].Enabled = false;
                this.rbtnListVceWeightType2.Items[1].Enabled = false;
            }

        }

        /// <summary>
        /// While you see clicking tab menu you can redirect appropriate tab page
        /// </summary>
        /// <param name="LinkButton"></param>
        /// <param name="CommandName"></param>
        private void TransactTabMenu_TabClick(object LinkButton, string CommandName)
        {
            // OdowTabAction.GotoMenu turns the command name into a URL; Response.Redirect then
            // ends the current response, so nothing after it runs.
            OdowTabAction tabAction = new OdowTabAction();
            string strURL = tabAction.GotoMenu(CommandName);
            Response.Redirect(strURL);
        }

        /// <summary>
        /// Copies account number, legal name, CVOR and NSC number from the client DTO into the
        /// read-only account fields.
        /// </summary>
        private void fillAccDetails(EntClientDto entClientDto)
        {
            SessionContext context = ODOWSettings.SessionContext;

            this.txtAccNo.Text = entClientDto.can.ToString();
            this.txtLegalName.Text = entClientDto.bussClient.BussName;
            // CVOR is shown only when RinCoveInd is "C", as ParentRin padded to nine digits, e.g.
            // 12345 becomes "000012345"; otherwise it is blank.
            this.txtCvor.Text = (entClientDto.RinCoveInd == "C" ? entClientDto.ParentRin.ToString("000000000") : "");
            this.txtNcsNo.Text = entClientDto.NscNo;
        }

        /// <summary>
        /// Fills permit identification fields; the supplement argument may be null, in which case
        /// the application number is left unchanged.
        /// </summary>
        private void fillPermitDetails(ODSupplementDto ODSupplementDto)
        {
            SessionContext sessionContext = ODOWSettings.SessionContext;
            if (ODSupplementDto != null)
            {
                this.txtApplicationNo.Text = ODSupplementDto.ApplicationNbr.ToString();
            }

            // The permit is looked up by the session's account, code, year, sequence and month;
            // when none is found the exemption code stays as it was.
            ODPermitDto odPermitDto = odowServiceLocator.getPermitService().getPermitDto(sessionContext.PermitAccountNo, sessionContext.getPermitCd(), sessionContext.getPermitCcYy(), sessionContext.PermitSupSeqNo, sessionContext.PermitMm);

            if (odPermitDto != null)
            {
                this.txtExcemptionCd.Text = odPermitDto.ExemptionCode;
            }

            // The supplement description must contain at least one '-'; the text between the first
            // and second hyphen, trimmed, becomes the transaction type.
            this.txtTransationType.Text = sessionContext.getSupplementDesc().Split(new Char[] { '-' })[1].Trim();

            if (sessionContext.PermitNo != string.Empty)
            {
                this.txtPermitNo.Text = sessionContext.PermitNo;
            }

            // For the RPT function the permit number shown comes from the previous supplement,
            // e.g. supplement 3 looks up supplement 2, overriding the session permit number set
            // just above.
            if (sessionContext.getIrpFunction().Equals("RPT"))
            {
                Int16 supNo = (Int16)(sessionContext.SupplementNbr - 1);
                ODSupplementDto odSupplementDto = (ODSupplementDto)odowServiceLocator.getODSupplementService().getSupplement(sessionContext.getCan(), sessionContext.PermitCd, sessionContext.PermitCcYy, sessionContext.PermitSupSeqNo, supNo, sessionContext.PermitMm);
                this.txtPermitNo.Text = odSupplementDto.PermitNbr;
            }

        }

        /// <summary>
        /// Loads saved load and dimension data into the controls chosen by loadPanelType. A null
        /// DTO means nothing was saved, so default axle rows are bound instead.
        /// </summary>
        private void FillLoadDetails(McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto, string loadPanelType)
        {
            SessionContext context = ODOWSettings.SessionContext;
            if (mcsPermitOdowLoadDimDto != null)
            {
                // Load chart values for this record's LoadChartUid are fetched once and used by
                // every branch below.
                List<PermitLoadChartValDtoVo> mcsPermitLoadChartValDtoVos = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, context.PermitCd, context.PermitSeqNbr, mcsPermitOdowLoadDimDto.LoadChartUid, context.UserLanguagePref);

                // OPT-2 and OPT-3 fill the grid and group identifiers and hand axle loading to
                // bindAnnProjAxleDtls.
                if (StringUtil.equalsIgnoreCaseOr(loadPanelType, "OPT-2", "OPT-3"))
                {
                    BindLoadDetailsGridAll(mcsPermitLoadChartValDtoVos);
                    this.txtUnitNbrGroup.Text = mcsPermitOdowLoadDimDto.UnitNbrGroup;
                    this.txtVinGroup.Text = mcsPermitOdowLoadDimDto.VinGroup;
                    this.txtPlateNbrGroup.Text = mcsPermitOdowLoadDimDto.PlateNbrGroup;
                    bindAnnProjAxleDtls(mcsPermitLoadChartValDtoVos);

                }
                else if (StringUtil.equalsIgnoreCase(loadPanelType, "OPT-1"))
                {
                    this.UCSingleLoadDetailsEdit.FillEdit(mcsPermitOdowLoadDimDto);
                    this.UCSingleDimensionDetailsEdit.FillEdit(mcsPermitOdowLoadDimDto);

                    // OPT-1 takes load type, item count and other category from the first chart
                    // row only, and only when at least one row exists.
                    if (mcsPermitLoadChartValDtoVos.Count > 0)
                    {
                        this.UCSingleLoadDetailsEdit.SLoadType = mcsPermitLoadChartValDtoVos[0].LoadType;
                        this.UCSingleLoadDetailsEdit.NoOfItems = mcsPermitLoadChartValDtoVos[0].LoadTypeQuantity.ToString();
                        this.UCSingleLoadDetailsEdit.SOther = mcsPermitLoadChartValDtoVos[0].OtherLdCat;
                    }
                }
                else if (StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.VCE))
                {
                    //credential info
                    this.txtCarrierIdentification.Text = mcsPermitOdowLoadDimDto.CarrriersIdentification;
                    // The VCE branch is reached only when loadPanelType is none of OPT-1, OPT-2 or
                    // OPT-3.
                    this.txtMakeVCE.Text = mcsPermitOdowLoadDimDto.Make;
                    this.txtModel.Text = mcsPermitOdowLoadDimDto.ModelNbr;
                    this.txtSerialNoVCE.Text = mcsPermitOdowLoadDimDto.SerialNo.ToString();
                    // Axle weight rows for the record's AxleUid; the editor is filled only when
                    // rows exist.
                    List<PermitAxleWgtDtoVo> mcsPermitAxleWgtDtoVos = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(mcsPermitOdowLoadDimDto.AxleUid);
                    int mcsPermitAxleWgtDtoVo = mcsPermitAxleWgtDtoVos.Count;

                    if (mcsPermitAxleWgtDtoVo > 0)
                    {
                        this.UCAxleDescriptionEdit.Data = mcsPermitAxleWgtDtoVos;
                        this.UCAxleDescriptionEdit.NoOfRows = mcsPermitAxleWgtDtoVo;
                        this.UCAxleDescriptionEdit.NoOfAxlesPowerUnit = mcsPermitOdowLoadDimDto.NbrOfAxlePwrUnit;
                        this.UCAxleDescriptionEdit.DataBind();
                    }
                    // A stored width exactly equal to the configured HTA width is shown as that
                    // setting's text with the box locked and HTA checked; any other width stays
                    // editable.
                    if (System.Convert.ToDouble(ODOWSettings.HTA_WIDTH) == mcsPermitOdowLoadDimDto.LoadWidth)
                    {
                        this.txtWidth.Text = ODOWSettings.HTA_WIDTH;
                        this.txtWidth.ReadOnly = true;
                        this.chkHTA.Checked = true;
                    }

                    else
                    {
                        this.txtWidth.Text = mcsPermitOdowLoadDimDto.LoadWidth.ToString();
                        this.txtWidth.ReadOnly = false;
                        this.chkHTA.Checked = false;
                    }

                    // Length follows the same rule against the single-operate HTA length.
                    if (System.Convert.ToDouble(ODOWSettings.HTA_LENGTH_SINGLE_OPERATE) == mcsPermitOdowLoadDimDto.LoadLength)
                    {
                        this.txtLength.Text = ODOWSettings.HTA_LENGTH_SINGLE_OPERATE;
                        this.txtLength.ReadOnly = true;
                        this.chkLengthHTA.Checked = true;
                    }

                    else
                    {
                        this.txtLength.Text = mcsPermitOdowLoadDimDto.LoadLength.ToString();
                        this.txtLength.ReadOnly = false;
                        this.chkLengthHTA.Checked = false;
                    }
                    //operational info
                    this.txtExstAPmtNo.Text = mcsPermitOdowLoadDimDto.VceAnPermitNbr;
                    if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(context.PermitCd))
                    {
                        this.UCMobileCraneVCEInfoEdit.FillEdit(mcsPermitOdowLoadDimDto);
                    }
                    // Codes outside both crane and road building machine lists take the power unit
                    // axle count from the load DTO.
                    if (!ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(context.PermitCd) && !ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(context.PermitCd))
                        this.UCAxleDescriptionEdit.NoOfAxlesPowerUnit = mcsPermitOdowLoadDimDto.NbrOfAxlePwrUnit;
                }

                // Every panel type other than OPT-2 and OPT-3, including the VCE branch above,
                // reloads the RGVW editor, VCE number, weight type and axle rows here.
                if (!StringUtil.equalsIgnoreCaseOr(loadPanelType, "OPT-2", "OPT-3"))
                {
                    this.UCSingleRGVWEdit.FillEdit(mcsPermitOdowLoadDimDto);

                    txtSVceNO.Text = mcsPermitOdowLoadDimDto.VceFileNbr;
                    // Selects the stored weight type among the N, R and E items built by
                    // FillRbtnListVceWeightType.
                    this.rbtnListVceWeightType.SelectedValue = mcsPermitOdowLoadDimDto.VceWeightType;

                    txtSVceNO.Text = mcsPermitOdowLoadDimDto.VceFileNbr;

                    List<PermitAxleWgtDtoVo> mcsPermitAxleWgtDtoVos = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(mcsPermitOdowLoadDimDto.AxleUid);
                    int mcsPermitAxleWgtDtoVo = mcsPermitAxleWgtDtoVos.Count;

                    // The axle editor, its power unit count and the axle panel are set only when
                    // the axle lookup returns rows.
                    if (mcsPermitAxleWgtDtoVo > 0)
                    {
                        // The hidden field keeps the loaded VCE number next to the text box.
                        this.hfSVceNo.Value = this.txtSVceNO.Text;

                        // A filled VCE number locks the axle editor; the clear button stays
                        // available only while the VCE number box is editable.
                        if (txtSVceNO.Text.isNotBlank())
                        {
                            this.UCAxleDescriptionEdit.setEnable = false;
                            if (txtSVceNO.ReadOnly)
                            {
                                this.UCAxleDescriptionEdit.setCleartBtn = false;
                            }
                            else
                            {
                                this.UCAxleDescriptionEdit.setCleartBtn = true;
                            }
                        }

                        this.UCAxleDescriptionEdit.NoOfRows = mcsPermitAxleWgtDtoVo;

                        // Power unit axle count comes from the first load chart row when there is
                        // one, otherwise the editor keeps its previous value.
                        if (mcsPermitLoadChartValDtoVos.Count > 0)
                            this.UCAxleDescriptionEdit.NoOfAxlesPowerUnit = mcsPermitLoadChartValDtoVos[0].NbrOfAxlePwrUnit;

                        this.UCAxleDescriptionEdit.Data = mcsPermitAxleWgtDtoVos;
                        this.UCAxleDescriptionEdit.DataBind();
                        this.pnlAxleDtlGroup.Enabled = true;
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(context.PermitCd, ODOWConstants.SELF_ISSUING_SINGLE_TRIP_PERMITS))
                {
                    this.UCSingleRGVWEdit.FillEdit(mcsPermitOdowLoadDimDto);
                }
            }
            else
            {
                bindAxleDefaultAxleDetails();
            }
        }

        /// <summary>
        /// Binds default axle rows in both axle editors, passing whether each axle panel is
        /// disabled along with LoadPanelType.
        /// </summary>
        public void bindAxleDefaultAxleDetails()
        {
            UCAxleDescriptionEdit.bindAxleDefaultAxleDetails(!pnlAxleDtlGroup.Enabled, LoadPanelType);
            UCAxleDescriptionEdit2.bindAxleDefaultAxleDetails(!pnlAxleDtlGroup2.Enabled, LoadPanelType);
        }

        /// <summary>
        /// Loads axle details for annual or project permits into up to two axle editors. Only chart
        /// rows with WeightSpcOnly "Y" count, and one axle list is fetched per distinct AxleUid in
        /// order of first appearance.
        /// </summary>
        private void bindAnnProjAxleDtls(List<PermitLoadChartValDtoVo> permitLoadChartValDtoVos)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            List<List<PermitAxleWgtDtoVo>> mcsPermitAxleWgtDtoVoList = new List<List<PermitAxleWgtDtoVo>>();

            permitLoadChartValDtoVos = permitLoadChartValDtoVos.Where(loadChartVal => loadChartVal.WeightSpcOnly == "Y").ToList();
            foreach (int axleUid in permitLoadChartValDtoVos.Select(loadChartVal => loadChartVal.AxleUid).Distinct().ToList())
            {
                List<PermitAxleWgtDtoVo> mcsPermitAxleWgtDtoVos = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(axleUid);
                mcsPermitAxleWgtDtoVoList.Add(mcsPermitAxleWgtDtoVos);
            }

            // Row i of the filtered list supplies the VCE number, weight type and power unit count
            // for editor i. With two rows sharing one AxleUid there is one axle list, and only the
            // first row's values are used for it.
            List<PermitLoadChartValDtoVo> lstFilteredVo = permitLoadChartValDtoVos.Where(loadChartVal => loadChartVal.WeightSpcOnly == "Y").ToList();
            string strSVceNo = lstFilteredVo.Count > 0 ? lstFilteredVo[0].VceFileNbr : "";
            // Second editor values are taken only when exactly two rows remain; with three rows
            // they are blank and its power unit count is 0.
            string strSVceNo2 = lstFilteredVo.Count == 2 ? lstFilteredVo[1].VceFileNbr : "";
            string strSVceType = lstFilteredVo.Count > 0 ? lstFilteredVo[0].VceWeightType : "";
            string strSVceType2 = lstFilteredVo.Count == 2 ? lstFilteredVo[1].VceWeightType : "";

            this.UCAxleDescriptionEdit.NoOfAxlesPowerUnit = lstFilteredVo.Count > 0 ? lstFilteredVo[0].NbrOfAxlePwrUnit : 0;
            this.UCAxleDescriptionEdit2.NoOfAxlesPowerUnit = lstFilteredVo.Count == 2 ? lstFilteredVo[1].NbrOfAxlePwrUnit : 0;

            // With one axle list the first editor is filled only if that list has rows; with zero
            // or more than two lists neither editor is filled.
            if (mcsPermitAxleWgtDtoVoList.Count == 1 && mcsPermitAxleWgtDtoVoList[0].Count > 0)
            {
                txtSVceNO.Text = strSVceNo;

                // A loaded VCE number locks the number box, weight type and find button unless the
                // permit category is SINGLE.
                if (txtSVceNO.Text.isNotBlank() && !sessionContext.PermitCategory.Equals(ODOWConstants.PermitCategory.SINGLE))
                {
                    txtSVceNO.ReadOnly = true;
                    rbtnListVceWeightType.Enabled = false;
                    btnFindVce.Enabled = false;
                }

                rbtnListVceWeightType.SelectedValue = strSVceType;
                hfSVceNo.Value = txtSVceNO.Text;

                if (txtSVceNO.Text.isNotBlank())
                {
                    this.UCAxleDescriptionEdit.setEnable = false;
                    if (txtSVceNO.ReadOnly)
                    {
                        this.UCAxleDescriptionEdit.setCleartBtn = false;
                    }
                }

                this.UCAxleDescriptionEdit.NoOfRows = mcsPermitAxleWgtDtoVoList[0].Count;
                this.UCAxleDescriptionEdit.Data = mcsPermitAxleWgtDtoVoList[0];
                this.UCAxleDescriptionEdit.DataBind();
                this.pnlAxleDtlGroup.Enabled = true;
            }
            else if (mcsPermitAxleWgtDtoVoList.Count == 2)
            {
                if (mcsPermitAxleWgtDtoVoList[0].Count > 0)
                {
                    txtSVceNO.Text = strSVceNo;
                    rbtnListVceWeightType.SelectedValue = strSVceType;
                    hfSVceNo.Value = txtSVceNO.Text;
                    txtSVceNO.ReadOnly = true;

                    // A blank VCE number enables that editor's axle panel for manual entry; a
                    // filled one disables the editor, the find button and the clear button.
                    if (txtSVceNO.Text.isNotBlank())
                    {
                        this.UCAxleDescriptionEdit.setEnable = false;
                        btnFindVce.Enabled = false;
                        this.UCAxleDescriptionEdit.setCleartBtn = false;
                    }
                    else
                    {
                        this.pnlAxleDtlGroup.Enabled = true;
                    }

                    this.UCAxleDescriptionEdit.NoOfRows = mcsPermitAxleWgtDtoVoList[0].Count;
                    this.UCAxleDescriptionEdit.Data = mcsPermitAxleWgtDtoVoList[0];
                    this.UCAxleDescriptionEdit.DataBind();
                }
                if (mcsPermitAxleWgtDtoVoList[1].Count > 0)
                {
                    txtSVceNO2.Text = strSVceNo2;
                    rbtnListVceWeightType2.SelectedValue = strSVceType2;
                    hfSVceNo2.Value = txtSVceNO2.Text;
                    txtSVceNO2.ReadOnly = true;

                    if (txtSVceNO2.Text.isNotBlank())
                    {
                        this.UCAxleDescriptionEdit2.setEnable = false;
                        btnFindVce2.Enabled = false;
                        this.UCAxleDescriptionEdit2.setCleartBtn = false;
                    }
                    else
                    {
                        this.pnlAxleDtlGroup2.Enabled = true;
                    }

                    this.UCAxleDescriptionEdit2.NoOfRows = mcsPermitAxleWgtDtoVoList[1].Count;
                    this.UCAxleDescriptionEdit2.Data = mcsPermitAxleWgtDtoVoList[1];
                    this.UCAxleDescriptionEdit2.DataBind();
                }
            }
        }


        /// <summary>
        /// Loads the three special field editors with the same permit key; each call differs only
        /// by that editor's ScreenId and UserControlId, and each editor is bound with its own list.
        /// </summary>
        private void FillSpecialFieldValues(int accountNo, string permitCd, Int16 permitYear, int seqNo, Int16 suppNo, Int16 permitMm)
        {
            PermitSpecialFieldValueService permitSpecialFieldValueService = odowServiceLocator.getPermitSpecialFieldValueService();

            List<McsPermitSpecialFieldValueDto> mcsPermitSpecialFieldValueDtoList1
                = permitSpecialFieldValueService.getPermitSpecialFieldValueList(accountNo, permitCd, permitYear, seqNo,
                suppNo, UCSpecialFieldViewEditAXLDET.ScreenId, UCSpecialFieldViewEditAXLDET.UserControlId, permitMm);
            UCSpecialFieldViewEditAXLDET.Data = mcsPermitSpecialFieldValueDtoList1;
            UCSpecialFieldViewEditAXLDET.DataBind();

            List<McsPermitSpecialFieldValueDto> mcsPermitSpecialFieldValueDtoList2
                = permitSpecialFieldValueService.getPermitSpecialFieldValueList(accountNo, permitCd, permitYear, seqNo,
                suppNo, UCSpecialFieldViewEditLDDET.ScreenId, UCSpecialFieldViewEditLDDET.UserControlId, permitMm);
            UCSpecialFieldViewEditLDDET.Data = mcsPermitSpecialFieldValueDtoList2;
            UCSpecialFieldViewEditLDDET.DataBind();

            List<McsPermitSpecialFieldValueDto> mcsPermitSpecialFieldValueDtoList3
                = permitSpecialFieldValueService.getPermitSpecialFieldValueList(accountNo, permitCd, permitYear, seqNo,
                suppNo, UCSpecialFieldViewEditDimDET.ScreenId, UCSpecialFieldViewEditDimDET.UserControlId, permitMm);
            UCSpecialFieldViewEditDimDET.Data = mcsPermitSpecialFieldValueDtoList3;
            UCSpecialFieldViewEditDimDET.DataBind();
        }

        /// <summary>
        /// Fetches comments of the CommentType set in InitFormControls; an empty result leaves the
        /// comment view unbound.
        /// </summary>
        private void FillCommentView(SessionContext context)
        {
            List<CommentDtoVO> commentDtoVOList = GenServiceFactory.getCommentService().getCommentVOList(context.PermitAccountNo, context.PermitCcYy, context.PermitSupSeqNo, context.getSupplementNbr(), context.PermitNo, context.PermitCd, this.CommentView1.CommentType, context.PermitMm);

            if (commentDtoVOList.Count > 0)
            {
                this.CommentView1.FillDataSource = commentDtoVOList;
                this.CommentView1.DataBind();
            }
        }

        /// <summary>
        /// Joins the values into the hidden field with a trailing ';' after each, e.g. ["A","B"]
        /// gives "A;B;"; null or empty input gives an empty value.
        /// </summary>
        private void FillSubCategory(List<string> subcategry)
        {
            StringBuilder strSubcategry = new StringBuilder();
            if (subcategry != null)
            {
                foreach (string item in subcategry)
                {
                    strSubcategry.Append(item + ";");
                }
            }
            this.hdfListofSubCategory.Value = strSubcategry.ToString();
        }
        /// <summary>
        /// Same ';' joining as FillSubCategory, for load types.
        /// </summary>
        private void FillLoadType(List<string> Loadtypes)
        {
            StringBuilder strLoadtypes = new StringBuilder();
            if (Loadtypes != null)
            {
                foreach (string item in Loadtypes)
                {
                    strLoadtypes.Append(item + ";");
                }
            }
            this.hdfListofLoadTypes.Value = strLoadtypes.ToString();
        }

        /// <summary>
        /// Same ';' joining as FillSubCategory, for equipment types.
        /// </summary>
        private void FillEquipmentType(List<string> EquipmentTypes)
        {
            StringBuilder strEquipmentTypes = new StringBuilder();
            if (EquipmentTypes != null)
            {
                foreach (string item in EquipmentTypes)
                {
                    strEquipmentTypes.Append(item + ";");
                }
            }
            this.hdfListOfEquipTypes.Value = strEquipmentTypes.ToString();
        }
        #endregion Private Methods

        protected void btnAddLoadDetails_Click(object sender, EventArgs e)
        {
            // The flag is set before validation and cleared only after a successful add, so it
            // stays true when validation fails.
            maintainLoaddetailsFlag = true;

            AppErrors appErrors = new AppErrors();
            AppErrors appWarning = new AppErrors();

            // The add and update handlers differ only in passing false here and to
            // fillLoadDetailsGrid, where update passes true.
            validateLoadDetails(appErrors, appWarning, false);

            // Only the errors decide validity; the warnings collection is filled by validation but
            // not passed on here.
            this.IsValid = this.SetValidateMessage(appErrors);

            if (this.IsValid)
            {
                // The grid is changed and the entry fields cleared only when no errors were
                // reported.
                fillLoadDetailsGrid(false);

                clearLoadDetails();

                maintainLoaddetailsFlag = false;
            }
        }

        protected void btnUpdateLoadDetails_Click(object sender, EventArgs e)
        {
            // Same sequence as the add handler, with true passed to validation and to the grid
            // update.
            maintainLoaddetailsFlag = true;

            AppErrors appErrors = new AppErrors();
            AppErrors appWarning = new AppErrors();

            validateLoadDetails(appErrors, appWarning, true);

            this.IsValid = this.SetValidateMessage(appErrors);

            if (this.IsValid)
            {
                fillLoadDetailsGrid(true);

                clearLoadDetails();

                maintainLoaddetailsFlag = false;
            }
        }
    }
}
