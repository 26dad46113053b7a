/*
 * Handles part of the load dimension details page: it fills load description templates, binds two
 * load grids, keeps the HTA width and length check boxes in step with their text boxes, looks up
 * details by VCE number and shows validation messages. substitudeLoadDetails changes the load
 * chart items in place, choosing project or annual code tables by LoadPanelType. It matches code
 * table entries by their description in the session's language. The two RowDataBound handlers copy
 * language-specific and permit-category-specific values from each row's hidden fields into its
 * labels. The VCE button handler and the server validator both report through SetValidateMessage,
 * which sets CustomValidator1 and shows or hides OverrideAuthenticator1.
 */
using AjaxControlToolkit;
using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using LrsServiceLayer;
using Cylafen.Irp.ServiceLayer.control;
using OdFeeDllProject;
using OO.backingbean;
using OO.service;
using PermitServiceLayer;
using PermitServiceLayer.service.Helper;
using PermitUTIL.util;
using PermitUTIL.util.OO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using WebApp.UserControl;
using static GenUtil.Util.IrpSettings;
using static GenUtil.Util.UtilSettings;
using static GenUtil.Util.OO.ODOWSettings;
using static GenUtil.Util.OO.ODOWConstants;
using static PermitUTIL.util.OO.PermitUtil;

namespace PermitWebApp.LoadDimension
{
    public partial class LoadDimensionDetails : McsPage
    {
        /// <summary>
        /// Compared with the special-weights hidden field in both grid row handlers; only an exact
        /// "Y" shows the special weights label.
        /// </summary>
        private static readonly String yesFlag = "Y";
        private static readonly String noFlag = "N";
        /// <summary>
        /// Holds a script string that defines an empty JavaScript initialize function.
        /// </summary>
        public string initialize = "function initialize() {}";

        #region Custom function

