/*
 * Backs the Proceed, Refresh, Quit and Cancel actions of the load and dimension page. It also
 * builds the confirm view. btnProceed_Click validates in two passes. The first pass checks special
 * fields, axle sets, load details and VCE numbers into appErrors. Only if that passes does the
 * second run the service edits that add overridable and fatal errors. It then shows the confirm
 * panel, filled by FillConfirmPanel and DrawVehicle, or, when the view page is switched off, calls
 * btnConProceed_Click directly. The permit and supplement keys held in the session context select
 * every record read here.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenUtil.Dto;
using GenUtil.Dto.vo;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.DbUtil;
using GenUtil.Util.OO;
using GenUtil.Util.BSvc;
using GenServiceLayer.Service;
using GenUtil.Dto.specialFieldStruct;
using PermitServiceLayer.Service;
using System.Collections;
using GenUtil.Dto.Enterprise;
using GenServiceLayer.Util;
using System.Web.Services;
using WebApp.LoadDimension;
using GenUtil.Util.IntraSession;
using PermitUICOutbound.Service;
using System.Linq;
using PermitWebApp.UserControl;

namespace PermitWebApp.LoadDimension
{
    public partial class LoadDimensionDetails : McsPage
    {
        /// <summary>
        /// Runs the full validation chain and, on success, shows the confirm panel or skips it.
        /// Everything after the first check is skipped when appErrors blocks. When the sender is
        /// the button with ID btnQuitSave, validation and override handling still run but no panel
        /// is shown or forwarded to.
        /// </summary>
        protected void btnProceed_Click(object sender, EventArgs e)
        {
            // Three separate collections: appErrors alone decides the first pass, while
            // overridableErrors and fatalAppErrors are filled by the service validators and judged
            // together with appErrors after the second pass.
            AppErrors appErrors = new AppErrors();
            AppErrors overridableErrors = new AppErrors();
            AppErrors fatalAppErrors = new AppErrors();
            SessionContext sessionContext = UtilSettings.SessionContext;
            List<PermitSpecialFieldValueDtoVO> tempPermitSpecialFieldValueDtoVOList = new List<PermitSpecialFieldValueDtoVO>();
            // Values from the axle, load and dimension special-field controls are merged so one
            // service call validates all three sections into appErrors.
            tempPermitSpecialFieldValueDtoVOList.AddRange(UCSpecialFieldViewEditAXLDET.GetPermitSpecialFieldValueDtoVOList());
            tempPermitSpecialFieldValueDtoVOList.AddRange(UCSpecialFieldViewEditLDDET.GetPermitSpecialFieldValueDtoVOList());
            tempPermitSpecialFieldValueDtoVOList.AddRange(UCSpecialFieldViewEditDimDET.GetPermitSpecialFieldValueDtoVOList());
            odowServiceLocator.getPermitSpecialFieldValueService().ValidatePermitSpecialFieldValueDtoVO(tempPermitSpecialFieldValueDtoVOList, appErrors);
            // Single-load layout only: the VCE number is looked up, and validateVCENbr runs only
            // when a supplement with that number exists, so an unknown number adds no error here.
            if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-1"))
            {
                string strVCENo = txtSVceNO.Text.Trim();
                ODSupplementDto objODSupplementDto = odowServiceLocator.getODSupplementService().getSupplementDtoByVCENbr(strVCENo);
                if (objODSupplementDto != null)
                {
                    appErrors.addAppErrors(validateVCENbr(objODSupplementDto));
                }
            }
            // Grid rows are read once and reused by both axle-set validations and both page-edit
            // calls below.
            List<PermitLoadChartValDtoVo> listRowsFromLoadDetailsGrid = GetRowsFromLoadDetailsGrid(false);
            // The current supplement, keyed by the session's account, permit code, year, sequence,
            // supplement number and month, is loaded once and passed to every service validator.
            ODSupplementDto objODSupplement = odowServiceLocator.getODSupplementService().
                getSupplement(sessionContext.PermitAccountNo, sessionContext.PermitCd, sessionContext.PermitCcYy,
                              sessionContext.PermitSupSeqNo, sessionContext.SupplementNbr, sessionContext.PermitMm);
            // The first axle set is checked only while its panel is enabled. In the two-set
            // layouts (OPT-2, OPT-3) its messages get the first axle description label as a prefix
            // so they can be told apart from set 2; otherwise the prefix stays empty.
            if (pnlAxleDtlGroup.Enabled)
            {
                string axleSetPrefix = string.Empty;
                if (StringUtil.equalsIgnoreCaseOr(LoadPanelType, new string[] { "OPT-2", "OPT-3" }))
                {
                    axleSetPrefix = Resources.Text.lblAxleDescription1 + " : ";
                }
                int no2 = UCAxleDescriptionEdit.NoOfAxlesPowerUnit;
                int noOfRows = UCAxleDescriptionEdit.NoOfRows;
                int AxleSetNumber = 1;
                // Gross weight always comes from the single dimension control, for both axle sets.
                string ProposedGrossWgt = UCSingleDimensionDetailsEdit.GrossWeightHtaF.Value;
                string VCENo = txtSVceNO.Text.Trim();
                string SLoadType = UCSingleLoadDetailsEdit.SLoadType.Trim();
                List<PermitAxleWgtDtoVo> ListPermitAxleWgtDtoVos = UCAxleDescriptionEdit.getPermitAxleWgtDtoVosConfirm(false);
                List<PermitRuleParamVo> permitRuleParamVoList = new List<PermitRuleParamVo>();
                permitRuleParamVoList.AddRange(UCSpecialFieldViewEditAXLDET.GetPermitRuleParamVoList());
                permitRuleParamVoList.AddRange(UCSpecialFieldViewEditLDDET.GetPermitRuleParamVoList());
                permitRuleParamVoList.AddRange(UCSpecialFieldViewEditDimDET.GetPermitRuleParamVoList());

                // Errors are appended into all three collections; nothing is returned.
                odowServiceLocator.getODLoadDimensionService().ValidateAxleDetails(appErrors, overridableErrors, fatalAppErrors, true, axleSetPrefix, no2, AxleSetNumber, listRowsFromLoadDetailsGrid, ProposedGrossWgt, VCENo, SLoadType, permitRuleParamVoList, noOfRows, ListPermitAxleWgtDtoVos, objODSupplement);
            }
            // The second axle set exists only in the two-set layouts and is checked only while its
            // panel is enabled, using the set-2 axle control, txtSVceNO2 and set number 2.
            if (StringUtil.equalsIgnoreCaseOr(LoadPanelType, new string[] { "OPT-2", "OPT-3" })
                    && pnlAxleDtlGroup2.Enabled)
            {
                string axleSetPrefix = Resources.Text.lblAxleDescription2 + " : ";
                int no2 = UCAxleDescriptionEdit2.NoOfAxlesPowerUnit;
                int noOfRows = UCAxleDescriptionEdit2.NoOfRows;
                int AxleSetNumber = 2;
                string ProposedGrossWgt = UCSingleDimensionDetailsEdit.GrossWeightHtaF.Value;
                string VCENo = txtSVceNO2.Text.Trim();
                string SLoadType = UCSingleLoadDetailsEdit.SLoadType.Trim();
                List<PermitAxleWgtDtoVo> ListPermitAxleWgtDtoVos2 = UCAxleDescriptionEdit2.getPermitAxleWgtDtoVosConfirm(false);
                List<PermitRuleParamVo> permitRuleParamVoList = new List<PermitRuleParamVo>();
                permitRuleParamVoList.AddRange(UCSpecialFieldViewEditAXLDET.GetPermitRuleParamVoList());
                permitRuleParamVoList.AddRange(UCSpecialFieldViewEditLDDET.GetPermitRuleParamVoList());
                permitRuleParamVoList.AddRange(UCSpecialFieldViewEditDimDET.GetPermitRuleParamVoList());
                odowServiceLocator.getODLoadDimensionService().ValidateAxleDetails(appErrors, overridableErrors, fatalAppErrors, true, axleSetPrefix, no2, AxleSetNumber, listRowsFromLoadDetailsGrid, ProposedGrossWgt, VCENo, SLoadType, permitRuleParamVoList, noOfRows, ListPermitAxleWgtDtoVos2, objODSupplement);
            }
            // Load detail checks add to appErrors and fatalAppErrors after both axle sets.
            ValidateLoadDetails(appErrors, fatalAppErrors);

            // MobileCraneVCEApplication is a comma-separated list of permit codes. Split does not
            // trim, so entries must match exactly: "A,B" matches code "B", but "A, B" would not.
            if ((ODOWSettings.MobileCraneVCEApplication.Split(',')).Contains(sessionContext.PermitCd))
            {
                appErrors.addAppErrors(UCMobileCraneVCEInfoEdit.validateFields(appErrors));
            }

            // If the VCE number box no longer equals, ignoring case, the value kept in hfSVceNo,
            // GEN4121 is raised with the set-1 label and the Label31 caption, which blocks the
            // first pass.
            if (pnlAxleDtlGroup.Enabled)
            {
                if (!StringUtil.equalsIgnoreCase(txtSVceNO.Text, hfSVceNo.Value))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4121", new string[] { Resources.Text.lblAxleDescription1, Label31.Text }));
                }
            }
            // Same comparison for the second set against hfSVceNo2.
            if (pnlAxleDtlGroup2.Enabled)
            {
                if (!StringUtil.equalsIgnoreCase(txtSVceNO2.Text, hfSVceNo2.Value))
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4121", new string[] { Resources.Text.lblAxleDescription2, Label31.Text }));
                }
            }

            // SetValidateMessage decides whether the first pass succeeded; a failure stops here
            // with no DTO built and no service edits run.
            IsValid = SetValidateMessage(appErrors);
            if (IsValid)
            {
                // The DTO and the gross weight and item count are filled only for OPT-1. For the
                // other layouts the validator receives an empty DTO and empty strings.
                McsPermitOdowLoadDimDto objloaddimDto = new McsPermitOdowLoadDimDto();
                string grossWgt = string.Empty;
                string noOfItems = string.Empty;
                if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-1"))
                {
                    //single load and dimension page
                    UCSingleLoadDetailsEdit.FillProceedConfirm(objloaddimDto);
                    UCSingleDimensionDetailsEdit.FillProceedConfirm(objloaddimDto);
                    UCSingleRGVWEdit.FillProceedConfirm(objloaddimDto);
                    grossWgt = UCSingleDimensionDetailsEdit.GrossWeightHtaF.Value;
                    noOfItems = UCSingleLoadDetailsEdit.NoOfItems.Trim();
                }
                // Self-issuing single-trip permit codes also get the RGVW values copied into the
                // DTO.
                if (StringUtil.equalsIgnoreCaseOr(sessionContext.PermitCd, ODOWConstants.SELF_ISSUING_SINGLE_TRIP_PERMITS))
                {
                    UCSingleRGVWEdit.FillProceedConfirm(objloaddimDto);
                }

                List<PermitAxleWgtDtoVo> ListPermitAxleWgtDtoVos = UCAxleDescriptionEdit.getPermitAxleWgtDtoVosConfirm(false);
                int noOfAxlesPowerUnit = UCAxleDescriptionEdit.NoOfAxlesPowerUnit;
                int AxleSetNumber = 1;
                string VCENo = txtSVceNO.Text;
                List<PermitRuleParamVo> permitRuleParamVoList = new List<PermitRuleParamVo>();
                permitRuleParamVoList.AddRange(UCSpecialFieldViewEditAXLDET.GetPermitRuleParamVoList());
                permitRuleParamVoList.AddRange(UCSpecialFieldViewEditLDDET.GetPermitRuleParamVoList());
                permitRuleParamVoList.AddRange(UCSpecialFieldViewEditDimDET.GetPermitRuleParamVoList());

                // Page-level edits for set 1 run whenever the first pass succeeded, whatever the
                // state of pnlAxleDtlGroup. The two hidden weight flags are passed as they stand.
                odowServiceLocator.getODLoadDimensionService().validateEditsForLoadDimensionPage(appErrors, fatalAppErrors, ODOWSettings.SessionContext, AxleSetNumber, overridableErrors, VCENo, grossWgt, objloaddimDto, permitRuleParamVoList, ListPermitAxleWgtDtoVos, listRowsFromLoadDetailsGrid, noOfAxlesPowerUnit, noOfItems, hdfTotalReqWeight1.Value, hdfTotalReqWeight2.Value, objODSupplement);

                // Set 2 reruns the same edits with its own axle rows, power-unit axle count and
                // VCE number, but with the same DTO, gross weight and grid rows as set 1.
                if (StringUtil.equalsIgnoreCaseOr(LoadPanelType, new string[] { "OPT-2", "OPT-3" }) && pnlAxleDtlGroup2.Enabled)
                {
                    ListPermitAxleWgtDtoVos = UCAxleDescriptionEdit2.getPermitAxleWgtDtoVosConfirm(false);
                    noOfAxlesPowerUnit = UCAxleDescriptionEdit2.NoOfAxlesPowerUnit;
                    AxleSetNumber = 2;
                    VCENo = txtSVceNO2.Text;
                    permitRuleParamVoList = new List<PermitRuleParamVo>();
                    permitRuleParamVoList.AddRange(UCSpecialFieldViewEditAXLDET.GetPermitRuleParamVoList());
                    permitRuleParamVoList.AddRange(UCSpecialFieldViewEditLDDET.GetPermitRuleParamVoList());
                    permitRuleParamVoList.AddRange(UCSpecialFieldViewEditDimDET.GetPermitRuleParamVoList());
                    odowServiceLocator.getODLoadDimensionService().validateEditsForLoadDimensionPage(appErrors, fatalAppErrors, ODOWSettings.SessionContext, AxleSetNumber, overridableErrors, VCENo, grossWgt, objloaddimDto, permitRuleParamVoList, ListPermitAxleWgtDtoVos, listRowsFromLoadDetailsGrid, noOfAxlesPowerUnit, noOfItems, hdfTotalReqWeight1.Value, hdfTotalReqWeight2.Value, objODSupplement);
                }
                // Override  Action.
                IsValid = SetErrorAndOverrideMessage(overridableErrors, appErrors, fatalAppErrors);

                // Reached only when SetErrorAndOverrideMessage accepts the combined errors, for
                // example when the overridable ones have been authorised.
                if (IsValid)
                {
                    CustomValidator1.ErrorMessage = string.Empty;
                    CustomValidator1.IsValid = true;
                    // When overridable errors exist and the override is authenticated, both hidden
                    // flags become "Y". Hidden fields persist across postbacks, so every later
                    // Proceed passes "Y" into the page edits.
                    if (AppUtil.extractOverridableErrors(overridableErrors) != null && OverrideAuthenticator1.IsAuthenticated)
                    {
                        hdfTotalReqWeight1.Value = "Y";
                        hdfTotalReqWeight2.Value = "Y";
                    }

                    if ((sender as Button).ID != "btnQuitSave")
                    {
                        /// SHOW CONFIRM PANEL if the web service setting is no else bypass ... show is by default enabled
                        if (StringUtil.equalsIgnoreCase(ODOWSettings.IsDisplayViewPage, Constants.NO))
                        {
                            // Each fatal message gets the lblForLDScreen text appended in brackets
                            // before being stored in the session's errors. For example, a message
                            // "X" becomes "X (" + that label + ")", so it reads as coming from
                            // this screen when shown later.
                            if (fatalAppErrors != null && fatalAppErrors.IrpError != null)
                            {
                                foreach (AppError oAppError in fatalAppErrors.IrpError)
                                {
                                    oAppError.Message = oAppError.Message + " (" + Resources.Text.lblForLDScreen + ")";
                                }
                            }
                            sessionContext.AppErrors.addAppErrors(fatalAppErrors);
                            // The confirm handler is called directly with dummy arguments; the
                            // return prevents the confirm panel from also being filled and shown.
                            btnConProceed_Click(new object(), new EventArgs());
                            return;
                        }
                        // The confirm view is filled from the current control values. Each vehicle
                        // image is drawn or hidden on its own, and then the main panel is swapped
                        // for the confirm panel.
                        FillConfirmPanel();
                        DrawVehicle(UCAxleDescriptionEdit, VehicleImageUC1);
                        DrawVehicle(UCAxleDescriptionEdit2, VehicleImageUC2);
                        //Show Confirm Panel......
                        PnlMain.Visible = false;
                        PnlConfirm.Visible = true;
                        PnlConfirm.Focus();
                    }
                }
            }
        }      

        /// <summary>
        /// This will render the axle details.
        /// This method will draw the graphical View of the XML Axles saved for image capture.
        /// This method was introduced for the vehicle image in confirm panel.
        /// </summary>
        /// <param name="uCAxleDescriptionEdi">Axle description control whose axles are drawn.</param>
        /// <param name="vehicleImmage1">VehicleImage UC which hdf and literal to be updated.</param>
        public void DrawVehicle(UCAxleDescription uCAxleDescriptionEdi, VehicleImageUC vehicleImmage1)
        {
            // Direction 1 for the first axle control and 2 for any other; it is the last part of
            // the upload file name, so the two images get distinct names.
            int colDirection = 0;
            if (uCAxleDescriptionEdi == UCAxleDescriptionEdit)
            {
                colDirection = 1;
            }
            else
            {
                colDirection = 2;
            }
            SessionContext sessionContext = UtilSettings.SessionContext;
            // Permit and supplement are reloaded only for the requester and application numbers
            // used in the file name.
            ODPermitDto objODPermitDto = odowServiceLocator.getPermitService().getPermitDto(sessionContext.PermitAccountNo, sessionContext.getPermitCd(),
            sessionContext.getPermitCcYy(), sessionContext.PermitSupSeqNo, sessionContext.PermitMm);
            ODSupplementDto objODSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(sessionContext.PermitAccountNo, sessionContext.getPermitCd(),
            sessionContext.getPermitCcYy(), sessionContext.PermitSupSeqNo, sessionContext.SupplementNbr, sessionContext.PermitMm);
            // An image is built only when the grid has more than one axle row; with zero or one
            // row the image control is hidden.
            if (uCAxleDescriptionEdi.getPermitAxleWgtDtoVosConfirm(false).Count > 1)
            {
                // JavaScriptStringEncode escapes the axle description so quotes or line breaks in
                // it cannot end the single-quoted script literal it is placed in.
                string tempString = System.Web.HttpUtility.JavaScriptStringEncode(uCAxleDescriptionEdi.GetAxlesDescription());

                // Every script variable and function name is suffixed with the image control's ID
                // so two images on one page do not clash. The file name joins permit code,
                // account, year, requester number, application number and direction with
                // underscores. For example, code P, account 10, year 24, requester 3, application
                // 7 and direction 2 give "P_10_24_3_7_2". swfobject.embedSWF then places the SWF
                // into the element named "FC" plus the ID.
                initialize = "  \r\n" +
                                     "                                      var flashvars" + vehicleImmage1.ID + "  = {};\r\n" +
                                 "                                      var attributes" + vehicleImmage1.ID + " = {};\r\n" +
                                     "                                      var params" + vehicleImmage1.ID + " = {};\r\n" +
                                     "                                      function initialize" + vehicleImmage1.ID + " (flashvars,params,attributes) {\r\n" +
                                     "                                      flashvars.AxlesinGrid='" + tempString + "';\r\n" +
                                     "                                      flashvars.webserviceUrl='" + ODOWSettings.RoutingUrl + "';" + "flashvars.permitWebserviceUrl='" + ODOWSettings.PermitUrl + "';\r\n" +
                                     "                                      flashvars.UploadImage='true';\r\n" +
                                     "                                      flashvars.filename='" + sessionContext.getPermitCd().ToString() + "_" + sessionContext.getPermitAccountNo().ToString() + "_" + sessionContext.getPermitCcYy().ToString() + "_" + objODPermitDto.RequesterNbr.ToString() + "_" + objODSupplementDto.ApplicationNbr.ToString() + "_" + colDirection.ToString() + "';\r\n" +
                                     "                                     params.quality = 'high';\r\n" +
                                     "                                     params.bgcolor = '#ffffff';\r\n" +
                                     "                                     params.allowscriptaccess = 'sameDomain';\r\n" +
                                     "                                     params.allowfullscreen = 'true';\r\n" + "    \r\n" +
                                     "                                     attributes.id = '" + vehicleImmage1.ID + "';\r\n" +
                                     "                                     attributes.name = '" + vehicleImmage1.ID + "';\r\n" +
                                     "                                     attributes.align = 'middle';\r\n" +
                                     "\r\n" +
                                     "            } initialize" + vehicleImmage1.ID + " (flashvars" + vehicleImmage1.ID + ",params" + vehicleImmage1.ID + ",attributes" + vehicleImmage1.ID + ");\r\n" +
                                     "               \r\n" +
                                     "            \r\n" +
                                     "                     swfobject.embedSWF(\r\n" +
                                     "                '../Flex/VehicleConfirmImage.swf', 'FC" + vehicleImmage1.ID + "',\r\n" +
                                     "                '100%', '296',\r\n" +
                                     "                swfVersionStr, xiSwfUrlStr,\r\n" +
                                     "                 flashvars" + vehicleImmage1.ID + ", params" + vehicleImmage1.ID + ", attributes" + vehicleImmage1.ID + ");";

                vehicleImmage1.Visible = true;
                // flashvars is set to the control ID, matching the flashvars-plus-ID variable name
                // declared in the script.
                vehicleImmage1.initializeFlexFunction = initialize;
                vehicleImmage1.flashvars = vehicleImmage1.ID;
            }
            else
            {
                vehicleImmage1.Visible = false;
            }

        }

        /// <summary>
        /// Refresh the page til now if any entry is left then all user control will be returned to starting position
        /// Without any warning message. Use this option with care.
        /// </summary>
        /// <param name="sender">Object that has called the event</param>        
        /// <param name="e">Event arguments which is present due to button click</param>
        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            // Redirecting to the same raw URL issues a fresh GET, so every posted entry and
            // control state is discarded without a prompt.
            Response.Redirect(Request.RawUrl);
        }

        protected void btnQuit_Click(object sender, EventArgs e)
        {
            // CurrentAction is cleared before leaving so the main menu does not resume this
            // action.
            ODOWSettings.SessionContext.CurrentAction = "";
            PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted("MainMenu"), false, false, true);
        }

        /// <summary>
        /// Builds display-only DTOs from the page's own controls rather than from stored records
        /// and passes them to the confirm view control in one call.
        /// </summary>
        private void FillConfirmPanel()
        {
            SessionContext sessionContext = ODOWSettings.SessionContext;
            EntClientDto objEntClientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(sessionContext.getCan());
            ODPermitDto odPermitDto = new ODPermitDto();
            ODSupplementDto odSupplementDto = new ODSupplementDto();
            McsPermitOdowLoadDimDto loaddimdto = new McsPermitOdowLoadDimDto();
            // Convert.ToInt32 throws FormatException if the application number box is blank or not
            // numeric.
            odSupplementDto.ApplicationNbr = Convert.ToInt32(txtApplicationNo.Text.Trim());
            odPermitDto.ExemptionCode = txtExcemptionCd.Text;
            odPermitDto.PermitNbr = txtPermitNo.Text;
            List<CommentDtoVO> listComment = CommentView1.getCommentList();

            ///Fill VCE Vehicle Details
            if (pnlVehicleDetailsVCE.Visible)
            {
                // Carrier identification is copied whenever the VCE vehicle panel is visible.
                // Make, model, serial, size, existing permit number and power-unit axles are
                // copied only for mobile crane or road building machine codes.
                loaddimdto.CarrriersIdentification = txtCarrierIdentification.Text.Trim();
                if ((ODOWSettings.MobileCraneVCEApplication.Split(',')).Contains(sessionContext.PermitCd) ||
                    (ODOWSettings.RoadBuildingMachineVCEApplication.Split(',')).Contains(sessionContext.PermitCd)) //Road Building Machine
                {
                    loaddimdto.Make = txtMakeVCE.Text.Trim();
                    loaddimdto.ModelNbr = txtModel.Text.Trim();
                    loaddimdto.SerialNo = txtSerialNoVCE.Text.Trim();
                    loaddimdto.LoadWidth = txtWidth.Text.Trim() == "" ? 0 : Convert.ToDouble(txtWidth.Text.Trim());
                    loaddimdto.LoadLength = txtLength.Text.Trim() == "" ? 0 : Convert.ToDouble(txtLength.Text.Trim());
                    loaddimdto.VceAnPermitNbr = txtExstAPmtNo.Text.Trim();
                    loaddimdto.NbrOfAxlePwrUnit = UCAxleDescriptionEdit.NoOfAxlesPowerUnit;
                }
            }
            ///Fill Axle Details of First Grid
            List<PermitAxleWgtDtoVo> ListPermitAxleWgtDtoVos = UCAxleDescriptionEdit.getPermitAxleWgtDtoVosConfirm(true);
            int NoOfAxlesPowerUnit = Convert.ToInt32(UCAxleDescriptionEdit.NoOfAxlesPowerUnit);
            //Fill Axle Details of Second Grid if the VCE-Offcsize
            List<PermitAxleWgtDtoVo> ListPermitAxleWgtDtoVos2 = new List<PermitAxleWgtDtoVo>();
            // The mobile crane power-unit axle count stays 0 on every path through this method.
            int NoOfAxlesPwrUnitMobileCrane = 0;
            //Fill Special Field Lists
            List<McsPermitSpecialFieldValueDto> specialFieldValueDtoList = UCSpecialFieldViewEditLDDET.GetMcsPermitSpecialFieldValueList();
            List<McsPermitSpecialFieldValueDto> AxleSpecialFieldValueDtoList = UCSpecialFieldViewEditAXLDET.GetMcsPermitSpecialFieldValueList();
            List<McsPermitSpecialFieldValueDto> LoadDimSpecialFieldValueDtoList = UCSpecialFieldViewEditDimDET.GetMcsPermitSpecialFieldValueList();
            List<PermitLoadChartValDtoVo> voList = new List<PermitLoadChartValDtoVo>();
            // The branches are exclusive and tried in order. A VCE-category permit shown in the
            // OPT-1 layout therefore takes the VCE branch and gets no single load row.
            if (StringUtil.equalsIgnoreCaseOr(LoadPanelType, new string[] { "OPT-2", "OPT-3" }))
            {
                ListPermitAxleWgtDtoVos2 = UCAxleDescriptionEdit2.getPermitAxleWgtDtoVosConfirm(true);
                NoOfAxlesPowerUnit = UCAxleDescriptionEdit.NoOfAxlesPowerUnit;
                voList = GetRowsFromLoadDetailsGrid(false);
                /// Code to fill data regarding Vce Weight type, NoofPowerUnit in McsPermitOdowLoadDimDto
                loaddimdto.UnitNbrGroup = txtUnitNbrGroup.Text;
                loaddimdto.VinGroup = txtVinGroup.Text;
                loaddimdto.PlateNbrGroup = txtPlateNbrGroup.Text;
                // Only rows flagged WeightSpcOnly "Y" receive VCE data. The first gets set 1's
                // number, and the second gets set 2's only when exactly two such rows exist. A
                // weight type is read only when the matching number is not blank.
                List<PermitLoadChartValDtoVo> ListLoadOnly = voList.Where(a => a.WeightSpcOnly == "Y").ToList();
                if (ListLoadOnly.Count > 0)
                {
                    ListLoadOnly[0].VceFileNbr = txtSVceNO.Text;
                    if (!txtSVceNO.Text.Trim().Equals(string.Empty))
                    {
                        //Vce weight type instead of Axle DTO
                        ListLoadOnly[0].VceWeightType = rbtnListVceWeightType.SelectedItem.Text;
                    }
                }
                if (ListLoadOnly.Count == 2)
                {
                    ListLoadOnly[1].VceFileNbr = txtSVceNO2.Text;
                    if (!txtSVceNO2.Text.Trim().Equals(string.Empty))
                    {
                        ListLoadOnly[1].VceWeightType = rbtnListVceWeightType2.SelectedItem.Text;
                    }
                }
                if (StringUtil.equalsIgnoreCaseOr(sessionContext.PermitCd, ODOWConstants.SELF_ISSUING_SINGLE_TRIP_PERMITS))
                {
                    UCSingleRGVWEdit.FillProceedConfirm(loaddimdto);
                }
            }
            else if (sessionContext.PermitCategory == ODOWConstants.PermitCategory.VCE)
            {
                if ((ODOWSettings.MobileCraneVCEApplication.Split(',')).Contains(sessionContext.PermitCd))
                {
                    UCMobileCraneVCEInfoEdit.FillDtoFromUC(loaddimdto);
                }
            }
            else if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-1"))
            {
                UCSingleLoadDetailsEdit.FillProceedConfirm(loaddimdto);
                UCSingleDimensionDetailsEdit.FillProceedConfirm(loaddimdto);
                UCSingleDimensionDetailsEdit.FillProceedConfirm(loaddimdto);
                UCSingleRGVWEdit.FillProceedConfirm(loaddimdto);
                loaddimdto.VceFileNbr = txtSVceNO.Text;
                if (!txtSVceNO.Text.Trim().Equals(string.Empty))
                {
                    loaddimdto.VceWeightType = rbtnListVceWeightType.SelectedItem.Text;
                }
                PermitLoadChartValDtoVo loaddimvo = new PermitLoadChartValDtoVo();
                loaddimvo.LoadType = UCSingleLoadDetailsEdit.SLoadType;
                // A blank item count becomes 0; non-numeric text makes Convert.ToInt32 throw.
                loaddimvo.LoadTypeQuantity = UCSingleLoadDetailsEdit.NoOfItems.Trim() == string.Empty ? 0 : Convert.ToInt32(UCSingleLoadDetailsEdit.NoOfItems.Trim());
                loaddimvo.LoadId = 132;
                // The load row is built on the page only, with a load chart id of -1.
                loaddimvo.LoadChartUid = -1;
                // Only the "OTR" load type, compared case-insensitively through ToUpper, carries
                // the free-text other category.
                if (loaddimvo.LoadType.ToUpper() == "OTR")
                {
                    loaddimvo.OtherLdCat = UCSingleLoadDetailsEdit.SOther;
                }
                loaddimvo.NbrOfAxlePwrUnit = UCAxleDescriptionEdit.NoOfAxlesPowerUnit;
                voList.Add(loaddimvo);
            }
            //Assigning permit code
            odSupplementDto.PermitCode = sessionContext.PermitCd;
            odSupplementDto.PermitDefSeqNbr = sessionContext.PermitSeqNbr;
            UCLoadDimensionDetailsView1.FillConfirmPanel(objEntClientDto, odPermitDto, odSupplementDto, listComment, loaddimdto, ListPermitAxleWgtDtoVos, NoOfAxlesPowerUnit,
                ListPermitAxleWgtDtoVos2, NoOfAxlesPwrUnitMobileCrane, specialFieldValueDtoList, AxleSpecialFieldValueDtoList, LoadDimSpecialFieldValueDtoList, voList, null);
        }

        /// <summary>
        /// Cancel undoes the work logged for this supplement. The transaction id found from the
        /// supplement's session number is backed out, then the page either shows the back-out
        /// errors or returns to the main menu.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            AppErrors appError = new AppErrors();
            SessionContext sessionContext = ODOWSettings.SessionContext;
            PermitTransLogService objPermitTransLogService = odowServiceLocator.getTransLogService();
            Int32 permitAccountNo = sessionContext.getPermitAccountNo();
            Int16 permitCcYy = sessionContext.getPermitCcYy();
            Int16 permitMm = sessionContext.PermitMm;
            string permitCd = sessionContext.getPermitCd();
            Int32 permitSupSeqNo = sessionContext.getPermitSupSeqNo();
            Int16 supplementNbr = sessionContext.getSupplementNbr();
            long oldTransId = 0;
            var supDto = odowServiceLocator.getODSupplementService().getSupplement(permitAccountNo, permitCd, permitCcYy, permitSupSeqNo, supplementNbr, permitMm);
            // The transaction to back out is found through the session number stored on the
            // current supplement.
            oldTransId = objPermitTransLogService.getOldServiceTransId(supDto.getSessionNbr());

            // Convert.ToInt32 throws OverflowException if the transaction id is beyond the int
            // range.
            appError = objPermitTransLogService.backOutOdow(Convert.ToInt32(oldTransId), TransLog.BLANK, sessionContext, "", ODOWSettings.BaseJuris, (Hashtable)null);
            // On any back-out error the message is shown through the validator and the user stays
            // on the page.
            if (AppUtil.extractErrors(appError) != null)
            {
                CustomValidator1.ErrorMessage = AppUtil.extractString(appError);
                CustomValidator1.IsValid = false;
                return;
            }
            else
            {
                // Without errors, whatever text the back-out result holds is stored in the
                // session's message before redirecting.
                sessionContext.IrpMessage = AppUtil.extractString(appError);
                PageControllerForPermit.redirectToPage(ServiceUtil.getWelvidexEncrypted("MainMenu"), false, false, true);
            }
        }
    }
}
