/*
 * Looks up an existing VCE number, checks it against the page's account, load panel type and
 * entered load category, and shows the VCE's axle weights in one of two axle grids.
 * btnFindVce_Click does this work, calling countPowerUnit for the power-unit count. It reports
 * problems through a shared AppErrors collection that SetValidateMessage evaluates several times,
 * and each evaluation gates the next step. btnUpdateAxle_Click reloads the first axle grid from
 * JSON held in the session's CurrentData2, then clears it. SuperLoadThreshHold builds dimension
 * and weight parameters and runs the "SINGLE TRIP SUPERLOAD" VceWeight rules against them.
 */
using GenServiceLayer.service;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using OdFeeDllProject;
using PermitServiceLayer.Service;
using PermitWebApp.Tiles.LoadUnLoad;
using PermitWebApp.UserControl;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using static PermitGenUtil.Util.SpecConditionConstants;
using static PermitGenUtil.Util.SpecConditionConstants.XmlValidation;

namespace PermitWebApp.LoadDimension
{
    public partial class LoadDimensionDetails : McsPage
    {
        /// <summary>
        /// Shared handler for both find buttons: the sender's ID picks the controls for the first
        /// or second VCE entry. Checks run in order, and each later stage runs only when
        /// SetValidateMessage accepts the errors gathered so far.
        /// </summary>
        protected void btnFindVce_Click(object sender, EventArgs e)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            HiddenField hfVAxleWgt = null;
            UCAxleDescription UCAxleDescriptionEdit = null;
            string svceno = string.Empty;
            string SpcWgtNbr = string.Empty;
            RadioButtonList rdblistVceWgtType = null;
            if (((Button)sender).ID == "btnFindVce")
            {
                UCAxleDescriptionEdit = this.UCAxleDescriptionEdit;
                svceno = txtSVceNO.Text.Trim();
                hfVAxleWgt = hfSVceNo;
                // SpcWgtNbr ties this entry to its row in the load details grid ("1" for the first
                // VCE, "2" for the second); it is used below to read the load category entered for
                // that row.
                SpcWgtNbr = "1";
                rdblistVceWgtType = rbtnListVceWeightType;
            }
            else if (((Button)sender).ID == "btnFindVce2")
            {
                UCAxleDescriptionEdit = this.UCAxleDescriptionEdit2;
                svceno = txtSVceNO2.Text.Trim();
                hfVAxleWgt = hfSVceNo2;
                SpcWgtNbr = "2";
                rdblistVceWgtType = rbtnListVceWeightType2;
            }