        /// <summary>
        /// This method substitudes the data in Load Description with actual load details based on Authorized load Type.
        /// </summary>
        private void substitudeLoadDetails(List<PermitLoadChartValDtoVo> PermitLoadChartValDtoVos)
        {
            // Every item in the list is changed in place; the caller's objects end up with the
            // substituted descriptions, and nothing is returned. Both authorizing descriptions
            // must be non-null, because they are upper-cased first. The later placeholder matches
            // are case-sensitive, so upper-casing lets a placeholder match however the template
            // spelled it. The output text is upper case too.
            SessionContext sessionContext = UtilSettings.SessionContext;

            foreach (PermitLoadChartValDtoVo item in PermitLoadChartValDtoVos)
            {
                String AuthorizingLoadDescE = item.AuthorizingLoadDescE.ToUpper();
                String AuthorizingLoadDescF = item.AuthorizingLoadDescF.ToUpper();
                // Normalised to empty so the OtherLdCat.ToString() calls below cannot throw, and
                // an "other" load type then blanks its placeholder.
                item.OtherLdCat = item.OtherLdCat != null ? item.OtherLdCat : String.Empty;

                // For the "OPT-3" panel, values come from the PLOADTYP and PLOADETP code tables,
                // matched against the item's own ALoadType and EquipType. Other panels use the
                // ALOADTYP, ALOADSCT and ALOADETP tables instead.
                if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-3"))
                {
                    // The code table is fetched again for every item in the list.
                    List<CodeTableDto> LoadType = GenServiceFactory.getCodeTableService().getAllCodeTable("PLOADTYP");

                    CodeTableDto objLoadDes = null;
                    // The item stores the description text rather than the code, so the match uses
                    // the column for the session language, as an exact case-sensitive comparison.
                    // If nothing matches, the load type placeholder stays in the text.
                    if (ODOWSettings.SessionContext.UserLanguagePref == (Constants.LanguagePreferences.ENGLISH))
                    {
                        objLoadDes = LoadType.Where(a => a.TableE == item.ALoadType.ToString()).FirstOrDefault();
                    }
                    else
                    {
                        objLoadDes = LoadType.Where(a => a.TableF == item.ALoadType.ToString()).FirstOrDefault();
                    }
                    // An entry whose code is in PROJECT_OTHER_LOAD_TYPE takes the user's free-text
                    // OtherLdCat; any other matched entry takes the table's English and French
                    // descriptions for the two texts.
                    if (objLoadDes != null && ODOWConstants.PROJECT_OTHER_LOAD_TYPE.Any(a => a == objLoadDes.TableCode))
                    {
                        AuthorizingLoadDescE = AuthorizingLoadDescE.Replace("<<#LOAD TYPE#>>", item.OtherLdCat.ToString());
                        AuthorizingLoadDescF = AuthorizingLoadDescF.Replace("<<#LOAD TYPE#>>", item.OtherLdCat.ToString());
                    }
                    else if (objLoadDes != null)
                    {
                        AuthorizingLoadDescE = AuthorizingLoadDescE.Replace("<<#LOAD TYPE#>>", objLoadDes.TableE.ToString());
                        AuthorizingLoadDescF = AuthorizingLoadDescF.Replace("<<#LOAD TYPE#>>", objLoadDes.TableF.ToString());
                    }

                    // Same pattern for equipment type: a code in OTHER_EQUIPMENTS takes the
                    // free-text VehicleType, and other matches take the table descriptions.
                    List<CodeTableDto> equipmentTypes = GenServiceFactory.getCodeTableService().getAllCodeTable("PLOADETP");
                    CodeTableDto codeEquipmentType = null;
                    if (ODOWSettings.SessionContext.UserLanguagePref == (Constants.LanguagePreferences.ENGLISH))
                    {
                        codeEquipmentType = equipmentTypes.Where(a => a.TableE == item.EquipType.ToString()).FirstOrDefault();
                    }
                    else
                    {
                        codeEquipmentType = equipmentTypes.Where(a => a.TableF == item.EquipType.ToString()).FirstOrDefault();
                    }


                    if (codeEquipmentType != null && ODOWConstants.OTHER_EQUIPMENTS.Any(a => a == codeEquipmentType.TableCode))
                    {
                        AuthorizingLoadDescE = AuthorizingLoadDescE.Replace("<<#EQUIPMENT TYPE#>>", item.VehicleType.ToString());
                        AuthorizingLoadDescF = AuthorizingLoadDescF.Replace("<<#EQUIPMENT TYPE#>>", item.VehicleType.ToString());

                    }
                    else if (codeEquipmentType != null)
                    {
                        AuthorizingLoadDescE = AuthorizingLoadDescE.Replace("<<#EQUIPMENT TYPE#>>", codeEquipmentType.TableE.ToString());
                        AuthorizingLoadDescF = AuthorizingLoadDescF.Replace("<<#EQUIPMENT TYPE#>>", codeEquipmentType.TableF.ToString());
                    }

                }
                else
                {
                    // The annual load type is matched first against the hdfLoadTypeVal hidden
                    // field, trimmed and ignoring case. The item's ALoadType is used only when the
                    // hidden field finds no entry and ALoadType is not blank.
                    List<CodeTableDto> LoadType = GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADTYP");

                    CodeTableDto objLoadDesTyp = null;
                    if (ODOWSettings.SessionContext.UserLanguagePref == (Constants.LanguagePreferences.ENGLISH))
                    {
                        objLoadDesTyp = LoadType.Where(a => StringUtil.equalsIgnoreCase(a.TableE, hdfLoadTypeVal.Value.Trim())).FirstOrDefault();
                    }
                    else
                    {
                        objLoadDesTyp = LoadType.Where(a => StringUtil.equalsIgnoreCase(a.TableF, hdfLoadTypeVal.Value.Trim())).FirstOrDefault();
                    }
                    if (objLoadDesTyp == null && StringUtil.isNotBlank(item.ALoadType))
                    {
                        if (ODOWSettings.SessionContext.UserLanguagePref == (Constants.LanguagePreferences.ENGLISH))
                        {
                            objLoadDesTyp = LoadType.Where(a => StringUtil.equalsIgnoreCase(a.TableE, item.ALoadType.Trim())).FirstOrDefault();
                        }
                        else
                        {
                            objLoadDesTyp = LoadType.Where(a => StringUtil.equalsIgnoreCase(a.TableF, item.ALoadType.Trim())).FirstOrDefault();
                        }
                    }
                    // Sub-category entries are matched against item.LoadSubCategory, ignoring
                    // case, in the session language's column.
                    List<CodeTableDto> loadSubCategory = GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADSCT");

                    CodeTableDto objAnnLdType = null;
                    if (ODOWSettings.SessionContext.UserLanguagePref == (Constants.LanguagePreferences.ENGLISH))
                    {
                        objAnnLdType = loadSubCategory.Where(a => StringUtil.equalsIgnoreCase(a.TableE, item.LoadSubCategory.ToString())).FirstOrDefault();
                    }
                    else
                    {
                        objAnnLdType = loadSubCategory.Where(a => StringUtil.equalsIgnoreCase(a.TableF, item.LoadSubCategory.ToString())).FirstOrDefault();
                    }



                    // If either the sub-category or the load type is an "other" code, OtherLdCat
                    // fills both the LOAD TYPE and SUB CATEGORY placeholders. For example, an
                    // "other" sub-category with an ordinary load type still puts the free text in
                    // the load type slot. Otherwise each placeholder is filled from its own
                    // matched entry, and an unmatched one stays as it is.
                    if ((objAnnLdType != null && ODOWConstants.ANNUAL_OTHER_LOAD_SUB_CAT.Any(a => a == objAnnLdType.TableCode)) || (objLoadDesTyp != null && ODOWConstants.ANNUAL_OTHER_LOAD_TYPE.Any(a => a == objLoadDesTyp.TableCode)))
                    {
                        AuthorizingLoadDescE = AuthorizingLoadDescE.Replace("<<#LOAD TYPE#>>", item.OtherLdCat.ToString());
                        AuthorizingLoadDescF = AuthorizingLoadDescF.Replace("<<#LOAD TYPE#>>", item.OtherLdCat.ToString());
                        AuthorizingLoadDescE = AuthorizingLoadDescE.Replace("<<#SUB CATEGORY#>>", item.OtherLdCat.ToString());
                        AuthorizingLoadDescF = AuthorizingLoadDescF.Replace("<<#SUB CATEGORY#>>", item.OtherLdCat.ToString());
                    }
                    else
                    {
                        if (objLoadDesTyp != null)
                        {
                            AuthorizingLoadDescE = AuthorizingLoadDescE.Replace("<<#LOAD TYPE#>>", objLoadDesTyp.TableE.ToString());
                            AuthorizingLoadDescF = AuthorizingLoadDescF.Replace("<<#LOAD TYPE#>>", objLoadDesTyp.TableF.ToString());
                        }
                        if (objAnnLdType != null)
                        {
                            AuthorizingLoadDescE = AuthorizingLoadDescE.Replace("<<#SUB CATEGORY#>>", objAnnLdType.TableE.ToString());
                            AuthorizingLoadDescF = AuthorizingLoadDescF.Replace("<<#SUB CATEGORY#>>", objAnnLdType.TableF.ToString());
                        }
                    }

                    // For the three listed general-load permit codes, a sub-category of towed
                    // device or apparatus overwrites the item's RearOverhang with the parsed 7.5,
                    // whatever value it held before.
                    if (StringUtil.equalsIgnoreCaseOr(sessionContext.PermitCd, new String[] { ODOWConstants.AnnualSubtypes.ANNUAL_GENERAL_LOADS, ODOWConstants.AnnualSubtypes.ENHANCED_GENERAL_LOADS, ODOWConstants.SingleTripSubtypes.SINGLE_TRIP_GENERAL_LOADS_ANNUAL_DIMENSIONS }) && objAnnLdType != null && StringUtil.equalsIgnoreCase(objAnnLdType.TableCode, ODOWConstants.LoadSubCategoryCodes.TOWED_DEVICE_OR_APPARATUS))
                    {
                        decimal rearOverhang = 0;
                        decimal.TryParse("7.5", out rearOverhang);
                        item.RearOverhang = rearOverhang;
                    }

                    // The annual equipment type uses the same "other" and table-description rules
                    // as the project branch, but with the ALOADETP table.
                    List<CodeTableDto> equipmentTypes = GenServiceFactory.getCodeTableService().getAllCodeTable("ALOADETP");
                    CodeTableDto codeEquipmentType = null;
                    if (ODOWSettings.SessionContext.UserLanguagePref == (Constants.LanguagePreferences.ENGLISH))
                    {
                        codeEquipmentType = equipmentTypes.Where(a => a.TableE == item.EquipType.ToString()).FirstOrDefault();
                    }
                    else
                    {
                        codeEquipmentType = equipmentTypes.Where(a => a.TableF == item.EquipType.ToString()).FirstOrDefault();
                    }

                    if (codeEquipmentType != null && ODOWConstants.OTHER_EQUIPMENTS.Any(a => a == codeEquipmentType.TableCode))
                    {
                        AuthorizingLoadDescE = AuthorizingLoadDescE.Replace("<<#EQUIPMENT TYPE#>>", item.VehicleType.ToString());
                        AuthorizingLoadDescF = AuthorizingLoadDescF.Replace("<<#EQUIPMENT TYPE#>>", item.VehicleType.ToString());

                    }
                    else if (codeEquipmentType != null)
                    {
                        AuthorizingLoadDescE = AuthorizingLoadDescE.Replace("<<#EQUIPMENT TYPE#>>", codeEquipmentType.TableE.ToString());
                        AuthorizingLoadDescF = AuthorizingLoadDescF.Replace("<<#EQUIPMENT TYPE#>>", codeEquipmentType.TableF.ToString());
                    }

                }

                // Runs for both panel types. An EQUIPMENT TYPE placeholder still left, for example
                // when no code table entry matched, is filled with VehicleType. If the branch
                // above already replaced it, this step changes nothing.
                if (item.VehicleType != null)
                {
                    AuthorizingLoadDescE = AuthorizingLoadDescE.Replace("<<#EQUIPMENT TYPE#>>", item.VehicleType.ToString());
                    AuthorizingLoadDescF = AuthorizingLoadDescF.Replace("<<#EQUIPMENT TYPE#>>", item.VehicleType.ToString());
                }

                // These placeholders are filled the same way for every panel type. String.Replace
                // with a null replacement removes the token, so a missing Make, model or serial
                // number leaves an empty gap.
                AuthorizingLoadDescE = AuthorizingLoadDescE.Replace("<<#NO. OF AXLE#>>", item.NbrOfAxle.ToString());
                AuthorizingLoadDescF = AuthorizingLoadDescF.Replace("<<#NO. OF AXLE#>>", item.NbrOfAxle.ToString());

                AuthorizingLoadDescE = AuthorizingLoadDescE.Replace("<<#MAKE#>>", item.Make);
                AuthorizingLoadDescF = AuthorizingLoadDescF.Replace("<<#MAKE#>>", item.Make);

                AuthorizingLoadDescE = AuthorizingLoadDescE.Replace("<<#MODEL NO.#>>", item.ModelNbr);
                AuthorizingLoadDescF = AuthorizingLoadDescF.Replace("<<#MODEL NO.#>>", item.ModelNbr);

                AuthorizingLoadDescE = AuthorizingLoadDescE.Replace("<<#SERIAL NO.#>>", item.SerialNbr);
                AuthorizingLoadDescF = AuthorizingLoadDescF.Replace("<<#SERIAL NO.#>>", item.SerialNbr);

                AuthorizingLoadDescE = AuthorizingLoadDescE.Replace("<<#NO. OF AXLE OF BOOM DOLLY#>>", item.NbrOfAxleBoomDly.ToString());
                AuthorizingLoadDescF = AuthorizingLoadDescF.Replace("<<#NO. OF AXLE OF BOOM DOLLY#>>", item.NbrOfAxleBoomDly.ToString());

                // Written back to the item; this is the only way the result reaches the caller.
                item.AuthorizingLoadDescE = AuthorizingLoadDescE;
                item.AuthorizingLoadDescF = AuthorizingLoadDescF;
            }
        }
        #endregion

