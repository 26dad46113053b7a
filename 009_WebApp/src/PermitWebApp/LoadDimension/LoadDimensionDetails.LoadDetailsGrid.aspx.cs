/*
 * Maintains the page's load-details grid: it turns the form's current inputs into one load row,
 * adds it to the rows already in the grid, rebinds the grid and resets the controls that depend on
 * those rows. fillLoadDetailsGrid reads the existing rows, builds the new row with
 * GetUpdatedPermitLoadChartValDtoVo, and gives a special-weight row a slot number, "1" or "2".
 * Each slot has its own VCE text box, find button and axle-description control. It may then run
 * the find handler for that slot, and it ends with BindLoadDetailsGridAll. That method checks that
 * at most two rows ask for special weights, enables or blanks each slot's panel to match, and
 * binds the grid only when that check passes. Both methods share state through the page's
 * controls, hidden fields and LoadPanelType, so the hidden fields must hold the user's choices
 * before the row is built.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenUtil.Dto;
using GenUtil.Util;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util.OO;
using System.Linq;
using static GenServiceLayer.service.GenServiceFactory;
using PermitWebApp.UserControl;
using System.Net.Http;
using Newtonsoft.Json;

namespace PermitWebApp.LoadDimension
{
    public partial class LoadDimensionDetails : McsPage
    {
        private void fillLoadDetailsGrid(bool skipSelected)
        {
            // Collects the VCE number check errors; SetValidateMessage later turns them into
            // IsValid.
            AppErrors permitValidationAppErrors = new AppErrors();
            // When skipSelected is true, the selected grid row is left out, so on an edit the
            // rebuilt row replaces it instead of sitting beside it.
            List<PermitLoadChartValDtoVo> mcsPermitLoadChartDtoVosGridRows = GetRowsFromLoadDetailsGrid(skipSelected);

            // Only the first special-weight row's slot number is read here; BindLoadDetailsGridAll
            // later rejects more than two such rows.
            int spccount = mcsPermitLoadChartDtoVosGridRows.Where(a => a.WeightSpcOnly == "Y").Count();
            string spcWgtNbr = string.Empty;
            if (spccount > 0)
            {
                spcWgtNbr = mcsPermitLoadChartDtoVosGridRows.Where(a => a.WeightSpcOnly == "Y").ToList().FirstOrDefault().SpcWgtNbr;
            }
            PermitLoadChartValDtoVo mcsPermitLoadChartDtoVo = GetUpdatedPermitLoadChartValDtoVo();
            PermitLoadChartValDtoVo SelectedLoadDetailsGridRow = GetselectedFromLoadDetailsGrid();
            // Slot assignment: if no special row exists yet, or the existing one uses slot 2, the
            // new row takes slot 1; if the existing one uses slot 1, it takes slot 2. Example: one
            // row in slot "1" plus a new special row gives "2".
            if (mcsPermitLoadChartDtoVo.WeightSpcOnly.Equals("Y"))
            {
                if (spcWgtNbr.Equals(string.Empty) || spcWgtNbr.Equals("2"))
                {
                    // When adding, the new row always starts in slot 1 here. When editing, a
                    // selected row with no slot also gets "1", and otherwise it keeps the selected
                    // row's slot so its axle details stay attached.
                    if (!skipSelected)
                    {
                        mcsPermitLoadChartDtoVo.SpcWgtNbr = "1";
                    }
                    else if (skipSelected && SelectedLoadDetailsGridRow.SpcWgtNbr == string.Empty)
                    {
                        mcsPermitLoadChartDtoVo.SpcWgtNbr = "1";
                    }
                    else
                    {
                        mcsPermitLoadChartDtoVo.SpcWgtNbr = SelectedLoadDetailsGridRow.SpcWgtNbr;
                    }
                }
                else if (spcWgtNbr.Equals("1"))
                {
                    mcsPermitLoadChartDtoVo.SpcWgtNbr = "2";
                }
            }
            // The new or edited row is appended last, so the list passed on to binding holds all
            // rows in display order followed by this one.
            mcsPermitLoadChartDtoVosGridRows.Add(mcsPermitLoadChartDtoVo);
            // Placeholder sender; it is replaced by the find button of the row's slot before
            // btnFindVce_Click is called.
            object findButton = new object();

            // A VCE lookup runs only when a VCE number was typed and special weights are checked,
            // and only after validateVCeNbr reports no errors.
            if (StringUtil.isNotBlank(txtVCENoAn.Text) && chkSpecialWts.Checked)
            {
                validateVCeNbr(permitValidationAppErrors, txtVCENoAn.Text);
                IsValid = SetValidateMessage(permitValidationAppErrors);
                if (IsValid)
                {
                    if (!skipSelected)
                    {
                        if (mcsPermitLoadChartDtoVo.SpcWgtNbr == "1")
                        {
                            // The annual VCE number is copied into slot 1's box and locked, so the
                            // lookup uses the same number the row stores.
                            txtSVceNO.Text = txtVCENoAn.Text;
                            txtSVceNO.ReadOnly = true;
                            findButton = btnFindVce;
                        }
                        else if (mcsPermitLoadChartDtoVo.SpcWgtNbr == "2")
                        {
                            txtSVceNO2.Text = txtVCENoAn.Text;
                            txtSVceNO2.ReadOnly = true;
                            findButton = btnFindVce2;
                        }
                        btnFindVce_Click(findButton, new EventArgs());
                    }
                    else if (StringUtil.isNotBlank(SelectedLoadDetailsGridRow.VceFileNbr) && txtVCENoAn.Text.Trim() != string.Empty)
                    {


                        // On edit, the slot box is unlocked for a moment before its text is set
                        // and then locked again.
                        if (mcsPermitLoadChartDtoVo.SpcWgtNbr == "1")
                        {
                            txtSVceNO.ReadOnly = false;
                            txtSVceNO.Text = txtVCENoAn.Text;
                            txtSVceNO.ReadOnly = true;
                            findButton = btnFindVce;
                        }
                        else if (mcsPermitLoadChartDtoVo.SpcWgtNbr == "2")
                        {
                            txtSVceNO2.ReadOnly = false;
                            txtSVceNO2.Text = txtVCENoAn.Text;
                            txtSVceNO2.ReadOnly = true;
                            findButton = btnFindVce2;
                        }


                        btnFindVce_Click(findButton, new EventArgs());
                    }

                    else if (StringUtil.isBlank(SelectedLoadDetailsGridRow.VceFileNbr) && txtVCENoAn.Text.Trim() != "")
                    {


                        // Same handling as the branch above, for an edited row that had no VCE
                        // number before but has one now.
                        if (mcsPermitLoadChartDtoVo.SpcWgtNbr == "1")
                        {
                            txtSVceNO.ReadOnly = false;
                            txtSVceNO.Text = txtVCENoAn.Text;
                            txtSVceNO.ReadOnly = true;
                            findButton = btnFindVce;
                        }
                        else if (mcsPermitLoadChartDtoVo.SpcWgtNbr == "2")
                        {
                            txtSVceNO2.ReadOnly = false;
                            txtSVceNO2.Text = txtVCENoAn.Text;
                            txtSVceNO2.ReadOnly = true;
                            findButton = btnFindVce2;
                        }
                        btnFindVce_Click(findButton, new EventArgs());
                    }

                }
            }
            else if (StringUtil.isNotBlank(SelectedLoadDetailsGridRow.VceFileNbr) && txtVCENoAn.Text.Trim() == string.Empty)
            {
                // Null is bound as the axle data, with five rows and the clear button shown, so
                // the user can enter axles by hand.
                List<PermitAxleWgtDtoVo> vceWgtDtoVos = null;
                if (mcsPermitLoadChartDtoVo.SpcWgtNbr == "1")
                {
                    txtSVceNO.ReadOnly = false;
                    txtSVceNO.Text = "";
                    UCAxleDescriptionEdit_ClearbtnClicked(new object(), new EventArgs());
                    UCAxleDescriptionEdit.NoOfRows = 5;
                    UCAxleDescriptionEdit.setEnable = true;
                    UCAxleDescriptionEdit.setCleartBtn = true;
                    UCAxleDescriptionEdit.Data = vceWgtDtoVos;
                    UCAxleDescriptionEdit.DataBind();
                    // The axle panel stays editable only while special weights are still checked.
                    if (chkSpecialWts.Checked)
                    {
                        pnlAxleDtlGroup.Enabled = true;
                    }
                    else
                    {
                        pnlAxleDtlGroup.Enabled = false;
                    }
                }
                else if (mcsPermitLoadChartDtoVo.SpcWgtNbr == "2")
                {
                    // Unlike slot 1, slot 2 copies the VCE field, which is blank in this branch,
                    // and stays read-only.
                    txtSVceNO2.Text = txtVCENoAn.Text;
                    txtSVceNO2.ReadOnly = true;
                    UCAxleDescriptionEdit2_ClearbtnClicked(new object(), new EventArgs());
                    UCAxleDescriptionEdit2.NoOfRows = 5;
                    UCAxleDescriptionEdit2.setEnable = true;
                    UCAxleDescriptionEdit2.setCleartBtn = true;
                    UCAxleDescriptionEdit2.Data = vceWgtDtoVos;
                    UCAxleDescriptionEdit2.DataBind();
                    if (chkSpecialWts.Checked)
                    {
                        pnlAxleDtlGroup2.Enabled = true;
                    }
                    else
                    {
                        pnlAxleDtlGroup2.Enabled = false;
                    }
                }
            }

            // With no VCE number there is nothing to look up, so both slot boxes are locked and
            // both weight-type lists are disabled, whichever branch ran above.
            if (txtVCENoAn.Text.Trim() == string.Empty)
            {
                txtSVceNO.ReadOnly = true;
                txtSVceNO2.ReadOnly = true;
                rbtnListVceWeightType.Enabled = false;
                rbtnListVceWeightType2.Enabled = false;

            }
            // substitudeLoadDetails runs on the full list before binding, so the grid shows its
            // result.
            substitudeLoadDetails(mcsPermitLoadChartDtoVosGridRows);
            BindLoadDetailsGridAll(mcsPermitLoadChartDtoVosGridRows);
            // Clears the grid selection so the next save is treated as an add unless a row is
            // selected again.
            gvLoadDetails.SelectedIndex = -1;
        }

        /// <summary>
        /// Builds a PermitLoadChartValDtoVo from the form alone; it does not read the grid.
        /// Category, subcategory, load type and equipment type come from hidden fields holding
        /// display text in the user's language, not codes.
        /// </summary>
        private PermitLoadChartValDtoVo GetUpdatedPermitLoadChartValDtoVo()
        {
            //User Inputs
            string loadCategory = hdfLoadCategoryVal.Value;
            string subCategory = hdfSubCategoryVal.Value;
            string loadType = hdfLoadTypeVal.Value;
            string equipmentType = hdfEquipTypeVal.Value;
            PermitLoadChartValDtoVo mcsPermitLoadChartDtoVo = new PermitLoadChartValDtoVo();
            SessionContext applicationDto = UtilSettings.SessionContext;
            string mobilecrane = string.Empty;
            UCAxleDescription uCAxleDescription = new UCAxleDescription();
            // For the "OPT-2" panel, a load category matching the mobile-cranes description
            // (compared trimmed and uppercased) flags both axle controls as mobile crane. Nothing
            // here resets the flag to "N"; BindLoadDetailsGridAll does that.
            if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
            {
                mobilecrane = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("ALOADCAT", ODOWConstants.LoadCategoryCodes.MOBILE_CRANES);
                if (loadCategory.Trim().ToUpper() == mobilecrane.Trim().ToUpper())
                {
                    UCAxleDescriptionEdit.IsMobileCrane = "Y";
                    UCAxleDescriptionEdit2.IsMobileCrane = "Y";
                }

            }
            CodeTableDto eqpType = null;
            // The "other" equipment type is looked up in a different code table for each panel
            // type. Its English or French text, chosen by the user's language, is then compared
            // with the chosen equipment type.
            if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
            {
                eqpType = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDesc("OEQUPTYP", ODOWConstants.EquipmentTypeCodes.OTHER);
            }
            else
            {
                eqpType = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDesc("PLOADETP", ODOWConstants.EquipmentTypeCodes.OTHER);

            }
            string eqTypeCode = "";
            if (ODOWSettings.SessionContext.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
            {
                eqTypeCode = eqpType.TableE;
            }
            else
            {
                eqTypeCode = eqpType.TableF;
            }
            // Only when "other" equipment is chosen is the free-text type copied to VehicleType
            // and to the hidden field, taken from the text box that belongs to the panel type.
            if (equipmentType == eqTypeCode)
            {
                if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))//ODOW
                {
                    hdfOtherEquipmentTypeTextVal.Value = txtOtherEquipmentType.Text;
                    mcsPermitLoadChartDtoVo.VehicleType = txtOtherEquipmentType.Text;
                }
                else
                {
                    hdfOtherEquipmentTypeTextVal.Value = txtOtherEquipmentTypePr.Text;
                    mcsPermitLoadChartDtoVo.VehicleType = txtOtherEquipmentTypePr.Text;
                }

            }

            mcsPermitLoadChartDtoVo.LoadCategory = loadCategory;
            mcsPermitLoadChartDtoVo.LoadSubCategory = subCategory;
            mcsPermitLoadChartDtoVo.AuthorizingLoadDescE = hfAuthMvtOfE.Value.Trim();
            mcsPermitLoadChartDtoVo.AuthorizingLoadDescF = hfAuthMvtOfF.Value.Trim();
            if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
            {
                // For "OPT-2", load type and subcategory text are matched against the English or
                // French column of their code tables, ignoring case. FirstOrDefault leaves null
                // when nothing matches.
                var codeTass = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADTYP");
                CodeTableDto codeTableDto = null;
                if (GenUtil.Util.OO.ODOWSettings.SessionContext.UserLanguagePref == GenUtil.Util.Constants.LanguagePreferences.ENGLISH)
                {
                    codeTableDto = codeTass.Where(a => StringUtil.equalsIgnoreCase(a.TableE, hdfLoadTypeVal.Value.Trim())).FirstOrDefault();
                }
                else
                {
                    codeTableDto = codeTass.Where(a => StringUtil.equalsIgnoreCase(a.TableF, hdfLoadTypeVal.Value.Trim())).FirstOrDefault();
                }


                var codeT = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADSCT");
                CodeTableDto code = null;
                if (GenUtil.Util.OO.ODOWSettings.SessionContext.UserLanguagePref == GenUtil.Util.Constants.LanguagePreferences.ENGLISH)
                {
                    code = codeT.Where(a => StringUtil.equalsIgnoreCase(a.TableE, hdfSubCategoryVal.Value.Trim())).FirstOrDefault();
                }
                else
                {
                    code = codeT.Where(a => StringUtil.equalsIgnoreCase(a.TableF, hdfSubCategoryVal.Value.Trim())).FirstOrDefault();
                }
                // If the subcategory text matches no code, neither ALoadType nor OtherLdCat is set
                // on this path. The free-text "other" category is kept only when the subcategory
                // or the load type code is in its annual "other" list.
                if (code != null)
                {
                    if (ODOWConstants.ANNUAL_OTHER_LOAD_SUB_CAT.Any(a => StringUtil.equalsIgnoreCase(a, code.TableCode)) || (codeTableDto != null && ODOWConstants.ANNUAL_OTHER_LOAD_TYPE.Any(a => StringUtil.equalsIgnoreCase(a, codeTableDto.TableCode))))
                    {
                        mcsPermitLoadChartDtoVo.ALoadType = loadType;
                        mcsPermitLoadChartDtoVo.OtherLdCat = txtLoadType.Text.Trim();

                    }
                    else
                    {
                        mcsPermitLoadChartDtoVo.ALoadType = loadType;
                    }
                }

            }
            else
            {
                // Other panel types match load type text with exact, case-sensitive equality, and
                // keep txtLoadTypePr's text only for codes in PROJECT_OTHER_LOAD_TYPE. ALoadType
                // is set either way.
                var codeT = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable("PLOADTYP");
                CodeTableDto code = null;
                if (GenUtil.Util.OO.ODOWSettings.SessionContext.UserLanguagePref == GenUtil.Util.Constants.LanguagePreferences.ENGLISH)
                {
                    code = codeT.Where(a => a.TableE == (hdfLoadTypeVal.Value.Trim())).FirstOrDefault();
                }
                else
                {
                    code = codeT.Where(a => a.TableF == (hdfLoadTypeVal.Value.Trim())).FirstOrDefault();
                }


                if (code != null && ODOWConstants.PROJECT_OTHER_LOAD_TYPE.Any(a => a == code.TableCode))
                {
                    mcsPermitLoadChartDtoVo.ALoadType = loadType;
                    mcsPermitLoadChartDtoVo.OtherLdCat = txtLoadTypePr.Text.Trim();

                }
                else
                {
                    mcsPermitLoadChartDtoVo.ALoadType = loadType;
                }

            }
            mcsPermitLoadChartDtoVo.EquipType = equipmentType;
            // Each dimension has an HTA-only flag; the typed limit is read only when the flag is
            // off, and otherwise the value stays at the object's default.
            mcsPermitLoadChartDtoVo.WidthHtaOnly = chkHtaWidth.Checked ? Constants.YES : Constants.NO;
            if (!chkHtaWidth.Checked)
            {
                // An empty box gives 0. Any other text goes through Convert.ToDecimal, which
                // throws on non-numeric input.
                mcsPermitLoadChartDtoVo.AllwdWidthTwoLane = txtTwoLane.Text == string.Empty ? 0 : Convert.ToDecimal(txtTwoLane.Text);
                mcsPermitLoadChartDtoVo.AllwdWidthMultiLane = txtMultiLane.Text == string.Empty ? 0 : Convert.ToDecimal(txtMultiLane.Text);
            }
            mcsPermitLoadChartDtoVo.HeightHtaOnly = chkHtaHeight.Checked ? Constants.YES : Constants.NO;
            if (!chkHtaHeight.Checked)
            {
                mcsPermitLoadChartDtoVo.AllwdHeight = txtMaxHeight.Text == string.Empty ? 0 : Convert.ToDecimal(txtMaxHeight.Text);
            }
            mcsPermitLoadChartDtoVo.LengthHtaOnly = chkHtaLength.Checked ? Constants.YES : Constants.NO;
            if (!chkHtaLength.Checked)
            {
                mcsPermitLoadChartDtoVo.AllwdLength = txtMaxLoadLength.Text == string.Empty ? 0 : Convert.ToDecimal(txtMaxLoadLength.Text);
            }
            mcsPermitLoadChartDtoVo.WeightHtaOnly = chkHtaWeight.Checked ? Constants.YES : Constants.NO;
            mcsPermitLoadChartDtoVo.WeightStdOnly = chkStdAnnual.Checked ? Constants.YES : Constants.NO;
            mcsPermitLoadChartDtoVo.WeightSpcOnly = chkSpecialWts.Checked ? Constants.YES : Constants.NO;
            mcsPermitLoadChartDtoVo.WeightEnhOnly = chkEnhancedWgt.Checked ? Constants.YES : Constants.NO;
            // int.Parse throws if the hidden load id is empty or not an integer, so hdfLoadId must
            // be set before a row is built.
            mcsPermitLoadChartDtoVo.LoadId = int.Parse(hdfLoadId.Value);
            if (txtRearOverhang.Text.Trim() != string.Empty)
            {
                decimal rearOverhang;
                // TryParse leaves 0 when the text is not a number, so "abc" gives a rear overhang
                // of 0 instead of an error.
                decimal.TryParse(txtRearOverhang.Text.Trim(), out rearOverhang);
                mcsPermitLoadChartDtoVo.RearOverhang = rearOverhang;
            }
            else
            {
                mcsPermitLoadChartDtoVo.RearOverhang = Convert.ToDecimal(0);
            }

            // Make, model, serial, unit, VIN, VCE number and axle count are read only while the
            // make box is enabled; otherwise they stay at their defaults.
            if (txtMake.Enabled)
            {
                mcsPermitLoadChartDtoVo.Make = txtMake.Text.Trim();
                mcsPermitLoadChartDtoVo.ModelNbr = txtModelNo.Text.Trim();
                mcsPermitLoadChartDtoVo.SerialNbr = txtSerialNo.Text.Trim();
                mcsPermitLoadChartDtoVo.UnitNbr = txtUnitNo.Text.Trim();
                mcsPermitLoadChartDtoVo.Vin = txtVin.Text.Trim();
                mcsPermitLoadChartDtoVo.VceFileNbr = txtVCENoAn.Text;
                // A blank axle count is stored as null rather than 0; text like "3" is converted
                // with Convert.ToInt32, which throws on non-numeric input.
                if (txtNoOfAxle.Text.Trim() == string.Empty)
                {
                    mcsPermitLoadChartDtoVo.NbrOfAxle = null;
                }
                else
                {
                    mcsPermitLoadChartDtoVo.NbrOfAxle = Convert.ToInt32(txtNoOfAxle.Text.Trim());
                }

            }
            // The boom dolly axle count is taken only when its box is enabled, editable and
            // non-blank.
            if (txtNoOfAxleOfBoomDolly.Enabled && !txtNoOfAxleOfBoomDolly.ReadOnly && txtNoOfAxleOfBoomDolly.Text.Trim() != string.Empty)
            {
                mcsPermitLoadChartDtoVo.NbrOfAxleBoomDly = Convert.ToInt32(txtNoOfAxleOfBoomDolly.Text.Trim());
            }

            mcsPermitLoadChartDtoVo.IsCommercialVehicle = rdoYes.Checked ? Constants.YES : Constants.NO;

            return mcsPermitLoadChartDtoVo;
        }
        
        /// <summary>
        /// Binds the given rows to gvLoadDetails and brings the panels, special-weight slots and
        /// hidden flags in line with them. A null list is treated as empty.
        /// </summary>
        private void BindLoadDetailsGridAll(List<PermitLoadChartValDtoVo> mcsPermitLoadChartDtoVos)
        {
            AppErrors appErrors = new AppErrors();
            SessionContext context = UtilSettings.SessionContext;
            if (mcsPermitLoadChartDtoVos == null)
            {
                mcsPermitLoadChartDtoVos = new List<PermitLoadChartValDtoVo>();
            }
            if (mcsPermitLoadChartDtoVos != null && mcsPermitLoadChartDtoVos.Count > 0)
            {
                this.pnLoadDetailsGridContainer.Visible = true;
            }
            else
            {
                // With no rows the grid container is hidden and the special-weight request flag is
                // reset to "N".
                this.hdfSWgtRequsted.Value = "N";
                this.pnLoadDetailsGridContainer.Visible = false;
            }
            if (mcsPermitLoadChartDtoVos.Count > 0)
            {
                // For "OPT-2" the mobile-crane flag follows the first row's load category, which
                // is also stored in ViewState. "OPT-1" uses the single-load control's load type.
                // Other panels set the flag only when the permit code is in the comma-separated
                // MobileCraneVCEApplication setting, and never reset it.
                if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
                {
                    string mobilecrane = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("ALOADCAT", ODOWConstants.LoadCategoryCodes.MOBILE_CRANES);
                    string loadcat = mcsPermitLoadChartDtoVos.Select(a => a.LoadCategory).First();
                    ViewState["loadcat"] = loadcat;
                    if (loadcat.Trim().ToUpper() == mobilecrane.Trim().ToUpper())
                    {
                        UCAxleDescriptionEdit.IsMobileCrane = "Y";
                        UCAxleDescriptionEdit2.IsMobileCrane = "Y";
                    }
                    else
                    {
                        UCAxleDescriptionEdit.IsMobileCrane = "N";
                        UCAxleDescriptionEdit2.IsMobileCrane = "N";
                    }
                }
                else if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-1"))
                {
                    if (UCSingleLoadDetailsEdit.SLoadType.Trim() == ODOWConstants.LoadTypeCodes.MOBILE_CRANES_SINGLE)
                    {
                        UCAxleDescriptionEdit.IsMobileCrane = "Y";
                    }
                    else
                    {
                        UCAxleDescriptionEdit.IsMobileCrane = "N";
                    }
                }
                else if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(context.PermitCd))
                {
                    UCAxleDescriptionEdit.IsMobileCrane = "Y";
                }
            }
            // At most two special-weight rows are allowed. More adds error GEN4137 with the limit
            // "2", which stops the grid from being rebound below.
            List<PermitLoadChartValDtoVo> spcmcsPermitLoadChartDtoVos = mcsPermitLoadChartDtoVos.Where(a => a.WeightSpcOnly == "Y").ToList();
            
                if (spcmcsPermitLoadChartDtoVos.Count > 2)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4137", new[] { "2" }));
                }
                else if (spcmcsPermitLoadChartDtoVos.Count == 2)
                {
                    // With two special rows, blank or null slot numbers are filled by position:
                    // the first gets "1", the second "2". The rows are shared references, so the
                    // bound list sees these values.
                    spcmcsPermitLoadChartDtoVos[0].SpcWgtNbr = spcmcsPermitLoadChartDtoVos[0].SpcWgtNbr == string.Empty || spcmcsPermitLoadChartDtoVos[0].SpcWgtNbr == null ? "1" : spcmcsPermitLoadChartDtoVos[0].SpcWgtNbr;
                    spcmcsPermitLoadChartDtoVos[1].SpcWgtNbr = spcmcsPermitLoadChartDtoVos[1].SpcWgtNbr == string.Empty || spcmcsPermitLoadChartDtoVos[1].SpcWgtNbr == null ? "2" : spcmcsPermitLoadChartDtoVos[1].SpcWgtNbr;
                    pnlAxleDtlGroup.Enabled = true;
                    pnlAxleDtlGroup2.Enabled = true;
                    UCAxleDescriptionEdit.doEnabled();
                    UCAxleDescriptionEdit2.doEnabled();
                    // Both slots are already in use, so both find buttons are turned off. Each
                    // slot's clear button shows only while its VCE box is empty.
                    btnFindVce.Enabled = false;
                    btnFindVce2.Enabled = false;
                    if (StringUtil.isNotEmpty(txtSVceNO.Text))
                    {
                        UCAxleDescriptionEdit.setCleartBtn = false;
                    }
                    else
                    {
                        UCAxleDescriptionEdit.setCleartBtn = true;
                    }
                    if (StringUtil.isNotEmpty(txtSVceNO2.Text))
                    {
                        UCAxleDescriptionEdit2.setCleartBtn = false;

                    }
                    else
                    {
                        UCAxleDescriptionEdit2.setCleartBtn = true;
                    }
                }
                else if (spcmcsPermitLoadChartDtoVos.Count == 1)
                {
                    // A single special row with no slot gets "1". The slot it ends up in decides
                    // which panel is enabled; the other slot's VCE box and axle control are
                    // blanked.
                    spcmcsPermitLoadChartDtoVos[0].SpcWgtNbr = spcmcsPermitLoadChartDtoVos[0].SpcWgtNbr == string.Empty || spcmcsPermitLoadChartDtoVos[0].SpcWgtNbr == null ? "1" : spcmcsPermitLoadChartDtoVos[0].SpcWgtNbr;
                    if (spcmcsPermitLoadChartDtoVos[0].SpcWgtNbr.Equals("2"))
                    {
                        pnlAxleDtlGroup2.Enabled = true;
                        UCAxleDescriptionEdit2.doEnabled();
                        pnlAxleDtlGroup.Enabled = false;
                        txtSVceNO.Text = string.Empty;
                        UCAxleDescriptionEdit.setBlank();
                        if (StringUtil.isNotEmpty(txtSVceNO2.Text))
                        {
                            // Slot 2's find button stays available only until a VCE number is
                            // present in its box.
                            btnFindVce2.Enabled = false;
                            UCAxleDescriptionEdit2.setCleartBtn = false;
                        }
                        else
                        {
                            btnFindVce2.Enabled = true;
                            UCAxleDescriptionEdit2.setCleartBtn = true;
                        }
                    }
                    else if (spcmcsPermitLoadChartDtoVos[0].SpcWgtNbr.Equals("1"))
                    {
                        pnlAxleDtlGroup.Enabled = true;
                        txtSVceNO.ReadOnly = true;
                        pnlAxleDtlGroup2.Enabled = false;
                        UCAxleDescriptionEdit.doEnabled();
                        txtSVceNO2.Text = string.Empty;
                        UCAxleDescriptionEdit2.setBlank();
                        btnFindVce.Enabled = false;
                        UCAxleDescriptionEdit.setCleartBtn = true;
                    }
                }
                else
                {
                    // With no special rows, both axle panels are disabled and both slots are
                    // cleared.
                    pnlAxleDtlGroup.Enabled = false;
                    pnlAxleDtlGroup2.Enabled = false;
                    txtSVceNO.Text = string.Empty;
                    txtSVceNO2.Text = string.Empty;
                    UCAxleDescriptionEdit.setBlank();
                    UCAxleDescriptionEdit2.setBlank();

                }

            // The grid is rebound only when no errors were recorded; otherwise the message shows
            // and the grid keeps its earlier data.
            IsValid = SetValidateMessage(appErrors);
            if (IsValid)
            {
                this.gvLoadDetails.DataSource = (object)mcsPermitLoadChartDtoVos;
                this.gvLoadDetails.DataBind();

                // hdfLoadCatForDisable gets the first row's category for "OPT-2" with rows
                // present, or a fixed category description for some permit codes. It is blanked
                // for codes outside PERMIT_TYPES_DISABLE_LOAD_CAT; for codes in that list it is
                // left unchanged.
                if (mcsPermitLoadChartDtoVos.Count > 0 && StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
                {
                    this.hdfLoadCatForDisable.Value = mcsPermitLoadChartDtoVos[0].LoadCategory;
                }
                else if (StringUtil.equalsIgnoreCase(context.PermitCd, "AN10"))
                {
                    string mobileCrane = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("ALOADCAT", ODOWConstants.LoadCategoryCodes.ANNUAL_SELF_PROPELLED_VEHICLE);
                    this.hdfLoadCatForDisable.Value = mobileCrane;
                }
                else if (StringUtil.equalsIgnoreCaseOr(context.PermitCd, ODOWConstants.SELF_ISSUING_SINGLE_TRIP_PERMITS))
                {
                    string generalLoad = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("ALOADCAT", ODOWConstants.LoadCategoryCodes.GENERAL);
                    this.hdfLoadCatForDisable.Value = generalLoad;
                }
                else if (!StringUtil.equalsIgnoreCaseOr(context.PermitCd, ODOWConstants.PERMIT_TYPES_DISABLE_LOAD_CAT))
                {
                    this.hdfLoadCatForDisable.Value = string.Empty;
                }
            }

            // The axle and vehicle detail section is enabled only when GetSpecilWeightCount
            // returns more than zero.
            int specilCount = GetSpecilWeightCount();


            EnableDesableAxleVechicleDetails(specilCount > 0 ? true : false);
            // Counted again from the full list, so hdfSWgtRequsted is "Y" whenever any row asks
            // for special weights, even when the error above blocked binding.
            spcmcsPermitLoadChartDtoVos = mcsPermitLoadChartDtoVos.Where(a => a.WeightSpcOnly == "Y").ToList();
            if (spcmcsPermitLoadChartDtoVos.Count() > 0)
            {
                hdfSWgtRequsted.Value = "Y";
            }
            else
            {
                hdfSWgtRequsted.Value = "N";
            }

            // Runs after the slots and flags are set, so the default axle details are bound
            // against the final state.
            bindAxleDefaultAxleDetails();
        }
    }
}
