/*
 * Handles the confirm step of the load and dimension page. On proceed, it builds a load-dimension
 * DTO and a list of load chart rows from whichever input layout is active (single load, grid, or
 * VCE), then adds comments, axle weights and special field values. It saves everything in one
 * service call and only then redirects: to automated routing, to verification, or to permit
 * conditions. Both handlers work on the page's controls and on the shared session context. Going
 * back just swaps the panels and saves nothing.
 */
using GenServiceLayer.service;
using GenServiceLayer.Util;
using GenUtil.Components.OO;
using GenUtil.Controls;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.vo;
using GenServiceLayer.service.OO;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Dao.OO.Vo;
using PermitServiceLayer.Service;
using PermitServiceLayer.Service.DocumentType;
using PermitServiceLayer.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using WebApp.booking;
using WebApp.OverDimensionalSingleTrip.BLL.OO;
using WebApp.OverDimensionalSingleTrip.Logic.OO;
using WebApp.OverDimensionalVehicle.Logic.OO;

namespace PermitWebApp.LoadDimension
{
    public partial class LoadDimensionDetails : McsPage
    {
        /// <summary>
        /// Runs only when page validation passes; with invalid input nothing is saved and the user
        /// stays on the confirm panel.
        /// </summary>
        protected void btnConProceed_Click(object sender, System.EventArgs e)
        {
            if (Page.IsValid)
            {
                SessionContext sessionContext = ODOWSettings.SessionContext;
                McsPermitOdowLoadDimDto loadDimDto = new McsPermitOdowLoadDimDto();
                List<PermitLoadChartValDtoVo> permitLoadChartValDtoVos = new List<PermitLoadChartValDtoVo>();
                // Starts the DTO with empty strings and zeros, so any field the chosen branch
                // below does not set is sent with these values.
                loadDimDto.LoadCode = string.Empty;
                loadDimDto.LoadMfg = string.Empty;
                loadDimDto.SerialNo = string.Empty;
                loadDimDto.AxleSpacing = string.Empty;
                loadDimDto.AxleWeight = string.Empty;
                loadDimDto.Axles = (Int16)0;
                loadDimDto.TotalAxleSpacing = 0;
                loadDimDto.FNTDeckNotUsed = 0;
                loadDimDto.FNTDeckUsed = 0;
                loadDimDto.FNTOverhang = 0;
                loadDimDto.RARDeckNotUsed = 0;
                loadDimDto.RARDeckUsed = 0;
                loadDimDto.RAROverhang = 0;
                loadDimDto.NoOfTires = string.Empty;
                loadDimDto.TireRating = string.Empty;
                loadDimDto.TireWidth = string.Empty;
                // The special-weight flag comes from the hidden field for every layout, not only
                // for one branch.
                loadDimDto.SpecialWgtF = hdfSWgtRequsted.Value;
                // OPT-1 layout: the single-load user controls fill the DTO directly, and exactly
                // one load chart row is built from them.
                if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-1"))
                {
                    UCSingleLoadDetailsEdit.FillProceedConfirm(loadDimDto);
                    UCSingleDimensionDetailsEdit.FillProceedConfirm(loadDimDto);
                    PermitLoadChartValDtoVo loadTypes = new PermitLoadChartValDtoVo();
                    loadTypes.LoadType = UCSingleLoadDetailsEdit.SLoadType;
                    // A blank or whitespace-only item count becomes 0; otherwise the trimmed text
                    // is converted, so " 3 " gives 3.
                    loadTypes.LoadTypeQuantity = !(UCSingleLoadDetailsEdit.NoOfItems.Trim() == string.Empty) ? Convert.ToInt32(UCSingleLoadDetailsEdit.NoOfItems.Trim()) : 0;
                    loadTypes.LoadId = 132;
                    loadTypes.LoadChartUid = -1;
                    // The compare is case-insensitive through ToUpper, so "otr" also records the
                    // free-text other category.
                    if (loadTypes.LoadType.ToUpper() == "OTR")
                        loadTypes.OtherLdCat = UCSingleLoadDetailsEdit.SOther;
                    loadTypes.IsCommercialVehicle = rdoYes.Checked ? GenUtil.Util.Constants.YES : GenUtil.Util.Constants.NO;
                    permitLoadChartValDtoVos.Add(loadTypes);
                    // Marks the load as SUPER_LOAD when SuperLoadThreshHold returns at least one
                    // entry; otherwise the code type is cleared.
                    if (SuperLoadThreshHold().size() > 0)
                        loadDimDto.CodeType = ODOWConstants.CodeTypes.SUPER_LOAD;
                    else
                        loadDimDto.CodeType = string.Empty;
                    loadTypes.NbrOfAxlePwrUnit = UCAxleDescriptionEdit.NoOfAxlesPowerUnit;
                    UCSingleRGVWEdit.FillProceedConfirm(loadDimDto);
                    loadDimDto.VceFileNbr = txtSVceNO.Text.Trim();
                    // The VCE weight type is kept only when a VCE file number was entered; a blank
                    // number clears it.
                    if (txtSVceNO.Text.Trim() != "")
                        loadDimDto.VceWeightType = rbtnListVceWeightType.SelectedValue;
                    else
                        loadDimDto.VceWeightType = "";
                }
                else if (StringUtil.equalsIgnoreCaseOr(LoadPanelType, "OPT-2", "OPT-3"))
                {
                    // OPT-2/OPT-3 layout: chart rows come from the grid, and only rows whose
                    // WeightSpcOnly is exactly "Y" (case-sensitive) get axle and VCE details
                    // below.
                    permitLoadChartValDtoVos = GetRowsFromLoadDetailsGrid(false);
                    List<PermitLoadChartValDtoVo> list = permitLoadChartValDtoVos.Where(a => a.WeightSpcOnly == "Y").ToList();
                    // Group identifiers are copied only from editable text boxes; a read-only box
                    // leaves the DTO property unset.
                    if (!txtPlateNbrGroup.ReadOnly)
                        loadDimDto.PlateNbrGroup = txtPlateNbrGroup.Text.Trim();
                    if (!txtVinGroup.ReadOnly)
                        loadDimDto.VinGroup = txtVinGroup.Text.Trim();
                    if (!txtUnitNbrGroup.ReadOnly)
                        loadDimDto.UnitNbrGroup = txtUnitNbrGroup.Text.Trim();
                    // Maps weight-only rows to the two axle panels. One row with only the first
                    // panel enabled uses the first panel's inputs. One row with only the second
                    // panel enabled uses the second panel's inputs. Two rows take the first and
                    // second panel, in that order. Any other combination leaves the rows
                    // unchanged.
                    if(list.Count == 1 && pnlAxleDtlGroup.Enabled && !pnlAxleDtlGroup2.Enabled)
                    {
                        list.First().VceFileNbr = txtSVceNO.Text.Trim();
                        list.First().NbrOfAxlePwrUnit = UCAxleDescriptionEdit.NoOfAxlesPowerUnit;
                        if (txtSVceNO.Text.Trim() != "")
                            list.First().VceWeightType = rbtnListVceWeightType.SelectedValue;
                        else
                            list.First().VceWeightType = "";
                    } 
                    else if (list.Count == 1 && !pnlAxleDtlGroup.Enabled && pnlAxleDtlGroup2.Enabled)
                    {
                        list[0].VceFileNbr = txtSVceNO2.Text.Trim();
                        list[0].NbrOfAxlePwrUnit = UCAxleDescriptionEdit2.NoOfAxlesPowerUnit;
                        if (txtSVceNO2.Text.Trim() != "")
                            list[0].VceWeightType = rbtnListVceWeightType2.SelectedValue;
                        else
                            list[0].VceWeightType = "";
                    }
                    else if(list.Count == 2)
                    {
                        list[0].VceFileNbr = txtSVceNO.Text.Trim();
                        list[0].NbrOfAxlePwrUnit = UCAxleDescriptionEdit.NoOfAxlesPowerUnit;
                        if (txtSVceNO.Text.Trim() != "")
                            list[0].VceWeightType = rbtnListVceWeightType.SelectedValue;
                        else
                            list[0].VceWeightType = "";

                        list[1].VceFileNbr = txtSVceNO2.Text.Trim();
                        list[1].NbrOfAxlePwrUnit = UCAxleDescriptionEdit2.NoOfAxlesPowerUnit;
                        if (txtSVceNO2.Text.Trim() != "")
                            list[1].VceWeightType = rbtnListVceWeightType2.SelectedValue;
                        else
                            list[1].VceWeightType = "";
                    }
                    // Gross vehicle weight is read in this layout only for self-issuing
                    // single-trip permit codes.
                    if (StringUtil.equalsIgnoreCaseOr(sessionContext.PermitCd, ODOWConstants.SELF_ISSUING_SINGLE_TRIP_PERMITS))
                        UCSingleRGVWEdit.FillProceedConfirm(loadDimDto);
                }
                else if (StringUtil.equalsIgnoreCase(sessionContext.PermitCategory, ODOWConstants.PermitCategory.VCE))
                {
                    // VCE branch: reached only when the panel type is neither OPT-1 nor
                    // OPT-2/OPT-3 and the session category is VCE; a blank width or length becomes
                    // 0.
                    loadDimDto.CarrriersIdentification = txtCarrierIdentification.Text;
                    loadDimDto.Make = txtMakeVCE.Text.Trim();
                    loadDimDto.ModelNbr = txtModel.Text.Trim();
                    loadDimDto.SerialNo = txtSerialNoVCE.Text.Trim();
                    loadDimDto.LoadWidth = txtWidth.Text.Trim() == "" ? 0 : Convert.ToDouble(txtWidth.Text.Trim());
                    loadDimDto.LoadLength = txtLength.Text.Trim() == "" ? 0 : Convert.ToDouble(txtLength.Text.Trim());
                    loadDimDto.VceAnPermitNbr = txtExstAPmtNo.Text.Trim();
                    loadDimDto.NbrOfAxlePwrUnit = UCAxleDescriptionEdit.NoOfAxlesPowerUnit;

                    // The setting is split on commas without trimming, so "A, B" yields " B" and a
                    // permit code "B" would not match.
                    if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(sessionContext.PermitCd))
                    {
                        UCMobileCraneVCEInfoEdit.FillDtoFromUC(loadDimDto);
                    }
                }
                
                ODPermitDto odPermitDto = new ODPermitDto();
                List<CommentDtoVO> commentDtoVoList = CommentView1.getCommentList();
                // The second axle panel is read only for OPT-2/OPT-3; for other layouts its list
                // stays empty.
                List<PermitAxleWgtDtoVo> dtoVosConfirm = UCAxleDescriptionEdit.getPermitAxleWgtDtoVosConfirm(false);
                List<PermitAxleWgtDtoVo> permitAxleWgtDtoVoList = new List<PermitAxleWgtDtoVo>();
                if (StringUtil.equalsIgnoreCaseOr(LoadPanelType, "OPT-2", "OPT-3"))
                    permitAxleWgtDtoVoList = UCAxleDescriptionEdit2.getPermitAxleWgtDtoVosConfirm(false);
                double num1 = 0.0;
                double num2 = 0.0;
                // Group weight is the larger of the two panels' requested-weight sums, with -1
                // counted as 0. Example: first panel 5000, -1, 7000 gives 12000; second panel 9000
                // gives 9000; so 12000 is stored.
                if (dtoVosConfirm.Count > 0)
                    num1 = Convert.ToDouble(dtoVosConfirm.Sum(a => a.ReqWgtPerAxle.Equals(-1) ? 0 : a.ReqWgtPerAxle).ToString());
                if (permitAxleWgtDtoVoList.Count > 0)
                    num2 = Convert.ToDouble(permitAxleWgtDtoVoList.Sum(a => a.ReqWgtPerAxle.Equals(-1) ? 0 : a.ReqWgtPerAxle).ToString());
                loadDimDto.GroupWeight = num1 > num2 ? num1 : num2;

                ODLoadDimensionService loadDimensionService = odowServiceLocator.getODLoadDimensionService();

                PermitServiceLayer.Service.odowServiceLocator.getPermitSpecialFieldValueService();

                List<McsPermitSpecialFieldValueDto> specialFields = new List<McsPermitSpecialFieldValueDto>();
                // Special field values are concatenated in the order axle, load, dimension; the
                // later lists are appended to the list returned by the first control.
                specialFields = this.UCSpecialFieldViewEditAXLDET.GetMcsPermitSpecialFieldValueList();
                specialFields.AddRange(this.UCSpecialFieldViewEditLDDET.GetMcsPermitSpecialFieldValueList());
                specialFields.AddRange(this.UCSpecialFieldViewEditDimDET.GetMcsPermitSpecialFieldValueList());

                // Reduced and exceptional load flags are taken from the first axle panel only.
                bool hasReducedloads = dtoVosConfirm.Where(a => a.ReducedLoad > 0).Count() > 0;
                bool hasExceptionalLoads = dtoVosConfirm.Where(a => a.ExceptionalLoad > 0).Count() > 0;

                // The bridge formula is allowed only when the first panel has more than one axle
                // and at least one axle has a positive requested weight, tire width and tire
                // rating. The result is stored on the control and also passed to the save.
                UCAxleDescriptionEdit.AllowBridgeFormula = dtoVosConfirm.Count > 1 && dtoVosConfirm.Where(a => 
                a.ReqWgtPerAxle > 0 && a.TireWidth > 0 && a.TireRating >0).Count() > 0;

                // Only non-empty axle lists are added, so the collection holds zero, one or two
                // lists, with the first panel's list first.
                List<List<PermitAxleWgtDtoVo>> axleWgtDtoVolst = new List<List<PermitAxleWgtDtoVo>>();
                if (dtoVosConfirm.Count > 0)
                    axleWgtDtoVolst.Add(dtoVosConfirm);
                if (permitAxleWgtDtoVoList.Count > 0)
                    axleWgtDtoVolst.Add(permitAxleWgtDtoVoList);

                // Everything is persisted here, before any redirect, so each exit path below
                // follows a completed save.
                loadDimensionService.insertLoadDimensionNew(sessionContext, loadDimDto, odPermitDto, Request.UserHostAddress, commentDtoVoList, permitLoadChartValDtoVos, axleWgtDtoVolst, specialFields,UCAxleDescriptionEdit.AllowBridgeFormula, hasReducedloads, hasExceptionalLoads,false,TransLog.BLANK);

                // The linked conditions are fetched on every path but only decide the target in
                // the last branch.
                List<McsPermitCondLnkDefDto> condLnkDefDtoList = odowServiceLocator.GetSpecialConditionService().getMcsPermitCondLnkDefDto(sessionContext.getPermitCd().Trim(), sessionContext.PermitSeqNbr);
                CdPermitDefinitionDto permitDefinitionDto = PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, sessionContext.getPermitCd().Trim(), 118, sessionContext.PermitSeqNbr);
                // A null definition, or any value other than "Y", skips automated routing.
                if (permitDefinitionDto != null && permitDefinitionDto.getPropertyValue().Equals("Y"))
                {
                    // An active security token is stored for the current user and office before
                    // forwarding to automated routing.
                    var tokenId = GenServiceLayer.service.GenServiceFactory.getSecurityTokenService().generateToken();
                    string userId = sessionContext.getUserId().Trim();
                    string officeID = sessionContext.getOfficeId().Trim();

                    SecurityTokenDto securityTokenDto = new SecurityTokenDto();
                    securityTokenDto.setUserId(userId);
                    securityTokenDto.setTokenId(tokenId);
                    securityTokenDto.setStatusInd("A");
                    securityTokenDto.setLastUpdUserId(userId);
                    securityTokenDto.setLastUpdTs(System.DateTime.Now);
                    securityTokenDto.setOfficeId(officeID);

                    GenServiceLayer.service.GenServiceFactory.getSecurityTokenService().insertSecurityTokenDto(securityTokenDto);

                    // Each exit clears FromProgram and records the target program on the session
                    // context before redirecting.
                    Session["FromProgram"] = string.Empty;
                    sessionContext.setToProgram("LoadandDimension");
                    PageControllerForPermit.redirectToPage(
                        ServiceUtil.getWelvidexEncrypted("FORWARD_TO_ROUTING_AUTOMATED"), false, false, true);
                }
                else if (sender is Button && (sender as Button).ID == "btnQuitSave")
                {
                    // When the quit-save button triggers this handler, it goes straight to
                    // verification and skips the conditions page.
                    Session["FromProgram"] = string.Empty;
                    sessionContext.setToProgram("Verification");
                    Response.Redirect("~/Permit/Verification.aspx");
                }
                else
                {
                    // The permit conditions page is shown only when this permit has linked
                    // conditions; otherwise the flow goes to verification.
                    if (condLnkDefDtoList.Count > 0)
                    {
                        Session["FromProgram"] = string.Empty;
                        sessionContext.setToProgram("LoadandDimension");
                        Response.Redirect("~/Permit/PermitConditions.aspx");
                    }
                    else
                    {
                        Session["FromProgram"] = string.Empty;
                        sessionContext.setToProgram("Verification");
                        Response.Redirect("~/Permit/Verification.aspx");
                    }
                }
            }
        }

        /// <summary>
        /// Returns to the edit panel without saving; the values already entered remain in the
        /// controls.
        /// </summary>
        protected void btnConBack_Click(object sender, EventArgs e)
        {
            this.PnlMain.Visible = true;
            this.PnlConfirm.Visible = false;
        }
    }
}