        /// <summary>
        /// Runs for each bound row of the editable load grid; header, footer and pager rows are
        /// skipped. Each data row carries its values in hidden fields, which are copied to the
        /// visible controls. The movement text comes from the English or French field. For project
        /// permits, a standard-weight flag of "Y" shows the standard project label. A width hidden
        /// field equal to Constants.NO shows the two-lane width and blanks the multi-lane width. A
        /// special-weight flag of yesFlag shows the special weights label followed by the hidden
        /// weight number. The row template must contain every control looked up here, or the null
        /// result of the "as" cast throws.
        /// </summary>
        protected void gvLoadDetails_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                SessionContext sessionContext = UtilSettings.SessionContext;
                LinkButton lbtnAuthMvtOf = e.Row.FindControl("lbtnAuthMvtOf") as LinkButton;
                HiddenField hfAuthMvtOfE = e.Row.FindControl("hfAuthMvtOfE") as HiddenField;
                HiddenField hfAuthMvtOfF = e.Row.FindControl("hfAuthMvtOfF") as HiddenField;

                Label lblWeightStdOnly = e.Row.FindControl("lblWeightStdOnly") as Label;
                HiddenField hfWeightStdOnly = e.Row.FindControl("hfWeightStdOnly") as HiddenField;

                if (sessionContext.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
                {
                    lbtnAuthMvtOf.Text = hfAuthMvtOfE.Value;
                }
                else
                {
                    lbtnAuthMvtOf.Text = hfAuthMvtOfF.Value;
                }
                if (sessionContext.PermitCategory.Equals(ODOWConstants.PermitCategory.PROJECT))
                {
                    if (hfWeightStdOnly.Value.Trim().Equals("Y"))
                    {
                        lblWeightStdOnly.Text = Resources.Text.lblStdProject;
                    }

                    HiddenField hfWidthHtaOnly = e.Row.FindControl("hfWidthHtaOnly") as HiddenField;

                    if (hfWidthHtaOnly.Value == Constants.NO)
                    {
                        Label lblAllwdWidthTwoLane = e.Row.FindControl("lblAllwdWidthTwoLane") as Label;
                        HiddenField hfAllwdWidthTwoLane = e.Row.FindControl("hfAllwdWidthTwoLane") as HiddenField;

                        Label lblAllwdWidthMultiLane = e.Row.FindControl("lblAllwdWidthMultiLane") as Label;

                        lblAllwdWidthTwoLane.Text = hfAllwdWidthTwoLane.Value;
                        lblAllwdWidthMultiLane.Text = String.Empty;
                    }
                }

                Label lblWeightSpcOnly = e.Row.FindControl("lblWeightSpcOnly") as Label;
                HiddenField hfWeightSpcOnly = e.Row.FindControl("hfWeightSpcOnly") as HiddenField;
                HiddenField hdfSpcWgtNbr = e.Row.FindControl("hdfSpcWgtNbr") as HiddenField;

                if (hfWeightSpcOnly.Value.Equals(yesFlag))
                {
                    lblWeightSpcOnly.Text = Resources.Text.lblSpecialWts + " - " + hdfSpcWgtNbr.Value;
                }

            }

        }
        /// <summary>
        /// Same row logic as gvLoadDetails_RowDataBound, for the confirmation grid. Here the
        /// movement control is cast to Label, so this grid's template must declare lbtnAuthMvtOf as
        /// a Label and not as a LinkButton.
        /// </summary>
        protected void gvLoadDetailsConfirm_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                SessionContext sessionContext = UtilSettings.SessionContext;
                Label lbtnAuthMvtOf = e.Row.FindControl("lbtnAuthMvtOf") as Label;
                HiddenField hfAuthMvtOfE = e.Row.FindControl("hfAuthMvtOfE") as HiddenField;
                HiddenField hfAuthMvtOfF = e.Row.FindControl("hfAuthMvtOfF") as HiddenField;

