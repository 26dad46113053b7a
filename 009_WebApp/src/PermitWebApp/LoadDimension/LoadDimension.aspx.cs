/*
 * Runs the load-details panel of the permit page: it clears the entry fields, deletes ticked grid
 * rows, and copies a selected grid row back into the entry fields for editing. Selecting a row
 * puts the panel in edit state (maintainLoaddetailsFlag true, hdfis "Y", Update enabled, Add
 * disabled), and clearLoadDetails reverses all four. Deleting rebinds the grid with the unticked
 * rows and then runs the clear handler, which re-reads the grid and rebinds it with no selection.
 * When LoadPanelType is "OPT-2", the clear handler keeps the first grid row's load category in
 * hdfLoadCatForDisable. It also sets the mobile-crane flag on both axle description controls by
 * comparing that category with the code-table description for mobile cranes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Xml.Xsl;
using System.Web;
using System.Web.UI;
using AjaxControlToolkit;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenUtil.Exception.OO;
using PermitUIC.Api.Control;
using PermitGenUtil.Util;
using PermitGenUtil.Util.OO;
using GenDao.Dao.OO;
using GenDao.QueryFilter;
using GenDao.QueryDsl;
using OdFeeDllProject;
using GenDao.Util;
using GenServiceLayer.service;
using GenUtil.Dto;
using GenDao.Dao.Constants;
using PermitServiceLayer.Service;
using PermitServiceLayer.Service.CurrentRequest;
using PermitServiceLayer.Service.RoutingApproval;
using GenDao.Dao.OO.Constants;
using GenDto.Util;
using PermitWebApp.WebServices;
using EmptyTextBoxAndDropdownValidator;
using PermitServiceLayer.Service.EmailService;
using GenUtil.Dto.OO;
using PermitGenUtil.Dto.OO.Vo;
using GenDao.Dao.OO.Vo;
using GenDao.QueryFilter.BasicQueryFilter;
using GenUtil.Dto.Constants;
using GenDao.Dao.OO.LogHistory.Vo;
using System.Runtime.Serialization.Json;
using GenUtil.Exception;
using Newtonsoft.Json;
using System.Transactions;
using Resources;
using GenUtil.Dto.OO.Vo;

namespace PermitWebApp.LoadDimension
{
    public partial class LoadDimensionDetails : McsPage
    {
        #region btn_Clear_Click

        /// <summary>
        /// Empties the entry fields, re-reads the rows now in the grid with
        /// GetRowsFromLoadDetailsGrid(false) and rebinds them with SelectedIndex -1 so no row stays
        /// highlighted. The delete handler also calls it with null sender and args, which the body
        /// never reads.
        /// </summary>
        protected void btnClearLoadDetails_Click(object sender, EventArgs e)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            // Stays empty unless the panel is "OPT-2"; only that branch reads it.
            string mobilesCrane = string.Empty;
            clearLoadDetails();
            List<PermitLoadChartValDtoVo> lstOfPermitLoadDto = GetRowsFromLoadDetailsGrid(false);
            gvLoadDetails.DataSource = lstOfPermitLoadDto;
            gvLoadDetails.SelectedIndex = -1;
            gvLoadDetails.DataBind();
            // In "OPT-2" with at least one row, the first row's category is held; otherwise the
            // field is blanked, unless the permit code is one of PERMIT_TYPES_DISABLE_LOAD_CAT, in
            // which case it keeps its current value. An "OPT-2" panel with an empty grid therefore
            // falls through to the second test.
            if (lstOfPermitLoadDto.Count > 0 && StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
            {
                hdfLoadCatForDisable.Value = lstOfPermitLoadDto[0].LoadCategory;
            }
            else if (!StringUtil.equalsIgnoreCaseOr(sessionContext.PermitCd, ODOWConstants.PERMIT_TYPES_DISABLE_LOAD_CAT))
            {
                hdfLoadCatForDisable.Value = string.Empty;
            }
            if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
            {
                mobilesCrane = GenServiceFactory.getCodeTableService().getCodeTableDescNew("ALOADCAT", ODOWConstants.LoadCategoryCodes.MOBILE_CRANES);
                string enteredLoadCat = string.Empty;

                // An empty grid leaves enteredLoadCat as an empty string, so the Trim below never
                // meets null; only the first row's category is ever checked.
                if (lstOfPermitLoadDto.Count > 0)
                {
                    enteredLoadCat = lstOfPermitLoadDto.Select(a => a.LoadCategory).First();
                }

                // Both sides are trimmed and upper-cased, so spacing and case do not matter: "abc
                // " against "ABC" gives "Y" on both axle controls, and anything else gives "N".
                if (enteredLoadCat.Trim().ToUpper() == mobilesCrane.Trim().ToUpper())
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
        }

        #endregion
        #region ibtnDeleteLoadDetails_Click

        /// <summary>
        /// Removes every grid row whose ChkDelete box is ticked; with none ticked it reports an
        /// error and changes nothing.
        /// </summary>
        protected void ibtnDeleteLoadDetails_Click(object sender, EventArgs e)
        {
            List<PermitLoadChartValDtoVo> lstOfPermitLoadDto = GetRowsFromLoadDetailsGrid(false);
            List<PermitLoadChartValDtoVo> deletedRows = lstOfPermitLoadDto.Where(a => a.ChkDelete).ToList();
            if (deletedRows.Count > 0)
            {
                // A removed row with SpcWgtNbr "1" blanks hfSVceNo and one with "2" blanks
                // hfSVceNo2; any other value leaves both hidden fields alone.
                foreach (var row in deletedRows)
                {
                    if (row.SpcWgtNbr == "2")
                    {
                        hfSVceNo2.Value = "";
                    }
                    if (row.SpcWgtNbr == "1")
                    {
                        hfSVceNo.Value = "";
                    }
                }
                // Holds the first deleted row's category while unticked rows remain on an "OPT-2"
                // panel; btnClearLoadDetails_Click, run last, sets this field again by its own
                // rules.
                if (lstOfPermitLoadDto.Where(a => !a.ChkDelete).Count() > 0 && StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
                {
                    hdfLoadCatForDisable.Value = deletedRows[0].LoadCategory;
                }
                else if (!StringUtil.equalsIgnoreCaseOr(UtilSettings.SessionContext.PermitCd, ODOWConstants.PERMIT_TYPES_DISABLE_LOAD_CAT))
                {
                    hdfLoadCatForDisable.Value = string.Empty;
                }
                // Keeps only the unticked rows; the selection is reset before binding so the grid
                // does not point at a row index that may no longer exist.
                List<PermitLoadChartValDtoVo> lstOfPermitLoadDtoAfterDel = lstOfPermitLoadDto.Where(a => !a.ChkDelete).ToList();
                gvLoadDetails.SelectedIndex = -1;
                BindLoadDetailsGridAll(lstOfPermitLoadDtoAfterDel);
                // Clears the entry fields and rebinds the grid so the form returns to Add mode
                // after the delete.
                btnClearLoadDetails_Click(null, null);
            }
            else
            {
                // Nothing was ticked: message GEN4317 is raised with the load-details label as its
                // argument, and IsValid takes the result of SetValidateMessage.
                AppErrors appErrors = new AppErrors();
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4317", new string[] { Resources.Text.lblLoadDetails }));
                IsValid = SetValidateMessage(appErrors);
            }
        }
        #endregion

        #region clearLoadDetails

        /// <summary>
        /// Returns the panel to Add mode: it drops the edit flags, blanks the text boxes,
        /// checkboxes and hidden selection values together with their option lists, and enables Add
        /// while disabling Update.
        /// </summary>
        private void clearLoadDetails()
        {
            maintainLoaddetailsFlag = false;
            hdfis.Value = "N";
            txtOther.Text = string.Empty;

            // These hidden fields carry the chosen category, subcategory, load type and equipment
            // type plus the option lists for the cascading selections, so all are blanked together
            // to keep them consistent.
            this.hdfLoadCategoryVal.Value = string.Empty;
            this.hdfSubCategoryVal.Value = string.Empty;
            this.hdfLoadTypeVal.Value = string.Empty;
            this.hdfEquipTypeVal.Value = string.Empty;
            this.hdfListofSubCategory.Value = string.Empty;
            this.hdfListofLoadTypes.Value = string.Empty;
            this.hdfListOfEquipTypes.Value = string.Empty;

            chkHtaWidth.Checked = false;
            txtTwoLane.Text = string.Empty;
            txtMultiLane.Text = string.Empty;
            chkHtaHeight.Checked = false;
            txtMaxHeight.Text = string.Empty;
            chkHtaLength.Checked = false;
            txtMaxLoadLength.Text = string.Empty;
            chkHtaWeight.Checked = false;
            chkStdAnnual.Checked = false;
            chkSpecialWts.Checked = false;
            chkEnhancedWgt.Checked = false;
            txtMake.Text = string.Empty;
            txtModelNo.Text = string.Empty;
            txtSerialNo.Text = string.Empty;
            txtUnitNo.Text = string.Empty;
            txtVin.Text = string.Empty;
            txtNoOfAxle.Text = string.Empty;
            txtRearOverhang.Text = string.Empty;
            txtNoOfAxleOfBoomDolly.Text = string.Empty;
            txtVCENoAn.Text = string.Empty;
            hdfVCENoFromFind.Value = string.Empty;
            btnUpdateLoadDetails.Enabled = false;
            btnAddLoadDetails.Enabled = true;
            // With both radios unchecked the commercial-vehicle answer reads as unset.
            rdoYes.Checked = false;
            rdoNo.Checked = false;
        }

        #endregion

        #region ResetMobileCrainFields

        /// <summary>
        /// Makes the nine equipment text boxes editable again by clearing ReadOnly on each.
        /// </summary>
        private void ResetMobileCrainFields()
        {
            txtMake.ReadOnly = false;
            txtModelNo.ReadOnly = false;
            txtSerialNo.ReadOnly = false;
            txtUnitNo.ReadOnly = false;
            txtVin.ReadOnly = false;
            txtNoOfAxle.ReadOnly = false;
            txtNoOfAxleOfBoomDolly.ReadOnly = false;
            txtVCENoAn.ReadOnly = false;
            txtRearOverhang.ReadOnly = false;
        }

        #endregion

        #region gvLoadDetails_SelectedIndexChanged

        /// <summary>
        /// Copies the selected grid row, converted by getMcsPermitLoadChartDtoVo, into the entry
        /// fields and switches the panel to edit mode.
        /// </summary>
        protected void gvLoadDetails_SelectedIndexChanged(object sender, EventArgs e)
        {
            hdfis.Value = "Y";
            maintainLoaddetailsFlag = true;
            // Blanked first, so it stays empty unless a matching load-chart combination is found
            // further down.
            hdfLoadId.Value = string.Empty;
            GridViewRow row = gvLoadDetails.SelectedRow;
            SessionContext sessionContext = UtilSettings.SessionContext;
            PermitLoadChartValDtoVo mcsPermitLoadDtoVo = getMcsPermitLoadChartDtoVo(row);
            hdfLoadCategoryVal.Value = mcsPermitLoadDtoVo.LoadCategory;
            hdfSubCategoryVal.Value = mcsPermitLoadDtoVo.LoadSubCategory;
            // On "OPT-2", the load type text is matched exactly against ALOADTYP, and the
            // subcategory against ALOADSCT ignoring case, using the English or French text for the
            // user's language. If either resolved code is in its "other" list, the free-text
            // OtherLdCat is shown in txtLoadType.
            if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
            {
                hdfLoadTypeVal.Value = mcsPermitLoadDtoVo.ALoadType;
                List<CodeTableDto> aLoadTypeCodes = GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADTYP");
                CodeTableDto aLdTypcode = null;
                if (ODOWSettings.SessionContext.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
                {
                    aLdTypcode = aLoadTypeCodes.Where(a => a.TableE == hdfLoadTypeVal.Value.Trim()).FirstOrDefault();
                }
                else
                {
                    aLdTypcode = aLoadTypeCodes.Where(a => a.TableF == hdfLoadTypeVal.Value.Trim()).FirstOrDefault();
                }

                List<CodeTableDto> commLoadCode = GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADSCT");
                CodeTableDto code = null;
                if (ODOWSettings.SessionContext.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
                {
                    code = commLoadCode.Where(a => StringUtil.equalsIgnoreCase(a.TableE, hdfSubCategoryVal.Value.Trim())).FirstOrDefault();
                }
                else
                {
                    code = commLoadCode.Where(a => StringUtil.equalsIgnoreCase(a.TableF, hdfSubCategoryVal.Value.Trim())).FirstOrDefault();
                }

                if (code != null &&
                    (ODOWConstants.ANNUAL_OTHER_LOAD_SUB_CAT.Any(a => a == code.TableCode)
                    || (aLdTypcode != null && ODOWConstants.ANNUAL_OTHER_LOAD_TYPE.Any(a => a == aLdTypcode.TableCode))
                    ))
                {
                    txtLoadType.Text = mcsPermitLoadDtoVo.OtherLdCat;
                }
            }
            else
            {
                // Other panels match the stored load type text against PLOADTYP. When nothing
                // matches, hdfLoadTypeVal keeps whatever value it held before. When the code is in
                // PROJECT_OTHER_LOAD_TYPE, OtherLdCat goes to txtLoadTypePr.
                List<CodeTableDto> typeLoadCode = GenServiceFactory.getCodeTableService().getAllCodeTable("PLOADTYP");
                CodeTableDto code = null;
                if (ODOWSettings.SessionContext.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
                {
                    code = typeLoadCode.Where(a => a.TableE == mcsPermitLoadDtoVo.ALoadType).FirstOrDefault();
                }
                else
                {
                    code = typeLoadCode.Where(a => a.TableF == mcsPermitLoadDtoVo.ALoadType).FirstOrDefault();
                }

                if (code != null)
                {
                    hdfLoadTypeVal.Value = mcsPermitLoadDtoVo.ALoadType;
                    if (ODOWConstants.PROJECT_OTHER_LOAD_TYPE.Any(a => a == code.TableCode))
                    {
                        txtLoadTypePr.Text = mcsPermitLoadDtoVo.OtherLdCat;
                    }
                }
            }


            // The three AnnualLoadChart fills read the hidden category, subcategory and load type
            // values set above, so those must be assigned first. Each fill narrows the options by
            // one more selection, and the page's Fill methods then load the collected lists.
            hdfEquipTypeVal.Value = mcsPermitLoadDtoVo.EquipType;
            LoadchartTest _loadchart = new LoadchartTest();
            AnnualLoadChart annualloadChart = new AnnualLoadChart();
            annualloadChart.FillSubCategory(sessionContext, _loadchart, hdfLoadCategoryVal.Value);
            annualloadChart.FillLoadType(sessionContext, _loadchart, hdfLoadCategoryVal.Value, hdfSubCategoryVal.Value);
            annualloadChart.FillEquipmentType(sessionContext, _loadchart, hdfLoadCategoryVal.Value, hdfSubCategoryVal.Value, hdfLoadTypeVal.Value);
            FillSubCategory(_loadchart.subcategry);
            FillLoadType(_loadchart.Loadtypes);
            FillEquipmentType(_loadchart.EquipmentTypes);

            // The authorizing load description is taken in the user's language, English or French.
            if (sessionContext.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
            {
                txtOther.Text = mcsPermitLoadDtoVo.AuthorizingLoadDescE;
            }
            else
            {
                txtOther.Text = mcsPermitLoadDtoVo.AuthorizingLoadDescF;
            }

            // Looks up the chart settings for the base jurisdiction, the permit code and sequence,
            // the language and the four selections. A null result leaves hdfLoadId empty and skips
            // the size and weight restore below.
            McsPermitLoadChartDto mcsPermitLoadChartDto =
                                    odowServiceLocator.getMcsPermitLoadChartService().GetMcwPermiLoadChartDtoByCombination(ODOWSettings.BaseJuris, sessionContext.PermitCd, sessionContext.PermitSeqNbr, sessionContext.UserLanguagePref,
                                                                     this.hdfLoadCategoryVal.Value, this.hdfSubCategoryVal.Value, this.hdfLoadTypeVal.Value, this.hdfEquipTypeVal.Value);

            if (mcsPermitLoadChartDto != null)
            {
                hdfLoadId.Value = mcsPermitLoadDtoVo.LoadId.ToString();
                // Width values load only when the chart marks width as fillable; a stored 0 shows
                // as blank, so a two-lane width of 0 gives "" and 3.5 gives "3.5". When HTA-only
                // is ticked, both width boxes get an HTML readonly attribute.
                if (mcsPermitLoadChartDto.WidthFillableF == yesFlag)
                {
                    chkHtaWidth.Checked = mcsPermitLoadDtoVo.WidthHtaOnly == "Y" ? true : false;
                    txtTwoLane.Text = mcsPermitLoadDtoVo.AllwdWidthTwoLane == 0 ? string.Empty : mcsPermitLoadDtoVo.AllwdWidthTwoLane.ToString();
                    txtMultiLane.Text = mcsPermitLoadDtoVo.AllwdWidthMultiLane == 0 ? string.Empty : mcsPermitLoadDtoVo.AllwdWidthMultiLane.ToString();
                    if (chkHtaWidth.Checked)
                    {
                        txtTwoLane.Attributes.Add("readonly", "readonly");
                        txtMultiLane.Attributes.Add("readonly", "readonly");
                    }
                }
                // Height follows the same rule: it loads only when fillable, 0 shows blank, and
                // ticking HTA-only makes the box readonly.
                if (mcsPermitLoadChartDto.HeightFillableF == yesFlag)
                {
                    chkHtaHeight.Checked = mcsPermitLoadDtoVo.HeightHtaOnly == "Y" ? true : false;
                    txtMaxHeight.Text = mcsPermitLoadDtoVo.AllwdHeight == 0 ? string.Empty : mcsPermitLoadDtoVo.AllwdHeight.ToString();
                    if (chkHtaHeight.Checked)
                    {
                        txtMaxHeight.Attributes.Add("readonly", "readonly");
                    }
                }
                // Length follows the same rule: it loads only when fillable, 0 shows blank, and
                // ticking HTA-only makes the box readonly.
                if (mcsPermitLoadChartDto.LengthFillableF == yesFlag)
                {
                    chkHtaLength.Checked = mcsPermitLoadDtoVo.LengthHtaOnly == "Y" ? true : false;
                    txtMaxLoadLength.Text = mcsPermitLoadDtoVo.AllwdLength == 0 ? string.Empty : mcsPermitLoadDtoVo.AllwdLength.ToString();
                    if (chkHtaLength.Checked)
                    {
                        txtMaxLoadLength.Attributes.Add("readonly", "readonly");
                    }
                }

                // The four weight checkboxes are set whenever a chart row exists, whatever the
                // fillable flags say; each is ticked only when its stored value equals
                // Constants.YES.
                chkHtaWeight.Checked = mcsPermitLoadDtoVo.WeightHtaOnly == Constants.YES ? true : false;
                chkStdAnnual.Checked = mcsPermitLoadDtoVo.WeightStdOnly == Constants.YES ? true : false;
                chkSpecialWts.Checked = mcsPermitLoadDtoVo.WeightSpcOnly == Constants.YES ? true : false;
                chkEnhancedWgt.Checked = mcsPermitLoadDtoVo.WeightEnhOnly == Constants.YES ? true : false;
            }
            // Equipment fields load whether or not a chart row was found.
            txtMake.Text = mcsPermitLoadDtoVo.Make;
            txtModelNo.Text = mcsPermitLoadDtoVo.ModelNbr;
            txtSerialNo.Text = mcsPermitLoadDtoVo.SerialNbr;
            txtUnitNo.Text = mcsPermitLoadDtoVo.UnitNbr;
            txtVin.Text = mcsPermitLoadDtoVo.Vin;
            // Joining with string.Empty turns the number into text, so a zero axle count shows as
            // "0", while a zero rear overhang on the next line shows blank.
            txtNoOfAxle.Text = mcsPermitLoadDtoVo.NbrOfAxle + string.Empty;
            txtRearOverhang.Text = mcsPermitLoadDtoVo.RearOverhang == 0 ? string.Empty : mcsPermitLoadDtoVo.RearOverhang + string.Empty;
            txtNoOfAxleOfBoomDolly.Text = mcsPermitLoadDtoVo.NbrOfAxleBoomDly + string.Empty;
            // A non-empty VCE file number sets the four hdfIs...FromVCENbr flags to Yes; an empty
            // one leaves them as they were.
            if (StringUtil.isNotEmpty(mcsPermitLoadDtoVo.VceFileNbr))
            {
                hdfIsMakeFromVCENbr.Value = Constants.YES;
                hdfIsModelNoFromVCENbr.Value = Constants.YES;
                hdfIsNoOfAxleFromVCENbr.Value = Constants.YES;
                hdfIsSerialFromVCENbr.Value = Constants.YES;
            }
            // "OPT-2" panels show VehicleType in txtOtherEquipmentType; other panels use
            // txtOtherEquipmentTypePr.
            if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-2"))
            {
                txtOtherEquipmentType.Text = mcsPermitLoadDtoVo.VehicleType;
            }
            else
            {
                txtOtherEquipmentTypePr.Text = mcsPermitLoadDtoVo.VehicleType;
            }
            txtVCENoAn.Text = mcsPermitLoadDtoVo.VceFileNbr;
            hdfVCENoFromFind.Value = mcsPermitLoadDtoVo.VceFileNbr;
            // Enables Update and disables Add, the reverse of clearLoadDetails.
            btnUpdateLoadDetails.Enabled = true;
            btnAddLoadDetails.Enabled = false;
            rdoYes.Checked = false;
            rdoNo.Checked = false;
            // Both radios were cleared just above, so a value that is neither Constants.YES nor
            // Constants.NO leaves the answer unset.
            if (mcsPermitLoadDtoVo.IsCommercialVehicle == Constants.YES)
            {
                rdoYes.Checked = true;
            }
            else if (mcsPermitLoadDtoVo.IsCommercialVehicle == Constants.NO)
            {
                rdoNo.Checked = true;
            }
        }

        #endregion

        #region gvLoadDetails_RowCreated

        protected void gvLoadDetails_RowCreated(object sender, GridViewRowEventArgs e)
        {
        }

        #endregion
    }
}