            AppErrors appErrors = new AppErrors();
            // Both input checks run before any lookup, so a blank VCE number and a missing weight
            // type are reported together.
            if (svceno == "")
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblVceNo.ToString()));
            }
            if (rdblistVceWgtType.SelectedValue == "" || rdblistVceWgtType.SelectedValue == null)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4097"));
            }

            // The supplement lookup and every check below run only if SetValidateMessage accepts
            // these two input checks.
            IsValid = SetValidateMessage(appErrors);
            if (IsValid)
            {
                // Description of the annual self-propelled vehicle load category; OPT-2 uses it to
                // exempt that category from the GEN4034 check.
                String UHMAL = GenServiceFactory.getCodeTableService().getCodeTableDescNew(CodeConstants.TableName.ALOADCAT, ODOWConstants.LoadCategoryCodes.ANNUAL_SELF_PROPELLED_VEHICLE);
                List<PermitAxleWgtDtoVo> permitAxleWgtDtoVos = null;
                // The VCE number is resolved to its supplement; a null result takes the final else
                // branch, which resets the grid and reports GEN4251.
                ODSupplementDto odSupplementDto = odowServiceLocator.getODSupplementService().getSupplementDtoByVCENbr(svceno);
                
                if (odSupplementDto != null)
                {
                    ODPermitDto permit = odowServiceLocator.getPermitService().getPermitDto(odSupplementDto.AccountNbr, odSupplementDto.PermitCode, (int)odSupplementDto.PermitYear, odSupplementDto.SupplimentSeqNbr, odSupplementDto.PermitMm);
                    // A permit whose EvaluationOnlyF is YES cannot supply axle weights; it is
                    // reported with GEN4170 and the grid is left unchanged.
                    if (!permit.EvaluationOnlyF.Equals(Constants.YES))
                    {
                        ODLoadDimensionService odLoadDimensionService = odowServiceLocator.getODLoadDimensionService();
                        McsPermitOdowLoadDimDto odLoadDimensionDto = odLoadDimensionService.fetchLoadDimensionRecord(odSupplementDto.LdUid);


                        // The VCE must belong to the account typed on the page. The comparison
                        // ignores case after trimming, so "00123 " matches an AccountNbr whose
                        // string form is "00123".
                        if (!StringUtil.equalsIgnoreCase(txtAccNo.Text.Trim(), odSupplementDto.AccountNbr.ToString()) && odSupplementDto != null)
                        {
                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4130", Resources.Text.lblVceNo.ToString(), txtAccNo.Text.Trim()));
                            // Resets the grid to five blank, editable rows with a clear button,
                            // and empties the hidden VCE field. permitAxleWgtDtoVos is still null
                            // at this point.
                            UCAxleDescriptionEdit.NoOfRows = 5;
                            UCAxleDescriptionEdit.Data = permitAxleWgtDtoVos;
                            UCAxleDescriptionEdit.setEnable = true;
                            UCAxleDescriptionEdit.setCleartBtn = true;
                            UCAxleDescriptionEdit.DataBind();
                            hfVAxleWgt.Value = "";
                        }
                        else
                        {
                            if (svceno != String.Empty)
                            {
                                // Takes the first load details row whose SpcWgtNbr matches this
                                // entry. When there is no such row, enteredLoadCategory stays
                                // empty and the OPT-2 and OPT-3 category checks are skipped.
                                PermitLoadChartValDtoVo permitLoadChartValDtoVo = GetRowsFromLoadDetailsGrid(false)
                                                                                .Where(a => a.SpcWgtNbr == SpcWgtNbr).ToList().FirstOrDefault();
                                String enteredLoadCategory = string.Empty;
                                if(permitLoadChartValDtoVo != null)
                                {
                                    enteredLoadCategory = permitLoadChartValDtoVo.LoadCategory;
                                }

                                // Descriptions of the mobile crane and road building machine
                                // categories; the checks below compare them with the entered
                                // category after trimming and upper-casing both.
                                string MCC = GenServiceFactory.getCodeTableService().getCodeTableDescNew(CodeConstants.TableName.ALOADCAT, ODOWConstants.LoadCategoryCodes.MOBILE_CRANES);
                                string RBMC = GenServiceFactory.getCodeTableService().getCodeTableDescNew(CodeConstants.TableName.ALOADCAT, ODOWConstants.LoadCategoryCodes.ROAD_BUILDING_MACHINES);
                                // OPT-2 works in both directions. A crane or road-building
                                // category needs a permit code from the matching comma-separated
                                // VCE application list (GEN4035). A permit code from either list
                                // needs one of those categories or the annual self-propelled one
                                // (GEN4034).
                                if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
                                {
                                    if (enteredLoadCategory != String.Empty)
                                    {
                                        if (enteredLoadCategory.Trim().ToUpper() == MCC.Trim().ToUpper() && !ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(odSupplementDto.PermitCode))
                                        {
                                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4035",
                                                                                                     enteredLoadCategory.ToString(),
                                                                                                     Resources.Text.lblLoadCategory,
                                                                                                     enteredLoadCategory,
                                                                                                     Resources.Text.lblVceNo
                                                                                                  ));
                                        }
                                        else if (enteredLoadCategory.Trim().ToUpper() == RBMC.Trim().ToUpper() && !ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(odSupplementDto.PermitCode))
                                        {
                                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4035",
                                                                                                     enteredLoadCategory.ToString(),
                                                                                                     Resources.Text.lblLoadCategory,
                                                                                                     enteredLoadCategory,
                                                                                                     Resources.Text.lblVceNo
                                                                                                  ));
                                        }
                                        // This check runs independently of the two above, so an
                                        // entry can add GEN4034 even when neither GEN4035 branch
                                        // applied.
                                        if (enteredLoadCategory.Trim().ToUpper() != MCC.Trim().ToUpper() &&
                                            enteredLoadCategory.Trim().ToUpper() != RBMC.Trim().ToUpper() &&
                                            enteredLoadCategory.Trim().ToUpper() != UHMAL.Trim().ToUpper() &&
                                            (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(odSupplementDto.PermitCode)
                                            || ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(odSupplementDto.PermitCode)))
                                        {
                                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4034", Resources.Text.lblVceNo, Resources.Text.lblLoadCategory));
                                        }
                                    }
                                }
                                else if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-3"))
                                {
                                    // OPT-3 compares against the LOADDESC description for code "O"
                                    // rather than the ALOADCAT categories.
                                    string OverDimensional = GenServiceFactory.getCodeTableService().getCodeTableDescNew(CodeConstants.TableName.LOADDESC, "O");
                                    if (enteredLoadCategory != String.Empty)
                                    {
                                        // An entry equal to the "O" description is rejected unless
                                        // the permit code is in one of the two VCE lists; the
                                        // message names the crane and road-building categories
                                        // joined with " or ".
                                        if (enteredLoadCategory.Trim().ToUpper() == OverDimensional.Trim().ToUpper()
                                            && !ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(odSupplementDto.PermitCode)
                                            && !ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(odSupplementDto.PermitCode)
                                           )
                                        {
                                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4035",
                                                                                                     enteredLoadCategory.ToString(),
                                                                                                     Resources.Text.lblLoadDescription,
                                                                                                     MCC + " or " + RBMC,
                                                                                                     Resources.Text.lblVceNo
                                                                                                  ));
                                        }
                                        // The converse case: a permit code from either VCE list
                                        // with any other description is reported with GEN4034.
                                        if (enteredLoadCategory.Trim().ToUpper() != OverDimensional.Trim().ToUpper()
                                         && (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(odSupplementDto.PermitCode)
                                         || ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(odSupplementDto.PermitCode)))
                                        {
                                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4034", Resources.Text.lblVceNo, Resources.Text.lblLoadDescription));
                                        }
                                    }

                                }
                                else if (StringUtil.equalsIgnoreCase(LoadPanelType, LoadPanels.OPT_1))
                                {
                                    // For OPT-1, the error collection is replaced by the one
                                    // validateVCENbr builds from the supplement.
                                    appErrors = validateVCENbr(odSupplementDto);
                                }
                                // When this VCE's permit is a mobile crane application with a
                                // non-blank BoomScoped value, the first grid row that has a
                                // VceFileNbr is looked up too. Its own load dimension must not
                                // also have BoomScoped set (GEN4163), and an unknown number gives
                                // GEN4251.
                                if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(odSupplementDto.PermitCode) &&
                                    odLoadDimensionDto.BoomScoped != null &&
                                    odLoadDimensionDto.BoomScoped.Trim() != string.Empty)
                                {
                                    List<PermitLoadChartValDtoVo> permitLoadChartValDtoVos = GetRowsFromLoadDetailsGrid(true);
                                    permitLoadChartValDtoVos = permitLoadChartValDtoVos.Where(a => a.VceFileNbr != string.Empty).ToList();
                                    if (permitLoadChartValDtoVos.Count > 0)
                                    {
                                        ODSupplementDto odSupplementDto1 = odowServiceLocator.getODSupplementService().getSupplementDtoByVCENbr(permitLoadChartValDtoVos[0].VceFileNbr);
                                        if (odSupplementDto1 == null)
                                        {
                                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4251", Resources.Text.lblVceNo.ToString()));
                                        }
                                        else
                                        {
                                        // Overwriting odLoadDimensionDto here does not affect the
                                        // power-unit count below. NbrOfAxlePwrUnit is only read
                                        // for permit codes outside both VCE lists, and this block
                                        // only runs for codes in the mobile crane list.
                                        odLoadDimensionDto = odLoadDimensionService.fetchLoadDimensionRecord(odSupplementDto1.LdUid);
                                        if (odLoadDimensionDto.BoomScoped != null &&
                                            odLoadDimensionDto.BoomScoped.Trim() != string.Empty)
                                        {
                                            appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4163", Resources.Text.lblVceNo));
                                        }
                                        }
                                    }
                                }

                            }
                            // Category and boom errors are evaluated before the weight details are
                            // fetched.
                            IsValid = SetValidateMessage(appErrors);
                            if (IsValid)
                            {
                                bool isGrossWeight = false;
                                // Gross weight mode applies only on OPT-1 with GrossWeightHtaF set
                                // to YES; the flag is passed through to the weight lookup.
                                if (StringUtil.equalsIgnoreCase (LoadPanelType, LoadPanels.OPT_1)
                                    && UCSingleDimensionDetailsEdit.GrossWeightHtaF.Value == Constants.YES)
                                {
                                    isGrossWeight = true;
                                }
                                // Fetches the VCE's axle rows for the selected weight type; a null
                                // result skips display and weight validation.
                                permitAxleWgtDtoVos = odowServiceLocator.getMcsPermitAxleWgtService().getExistingWeightDetails(svceno, rdblistVceWgtType.SelectedValue, odSupplementDto, isGrossWeight);
                               
                                if (permitAxleWgtDtoVos != null)
                                {
                                    IsValid = SetValidateMessage(appErrors);
                                    // On OPT-1 the grid's power-unit axle count comes from the
                                    // rule-driven countPowerUnit for crane and road-building
                                    // permits, and from the stored load dimension for other
                                    // permits.
                                    if (IsValid && StringUtil.equalsIgnoreCase(LoadPanelType, LoadPanels.OPT_1))
                                    {
                                        int powUnits = 0;
                                        if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(odSupplementDto.PermitCode)
                                            || ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(odSupplementDto.PermitCode))
                                        {
                                            powUnits = countPowerUnit(permitAxleWgtDtoVos);
                                        }
                                        else
                                        {
                                            powUnits = odLoadDimensionDto.NbrOfAxlePwrUnit;
                                        }
                                        UCAxleDescriptionEdit.NoOfAxlesPowerUnit = powUnits;
                                    }                                    
                                    // Sums the requested axle weights, with -1 counted as zero.
                                    // For example, 12000, -1 and 15000 give 27000, which
                                    // validateWeightVCE checks with the gross weight flag.
                                    Int32 totalWeightOfAxle = permitAxleWgtDtoVos.Select(a => (a.ReqWgtPerAxle.Equals(-1) ? 0 : a.ReqWgtPerAxle)).Sum();
                                    odowServiceLocator.getODLoadDimensionService().validateWeightVCE(totalWeightOfAxle,
                                                                                                   appErrors, string.Empty,
                                                                                                   UCSingleDimensionDetailsEdit.GrossWeightHtaF.Value);
                                    IsValid = SetValidateMessage(appErrors);

                                    if (IsValid)
                                    {
                                        // On success the hidden field keeps the accepted VCE
                                        // number, and the grid shows exactly the returned rows,
                                        // with editing turned off.
                                        hfVAxleWgt.Value = svceno;
                                        UCAxleDescriptionEdit.NoOfRows = permitAxleWgtDtoVos.Count;
                                        UCAxleDescriptionEdit.Data = permitAxleWgtDtoVos;
                                        UCAxleDescriptionEdit.setEnable = false;
                                        // The clear button is offered only while txtSVceNO is
                                        // editable.
                                        if (txtSVceNO.ReadOnly)
                                        {
                                            UCAxleDescriptionEdit.setCleartBtn = false;
                                        }
                                        else
                                        {
                                            UCAxleDescriptionEdit.setCleartBtn = true;
                                        }
                                        UCAxleDescriptionEdit.DataBind();
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4170"));
                    }
                }
                else
                {
                    // Unknown VCE number: the grid goes back to five blank, editable rows and the
                    // hidden VCE field is cleared before GEN4251 is reported.
                    UCAxleDescriptionEdit.NoOfRows = 5;
                    UCAxleDescriptionEdit.Data = permitAxleWgtDtoVos;
                    UCAxleDescriptionEdit.setEnable = true;
                    UCAxleDescriptionEdit.setCleartBtn = true;
                    UCAxleDescriptionEdit.DataBind();
                    hfVAxleWgt.Value = "";
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4251", Resources.Text.lblVceNo.ToString()));
                }
                // Evaluates whatever the chosen branch collected, including GEN4170 and GEN4251,
                // which no earlier check covers.
                IsValid = SetValidateMessage(appErrors);
            }
        }

        /// <summary>
        /// Counts leading axles whose EquipType is in the CodeList of the first "PWRUNT"
        /// VceWeightPowerUntit post-rule, stopping at the first axle not in it. For example, types
        /// A, A, B, A with A listed give 2.
        /// </summary>
        private int countPowerUnit(List<PermitAxleWgtDtoVo> permitAxleWgtDtoVos)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;

            int powerUnit = 0;
            List<XElement> xElements = new List<XElement>();

            SpecialConditionService specialConditionService = odowServiceLocator.GetSpecialConditionService();
            xElements.AddRange(specialConditionService.GetRulsetCollection(XmlCollectionElement.VceWeightPowerUntit, ExecutionType.POST_RULE,0, false));
            xElements = specialConditionService.GetRulsetCollectionByRefCode(xElements, "PWRUNT").ToList();
            // Only the first matching rule element is converted, so any further "PWRUNT" rules
            // have no effect on the count.
            XMLGenericBussinessRuleVO xMLGenericBussinessRuleVO = specialConditionService.XEelementToXMLGenericBussinessRuleVO(xElements.FirstOrDefault(), sessionContext);
            foreach (PermitAxleWgtDtoVo permitAxleWgtDtoVo in permitAxleWgtDtoVos)
            {
                if (!xMLGenericBussinessRuleVO.CodeList.Contains(permitAxleWgtDtoVo.EquipType))
                {
                    // Stopping here means only a contiguous run at the start of the list counts;
                    // listed types after a non-listed axle are ignored.
                    break;
                }
                powerUnit++;
            }
            return powerUnit;
        }

        /// <summary>
        /// Restores the first axle grid from JSON stored in CurrentData2, then clears that session
        /// slot so the same data is not applied twice.
        /// </summary>
        public void btnUpdateAxle_Click(object sender, System.EventArgs e)
        {
            SessionContext sessionContext = ODOWSettings.SessionContext;
            UCAxleDescriptionEdit.Data = SerializationUtil.JsonDeSerializeObject<List<PermitAxleWgtDtoVo>>(sessionContext.CurrentData2);
            UCAxleDescriptionEdit.DataBind();
            sessionContext.CurrentData2 = null;
        }

        /// <summary>
        /// Runs the superload threshold rules for the session's permit code against the current
        /// overall dimensions, load weight and total requested axle weight, and returns the
        /// collected errors.
        /// </summary>
        private AppErrors SuperLoadThreshHold()
        {
            SessionContext SessionCont_Renamed = UtilSettings.SessionContext;
            List<PermitRuleParamVo> ruleParamList = new List<PermitRuleParamVo>();
            AppErrors appErrors = new AppErrors();
            List<XElement> xElements = new List<XElement>();
            SpecialConditionService specialConditionService = odowServiceLocator.GetSpecialConditionService();
            ODSupplementDto perimit2Dto = odowServiceLocator.getODSupplementService().getSupplement(
                                                                     SessionCont_Renamed.Can,SessionCont_Renamed.PermitCd, SessionCont_Renamed.PermitCcYy,
                                                                     SessionCont_Renamed.PermitSupSeqNo, SessionCont_Renamed.SupplementNbr, SessionCont_Renamed.PermitMm);

            #region MCSD-12724
            // Parameter names and DECIMAL types must be as these rules expect, since
            // ValidateXMLEditBusinessRuleVO receives them only through ruleParamList.
            PermitRuleParamVo permitRuleParamHGTVo = new PermitRuleParamVo
            {
                ParamName = "OVER ALL HEIGHT",
                DataType = "DECIMAL",
                ParamValue = UCSingleDimensionDetailsEdit.OverAllHeight
            };

            PermitRuleParamVo permitRuleParamWidVo = new PermitRuleParamVo
            {
                ParamName = "OVERALL WIDTH",
                DataType = "DECIMAL",
                ParamValue = UCSingleDimensionDetailsEdit.OverAllWidth
            };

            PermitRuleParamVo permitRuleParamLenVo = new PermitRuleParamVo
            {
                ParamName = "OVERALL LENGTH",
                DataType = "DECIMAL",
                ParamValue = UCSingleDimensionDetailsEdit.OverAllLength
            };

            PermitRuleParamVo permitRuleParamLdWVo = new PermitRuleParamVo
            {
                ParamName = "LOAD WEIGHT",
                DataType = "DECIMAL",
                ParamValue = UCSingleDimensionDetailsEdit.LdWeigth
            };

            // Total requested weight is the sum over the first axle grid's confirmed rows, with -1
            // counted as zero, passed as a string.
            PermitRuleParamVo permitRuleParamTWReqVo = new PermitRuleParamVo
            {
                ParamName = "TOTAL WEIGHT REQUESTED",
                DataType = "DECIMAL",
                ParamValue = UCAxleDescriptionEdit.getPermitAxleWgtDtoVosConfirm().Select(a => ( a.ReqWgtPerAxle.Equals(-1) ? 0 : a.ReqWgtPerAxle)).Sum().ToString()
            };

            ruleParamList.Add(permitRuleParamHGTVo);
            ruleParamList.Add(permitRuleParamWidVo);
            ruleParamList.Add(permitRuleParamLenVo);
            ruleParamList.Add(permitRuleParamLdWVo);
            ruleParamList.Add(permitRuleParamTWReqVo);
            #endregion

            // Fetches VceWeight post-rule rulesets for the session permit code, then keeps only
            // those with the "SINGLE TRIP SUPERLOAD" reference code.
            xElements.AddRange(specialConditionService.GetRulsetCollectionByPermit(
                               XmlCollectionElement.VceWeight, ExecutionType.POST_RULE, SessionCont_Renamed.PermitCd, null, false)
                               );
            xElements = specialConditionService.GetRulsetCollectionByRefCode(xElements, "SINGLE TRIP SUPERLOAD").ToList();
            foreach (XElement xElement in xElements)
            {
                bool RuleActionStop = false;
                XMLEditBusinessRuleVO xMLEditBusinessRuleVO = specialConditionService.XEelementToXMLEditBusinessRuleVO(xElement, SessionCont_Renamed);
                // Each rule adds its own errors. RuleActionStop is passed by reference, so the
                // call can set it for the check below.
                appErrors.addAppErrors(specialConditionService.ValidateXMLEditBusinessRuleVO(xMLEditBusinessRuleVO, ruleParamList, ref RuleActionStop));
                // A rule that sets the stop flag and whose action list contains "HS" also adds its
                // English message and ends evaluation; later rules are not run.
                if (RuleActionStop && xMLEditBusinessRuleVO.XMLValCommonVOObj.ActionList.Contains("HS"))
                {
                    appErrors.addAppError(xMLEditBusinessRuleVO.XMLValCommonVOObj.EnMessage);
                    break;
                }

            }

            return appErrors;
        }
    }
}