                Label lblWeightStdOnly = e.Row.FindControl("lblWeightStdOnly") as Label;
                HiddenField hfWeightStdOnly = e.Row.FindControl("hfWeightStdOnly") as HiddenField;

                if (sessionContext.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
                {
                    lbtnAuthMvtOf.Text = hfAuthMvtOfE.Value;
                }
                else
                {
                    lbtnAuthMvtOf.Text = hfAuthMvtOfF.Value;
                }

                if (sessionContext.PermitCategory.Equals(ODOWConstants.PermitCategory.PROJECT))
                {
                    if (hfWeightStdOnly.Value.Trim().Equals("Y"))
                    {
                        lblWeightStdOnly.Text = Resources.Text.lblStdProject;
                    }

                    HiddenField hfWidthHtaOnly = e.Row.FindControl("hfWidthHtaOnly") as HiddenField;

                    if (hfWidthHtaOnly.Value == Constants.NO)
                    {
                        Label lblAllwdWidthTwoLane = e.Row.FindControl("lblAllwdWidthTwoLane") as Label;
                        HiddenField hfAllwdAllwdWidthTwoLane = e.Row.FindControl("hfAllwdWidthTwoLane") as HiddenField;

                        Label lblAllwdWidthMultiLane = e.Row.FindControl("lblAllwdWidthMultiLane") as Label;

                        lblAllwdWidthTwoLane.Text = hfAllwdAllwdWidthTwoLane.Value;
                        lblAllwdWidthMultiLane.Text = String.Empty;
                    }
                }


                Label lblWeightSpcOnly = e.Row.FindControl("lblWeightSpcOnly") as Label;
                HiddenField hfWeightSpcOnly = e.Row.FindControl("hfWeightSpcOnly") as HiddenField;
                HiddenField hdfSpcWgtNbr = e.Row.FindControl("hdfSpcWgtNbr") as HiddenField;

                if (hfWeightSpcOnly.Value.Equals(yesFlag))
                {
                    lblWeightSpcOnly.Text = Resources.Text.lblSpecialWts + " - " + hdfSpcWgtNbr.Value;
                }

            }

        }



        #region Events

        /// <summary>
        /// Checking HTA puts the HTA_WIDTH value in the width box and locks it; unchecking clears
        /// and unlocks it. txtWidth_TextChanged does the reverse sync, so the two stay consistent
        /// whichever is edited.
        /// </summary>
        protected void chkHTA_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkHTA.Checked)
            {
                this.txtWidth.Text = HTA_WIDTH;
                this.txtWidth.ReadOnly = true;
            }
            else
            {
                this.txtWidth.Text = "";
                this.txtWidth.ReadOnly = false;
            }
        }



        /// <summary>
        /// Same behaviour as chkHTA_CheckedChanged, for length with HTA_LENGTH_SINGLE_OPERATE.
        /// </summary>
        protected void chkLengthHTA_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkLengthHTA.Checked)
            {
                this.txtLength.Text = HTA_LENGTH_SINGLE_OPERATE;
                this.txtLength.ReadOnly = true;

            }
            else
            {
                this.txtLength.Text = "";
                this.txtLength.ReadOnly = false;
            }
        }



        #endregion



        /// <summary>
        /// The comparison is numeric, so an entry equal to HTA_WIDTH but formatted differently,
        /// such as with an extra trailing zero, still ticks the box and locks the field. Text that
        /// does not parse, or any other number, unticks the box and unlocks the field.
        /// </summary>
        protected void txtWidth_TextChanged(object sender, EventArgs e)
        {
            double enteredWidth;
            if (double.TryParse(this.txtWidth.Text, out enteredWidth) && Convert.ToDouble(HTA_WIDTH) == enteredWidth)
            {
                this.txtWidth.ReadOnly = true;
                this.chkHTA.Checked = true;
            }
            else
            {
                this.txtWidth.ReadOnly = false;
                this.chkHTA.Checked = false;

            }
        }

        /// <summary>
        /// Same numeric match as txtWidth_TextChanged, against HTA_LENGTH_SINGLE_OPERATE. The entry
        /// is trimmed before parsing.
        /// </summary>
        protected void txtLength_TextChanged(object sender, EventArgs e)
        {
            double enteredLength;
            if (double.TryParse(this.txtLength.Text.Trim(), out enteredLength) && Convert.ToDouble(HTA_LENGTH_SINGLE_OPERATE) == enteredLength)
            {
                this.txtLength.ReadOnly = true;
                this.chkLengthHTA.Checked = true;
            }
            else
            {
                this.txtLength.ReadOnly = false;
                this.chkLengthHTA.Checked = false;

            }
        }

        /// <summary>
        /// Sets the tow, carry and operate labels from the LOADDESC code table rows with codes "T",
        /// "C" and "O". The table must contain all three codes, because Find returns null for a
        /// missing one and reading TableE or TableF then throws. The language check compares
        /// against the literal "E".
        /// </summary>
        private void FillRbtnListLoadDescription()
        {
            List<CodeTableDto> loadDesc = GenServiceFactory.getCodeTableService().getAllCodeTable("LOADDESC");
            if (UtilSettings.SessionContext.UserLanguagePref == "E")
            {
                lblTow.Text = loadDesc.Find(a => a.TableCode == "T").TableE;
                lblCarry.Text = loadDesc.Find(a => a.TableCode == "C").TableE;
                lblOperate.Text = loadDesc.Find(a => a.TableCode == "O").TableE;
            }
            else
            {
                lblTow.Text = loadDesc.Find(a => a.TableCode == "T").TableF;
                lblCarry.Text = loadDesc.Find(a => a.TableCode == "C").TableF;
                lblOperate.Text = loadDesc.Find(a => a.TableCode == "O").TableF;
            }
        }

        /// <summary>
        /// A blank VCE number adds only the GEN4223 required-field message, which the final
        /// SetValidateMessage call shows. Otherwise validateVCeNbr adds its findings to the same
        /// collection. Details are filled only when that collection passes SetValidateMessage. The
        /// last call then runs again on the same messages and sets the page's IsValid.
        /// </summary>
        protected void btnPopulateVCEDet_Click(object sender, EventArgs e)
        {
            SessionContext sessionContext = ODOWSettings.SessionContext;
            var appErrors = new AppErrors();


            if (StringUtil.isBlank(txtVCENoAn.Text))
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new String[] { lblVCENoAn.Text }));
            }
            else
            {
                validateVCeNbr(appErrors, this.txtVCENoAn.Text.Trim());
                IsValid = SetValidateMessage(appErrors);
                if (IsValid)
                {
                    fillDetailsFromVCENbr();
                }

            }

            IsValid = SetValidateMessage(appErrors);


        }

        /// <summary>
        /// Merges errors, overridable errors and warnings, in that order, into a new collection so
        /// that one SetValidateMessage call decides validity and shows every message together.
        /// </summary>
        private Boolean SetErrorAndOverrideMessage(AppErrors appErrorsOverridable, AppErrors appErrors, AppErrors appWarnings)
        {
            AppErrors appErrorsAll = new AppErrors();
            appErrorsAll.addAppErrors(appErrors);
            appErrorsAll.addAppErrors(appErrorsOverridable);
            appErrorsAll.addAppErrors(appWarnings);
            return SetValidateMessage(appErrorsAll);
        }

        /// <summary>
        /// Returns false when the messages block the step. Overridable errors block it until
        /// OverrideAuthenticator1 reports an authenticated override. In that case the override
        /// control is shown with every message, and the panel is hidden on all other paths. Once
        /// overridden, or when there are none, overridable messages are removed. Any remaining hard
        /// error still returns false. Remaining non-error messages are shown through
        /// CustomValidator1 but still return true.
        /// </summary>
        private Boolean SetValidateMessage(AppErrors appErrors)
        {
            Boolean lisValid = true;

            OverrideAuthenticator1.Visible = false;

            if (AppUtil.extractOverridableErrors(appErrors) != null && !OverrideAuthenticator1.IsAuthenticated)
            {
                lisValid = false;
                OverrideAuthenticator1.Visible = true;
                CustomValidator1.ErrorMessage = AppUtil.extractString(appErrors);
                CustomValidator1.IsValid = false;
            }
            else
            {
                AppErrors appErrorsExceptOverridable = AppUtil.extractMessagesExceptOverridable(appErrors);
                if (AppUtil.extractErrors(appErrorsExceptOverridable) != null)
                {
                    lisValid = false;
                    CustomValidator1.ErrorMessage = AppUtil.extractString(appErrorsExceptOverridable);
                    CustomValidator1.IsValid = false;
                }
                else if (AppUtil.extractMessages(appErrorsExceptOverridable) != null)
                {
                    CustomValidator1.ErrorMessage = AppUtil.extractString(appErrorsExceptOverridable);
                    CustomValidator1.IsValid = false;
                }
            }
            return lisValid;
        }

        /// <summary>
        /// Adds the GEN4336 message when the "No" option is selected, and passes the result of
        /// SetValidateMessage to the page's IsValid. The args parameter is not set.
        /// </summary>
        protected void CustomValidator2_ServerValidate(object source, ServerValidateEventArgs args)
        {
            AppErrors appErrors = new AppErrors();
            if (rdoNo.Checked)
            {
                appErrors.addAppError(ApplicationMessages("GEN4336"));
            }
            IsValid = SetValidateMessage(appErrors);
        }


    }
}
