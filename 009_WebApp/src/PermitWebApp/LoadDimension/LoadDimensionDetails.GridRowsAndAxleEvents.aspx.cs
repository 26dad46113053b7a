/*
 * Builds on the load-dimension page to turn load-detail grid rows into load-chart DTOs and to
 * handle events from the axle-description and detail-edit controls. Each grid row's values are
 * read from hidden fields and a delete checkbox, and numeric text is parsed into decimals and
 * ints. The two bridge-formula handlers collect axle weights, load rows, rule parameters and the
 * session's supplement, then run the load-dimension service validation. Only when the resulting
 * messages leave the page valid do they store serialized axle data and a character array in the
 * session and register a script that opens BridgeFormula.aspx in a new window. The other handlers
 * reset VCE number fields, copy axle counts, blank axle weight values or toggle vehicle identifier
 * fields.
 */
using AjaxControlToolkit;
using GenServiceLayer.Sdo.IR;
using GenUtil.Dto.IR;
using GenUtil.Dto.IR.Vo;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.TO;
using GenUtil.Reports.IR;
using Resources;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenUtil.Util.OO.CommonRule;
using OdFeeDllProject;
using PermitGenUtil.Reports;
using PermitGenUtil.Reports.OO;
using PermitGenUtil.Reports.TO;
using PermitGenUtil.Util;
using PermitGenUtil.Util.OO;
using PermitGenUtil.Util.TO;
using PermitServiceLayer.Service;
using PermitUICOutbound.Controller.IO.Sdo;
using PermitUICOutbound.Controller.OO.Interface.ITelerik.Report;
using PermitUICOutbound.Report.TO;
using PermitWebApp.Models;
using PermitWebApp.UserControl;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Http;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Transactions;
using DataTable = System.Data.DataTable;
using GridViewRow = System.Web.UI.WebControls.GridViewRow;

namespace PermitWebApp.LoadDimension
{
    public partial class LoadDimensionDetails : McsPage
    {
        #region Methods

        /// <summary>
        /// Gets one DTO per data row in grid order. When skipSelected is true, the row at
        /// SelectedIndex is left out: with rows 0, 1 and 2 and row 1 selected, only rows 0 and 2
        /// come back. With no selection (SelectedIndex -1) or skipSelected false, every data row is
        /// returned.
        /// </summary>
        protected List<PermitLoadChartValDtoVo> GetRowsFromLoadDetailsGrid(bool skipSelected)
        {
            List<PermitLoadChartValDtoVo> rows = new List<PermitLoadChartValDtoVo>();
            foreach (GridViewRow row in this.gvLoadDetails.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow && !(row.RowIndex == this.gvLoadDetails.SelectedIndex && skipSelected))
                {
                    PermitLoadChartValDtoVo dto = this.getMcsPermitLoadChartDtoVo(row);
                    rows.Add(dto);
                }
            }
            return rows;
        }

        /// <summary>
        /// Returns the selected row's DTO. When no row matches SelectedIndex, the caller gets a
        /// freshly constructed empty DTO rather than null, so callers can't test for null to detect
        /// "nothing selected".
        /// </summary>
        protected PermitLoadChartValDtoVo GetselectedFromLoadDetailsGrid()
        {
            PermitLoadChartValDtoVo rows = new PermitLoadChartValDtoVo();
            foreach (GridViewRow row in this.gvLoadDetails.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow && row.RowIndex == this.gvLoadDetails.SelectedIndex)
                {
                    rows = this.getMcsPermitLoadChartDtoVo(row);
                }
            }
            return rows;
        }
      

        /// <summary>
        /// Reads a row's values by control ID from the grid template. The IDs mix "hf" and "hdf"
        /// prefixes and have to match the markup exactly: FindControl returns null for an unknown
        /// ID, and the following .Value access then throws NullReferenceException.
        /// </summary>
        private PermitLoadChartValDtoVo getMcsPermitLoadChartDtoVo(GridViewRow row)
        {
            PermitLoadChartValDtoVo dto = new PermitLoadChartValDtoVo();
            HiddenField hdfLoadCategory = (HiddenField)row.FindControl("hfLoadCategory");
            dto.LoadCategory = hdfLoadCategory.Value;

            HiddenField hfOtherLdCat = (HiddenField)row.FindControl("hdfOtherLdCat");
            dto.OtherLdCat = hfOtherLdCat.Value;

            HiddenField hfAuthMvtOfE = (HiddenField)row.FindControl("hfAuthMvtOfE");
            dto.AuthorizingLoadDescE = hfAuthMvtOfE.Value;

            HiddenField hfAuthMvtOfF = (HiddenField)row.FindControl("hfAuthMvtOfF");
            dto.AuthorizingLoadDescF = hfAuthMvtOfF.Value;

            HiddenField hdfLoadSubTypeValue = (HiddenField)row.FindControl("hfLoadSubType");
            dto.LoadSubCategory = hdfLoadSubTypeValue.Value;

            HiddenField hdfLoadHiddenType = (HiddenField)row.FindControl("hfLoadType");
            dto.ALoadType = hdfLoadHiddenType.Value;

            HiddenField hdfEquipType = (HiddenField)row.FindControl("hfEquipType");

            // Either the English or the French "other" marker selects the free-text equipment
            // value as VehicleType. The hidden field itself is then rewritten to the marker for
            // the user's language, so EquipType ends up "OTHER" for English users and "AUTRES" for
            // everyone else, and the row's field keeps that value.
            if (hdfEquipType.Value == "OTHER" || hdfEquipType.Value == "AUTRES")
            {
                HiddenField hfOther = (HiddenField)row.FindControl("hfOtherEquipValue");
                dto.VehicleType = hfOther.Value;
                if (ODOWSettings.SessionContext.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
                {
                    hdfEquipType.Value = "OTHER";
                }
                else
                {
                    hdfEquipType.Value = "AUTRES";
                }
            }
            dto.EquipType = hdfEquipType.Value;

            HiddenField hdfWidthHotaOnly = (HiddenField)row.FindControl("hfWidthHtaOnly");
            dto.WidthHtaOnly = hdfWidthHotaOnly.Value;

            HiddenField hdfAllwdWidthMultiLane = (HiddenField)row.FindControl("hfAllwdWidthMultiLane");
            // "N/A" maps to zero, and any other text goes through Convert.ToDecimal with the
            // current culture. An empty or non-numeric value therefore throws FormatException
            // instead of defaulting. The same rule applies to the two-lane width, height and
            // length allowances below.
            dto.AllwdWidthMultiLane = hdfAllwdWidthMultiLane.Value == "N/A" ? decimal.Zero : Convert.ToDecimal(hdfAllwdWidthMultiLane.Value);

            HiddenField hdfAllwdWidthTwoLane = (HiddenField)row.FindControl("hfAllwdWidthTwoLane");
            dto.AllwdWidthTwoLane = hdfAllwdWidthTwoLane.Value == "N/A" ? decimal.Zero : Convert.ToDecimal(hdfAllwdWidthTwoLane.Value);

            //hdfHeightHotaOnly
            HiddenField hdfHeightHotaOnly = (HiddenField)row.FindControl("hfHeightHtaOnly");
            dto.HeightHtaOnly = hdfHeightHotaOnly.Value;

            HiddenField hdfAllwdHeight = (HiddenField)row.FindControl("hfAllwdHeight");
            dto.AllwdHeight = hdfAllwdHeight.Value == "N/A" ? decimal.Zero : Convert.ToDecimal(hdfAllwdHeight.Value);

            //hdfLengthHotaOnly
            HiddenField hdfLengthHotaOnly = (HiddenField)row.FindControl("hfLengthHtaOnly");
            dto.LengthHtaOnly = hdfLengthHotaOnly.Value;

            HiddenField hdfAllwdLength = (HiddenField)row.FindControl("hfAllwdLength");
            dto.AllwdLength = hdfAllwdLength.Value == "N/A" ? decimal.Zero : Convert.ToDecimal(hdfAllwdLength.Value);

            HiddenField hdfWeightHotaOnly = (HiddenField)row.FindControl("hfWeightHtaOnly");
            dto.WeightHtaOnly = hdfWeightHotaOnly.Value;

            HiddenField hdfWeightStdOnly = (HiddenField)row.FindControl("hfWeightStdOnly");
            dto.WeightStdOnly = hdfWeightStdOnly.Value;

            HiddenField hdfWeightSpcOnly = (HiddenField)row.FindControl("hfWeightSpcOnly");
            dto.WeightSpcOnly = hdfWeightSpcOnly.Value;

            HiddenField hdfWeightEnhOnly = (HiddenField)row.FindControl("hdfWeightEnhOnly");
            dto.WeightEnhOnly = hdfWeightEnhOnly.Value;

            CheckBox chkDelete = (CheckBox)row.FindControl("chkDelLoadDetails");
            dto.ChkDelete = chkDelete.Checked;

            HiddenField hdfLoadId = (HiddenField)row.FindControl("hdfLoadId");
            // int.Parse needs a non-empty integer after trimming; an empty hidden field throws
            // here.
            dto.LoadId = int.Parse(hdfLoadId.Value.Trim());

            HiddenField hdfMake = (HiddenField)row.FindControl("hdfMake");
            dto.Make = hdfMake.Value.Trim();

            HiddenField hdfModelNbr = (HiddenField)row.FindControl("hdfModelNbr");
            dto.ModelNbr = hdfModelNbr.Value.Trim();

            HiddenField hdfSerialNbr = (HiddenField)row.FindControl("hdfSerialNbr");
            dto.SerialNbr = hdfSerialNbr.Value.Trim();

            HiddenField hfUnitNo = (HiddenField)row.FindControl("hdfUnitNbr");
            dto.UnitNbr = hfUnitNo.Value.Trim();

            HiddenField hfVin = (HiddenField)row.FindControl("hdfVin");
            dto.Vin = hfVin.Value.Trim();

            HiddenField hdfNbrOfAxle = (HiddenField)row.FindControl("hdfNbrOfAxle");
            HiddenField hdfVCENo = (HiddenField)row.FindControl("hdfVCENo");
            dto.VceFileNbr = hdfVCENo.Value.Trim();
            // A blank axle count becomes null rather than zero, so the DTO can tell "not entered"
            // apart from 0. Non-blank text must be a valid integer, or Convert.ToInt32 throws.
            dto.NbrOfAxle = hdfNbrOfAxle.Value.Trim().Equals(string.Empty) ? (int?)null : Convert.ToInt32(hdfNbrOfAxle.Value.Trim());

            HiddenField hdfRearOverhang = (HiddenField)row.FindControl("hfRearOverhang");
            // A blank overhang becomes null. Otherwise the value is parsed without throwing.
            if (hdfRearOverhang.Value.Trim().Equals(string.Empty))
            {
                dto.RearOverhang = null;
            }
            else
            {
                decimal RearOverhang = decimal.MinusOne;
                // TryParse sets its out argument to zero when it fails, so the MinusOne start
                // value is always overwritten: "abc" yields 0 and "1.5" yields 1.5.
                decimal.TryParse(hdfRearOverhang.Value.Trim(), out RearOverhang);
                dto.RearOverhang = RearOverhang;
            }

            HiddenField hdfNbrOfAxleBoomDly = (HiddenField)row.FindControl("hdfNbrOfAxleBoomDly");
            // Same blank-to-null rule as NbrOfAxle, applied to the boom dolly axle count.
            dto.NbrOfAxleBoomDly = hdfNbrOfAxleBoomDly.Value.Trim().Equals(string.Empty) ? (int?)null : Convert.ToInt32(hdfNbrOfAxleBoomDly.Value.Trim());


            HiddenField hdfSpcWgtNbr = (HiddenField)row.FindControl("hdfSpcWgtNbr");
            dto.SpcWgtNbr = hdfSpcWgtNbr.Value.Trim();

            HiddenField hdfCVI = (HiddenField)row.FindControl("hdfCVI");
            dto.IsCommercialVehicle = hdfCVI.Value.Trim();
            return dto;
        }

        /// <summary>
        /// Counts the rows flagged "Y" for special weight. The selected row is included because
        /// skipSelected is false; a grid with two such rows out of five returns 2.
        /// </summary>
        private int GetSpecilWeightCount()
        {

            List<PermitLoadChartValDtoVo> rows = GetRowsFromLoadDetailsGrid(false);
            int SpecilWeightCount = rows.Where(a => a.WeightSpcOnly == "Y").Count();
            return SpecilWeightCount;
        }

        #endregion

        #region Control Event

        /// <summary>
        /// Handles the bridge-formula request for the first axle description (column 1). It
        /// validates the axle data against the load rows and rules and, only when valid, hands the
        /// data to the popup page through the session.
        /// </summary>
        private void UCAxleDescriptionEdit_BridgeFormulaClicked(object sender, EventArgs e)
        {

            AppErrors appErrors = new AppErrors();
            AppErrors appMessages = new AppErrors();
            AppErrors appOverrideMsgs = new AppErrors();
            SessionContext sessionContext = UtilSettings.SessionContext;
            string detailNbrs = string.Empty;
            // The message prefix naming the axle description is used only for OPT-2 and OPT-3
            // panels. For any other panel type, the service receives an empty prefix.
            if (StringUtil.equalsIgnoreCaseOr(LoadPanelType, "OPT-2", "OPT-3"))
            {
                detailNbrs = Text.lblAxleDescription1 + " : ";
            }

            int numAxles = this.UCAxleDescriptionEdit.NoOfAxlesPowerUnit;
            int rowsCol = this.UCAxleDescriptionEdit.NoOfRows;
            int axleColNbr = 1;
            List<PermitLoadChartValDtoVo> loadRows = this.GetRowsFromLoadDetailsGrid(false);
            string grossWeightHtaFlag = this.UCSingleDimensionDetailsEdit.GrossWeightHtaF.Value;
            string vceNumber = this.txtSVceNO.Text.Trim();

            string loadType = this.UCSingleLoadDetailsEdit.SLoadType.Trim();
            List<PermitAxleWgtDtoVo> permitAxleWgtDtoVos = UCAxleDescriptionEdit.getPermitAxleWgtDtoVosConfirm(false);
            List<PermitRuleParamVo> list = new List<PermitRuleParamVo>();
            // Rule parameters from the three special-field controls are concatenated in a fixed
            // order: axle, load, then dimension details.
            list.AddRange(UCSpecialFieldViewEditAXLDET.GetPermitRuleParamVoList());
            list.AddRange(UCSpecialFieldViewEditLDDET.GetPermitRuleParamVoList());
            list.AddRange(UCSpecialFieldViewEditDimDET.GetPermitRuleParamVoList());
            // Loads the current supplement using the permit keys held in the session, so those
            // keys must already be set when the button is clicked.
            ODSupplementDto odSupplementDto = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplement(
                sessionContext.PermitAccountNo, sessionContext.PermitCd, sessionContext.PermitCcYy, sessionContext.PermitSupSeqNo,
                sessionContext.SupplementNbr, sessionContext.PermitMm);
            // The service reports through the three AppErrors collections passed in, not through a
            // return value.
            PermitServiceLayer.Service.odowServiceLocator.getODLoadDimensionService().ValidateAxleDetails(appErrors, appMessages, appOverrideMsgs, false, detailNbrs, numAxles, axleColNbr, loadRows, grossWeightHtaFlag,
                vceNumber, loadType, list, rowsCol, permitAxleWgtDtoVos, odSupplementDto);

            // Applied after the service call: fewer than two axle rows adds GEN4080, prefixed with
            // the axle description label, whatever the panel type.
            if (permitAxleWgtDtoVos.Count < 2)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4080",
                    new string[] { Text.lblAxleDescription1 + " : " }));
            }

            // The combined result of the error, message and override lists becomes the page's
            // IsValid flag and gates everything below.
            IsValid = SetErrorAndOverrideMessage(appMessages, appErrors, appOverrideMsgs);

            if (IsValid)
            {
                SessionContext mySessionContext = ODOWSettings.SessionContext;

                // Every axle row is stamped with the current time before serialization, so the
                // stored JSON carries that timestamp.
                foreach (PermitAxleWgtDtoVo dto in permitAxleWgtDtoVos)
                {
                    dto.LastUpdTs = DateTime.Now;
                }

                mySessionContext.CurrentData2 = SerializationUtil.JsonSerializeObject(permitAxleWgtDtoVos);
                // CurrentData is cleared first, so a value left from an earlier request doesn't
                // survive when no branch below assigns it. For an external VCE user whose permit
                // code isn't in either list, it stays null.
                mySessionContext.CurrentData = null;
                //if OD.Vce, set CurrentData with Char array
                if (mySessionContext.PermitCategory == ODOWConstants.PermitCategory.VCE)
                {
                    if (!mySessionContext.IsInternal)
                    {
                        // Each setting is split on the first character of the comma symbol and
                        // compared by exact element match. Surrounding spaces therefore matter: in
                        // "A, B" the second entry is " B", which does not match "B".
                        if (ODOWSettings.MobileCraneVCEApplication.Split(SystemConstant.Symbol.Comma[0]).Contains(mySessionContext.PermitCd)
                        || ODOWSettings.RoadBuildingMachineVCEApplication.Split(SystemConstant.Symbol.Comma[0]).Contains(mySessionContext.PermitCd))
                        {
                            char[] HistoryShow = { 'N', 'R' };
                            mySessionContext.CurrentData = SerializationUtil.JsonSerializeObject(HistoryShow);
                        }
                    }
                    else
                    {
                        char[] HistoryShow = { 'N', 'R', 'E' };
                        mySessionContext.CurrentData = SerializationUtil.JsonSerializeObject(HistoryShow);
                    }
                }
                else if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-1"))
                {
                    char[] HistoryShow = { 'N' };
                    mySessionContext.CurrentData = SerializationUtil.JsonSerializeObject(HistoryShow);
                }
                else
                {
                    char[] HistoryShow = { 'N', 'R' };
                    mySessionContext.CurrentData = SerializationUtil.JsonSerializeObject(HistoryShow);
                }
                string ReportsUrl = UtilSettings.AppUrl;
                // The page path is appended directly to AppUrl, so a base ending in "/" gives
                // ".../LoadDimension/BridgeFormula.aspx".
                ReportsUrl += "LoadDimension/BridgeFormula.aspx";
                string ReportPopup = "";
                // Client script for the height: it starts from the parent document's clientHeight,
                // prefers window.innerHeight, then the parent's offsetHeight minus 40, and finally
                // the body's clientHeight.
                string getBrowerHtHt = "var browser = navigator.appName; var viewportheight = window.parent.document.documentElement.clientHeight; if (typeof window.innerHeight != 'undefined') { viewportheight = window.innerHeight; } else " +
            "if (typeof window.parent.document.documentElement != 'undefined' " +
                                        "&& typeof window.parent.document.documentElement.offsetHeight != 'undefined' " +
            "&& window.parent.document.documentElement.offsetHeight != 0) { viewportheight = window.parent.document.documentElement.offsetHeight-40; } else { viewportheight = document.getElementsByTagName('body')[0].clientHeight; }";

                // Width follows the same fallback order as the height, using innerWidth, then the
                // parent's clientWidth, then the body's clientWidth.
                string document = "var viewportwidth = window.parent.document.documentElement.clientWidth; " +
                    "if (typeof window.innerWidth != 'undefined') { viewportwidth = window.innerWidth; } else " +
                    "if (typeof window.parent.document.documentElement != 'undefined' " +
                        "&& typeof window.parent.document.documentElement.clientWidth != 'undefined' " +
                        "&& window.parent.document.documentElement.clientWidth != 0) { viewportwidth = window.parent.document.documentElement.clientWidth; } " +
                    "else { viewportwidth = document.getElementsByTagName('body')[0].clientWidth; }";
                ReportPopup = "<script language='javascript' type='text/javascript'>" + getBrowerHtHt + " " + document + " " + ReportPopup;
                // Default popup size is the viewport minus 100 in height and minus 10 in width. A
                // 900 by 1280 viewport opens an 800 by 1270 window at position 0,0.
                ReportPopup += "var vH = viewportheight - 100; var vW = viewportwidth - 10;  var vT = 0; var vL = 0;";
                // When navigator.appName reports "Netscape", the height becomes viewport minus 85
                // (900 gives 815), and the window is placed at the parent's screenX and screenY
                // plus 185. The IE branch uses screenLeft and screenTop plus 25.
                ReportPopup += "if (browser == 'Netscape') { var vH = viewportheight - 85; vT = window.parent.document.defaultView.screenY + 185; vL = window.parent.document.defaultView.screenX; } " +
                    "else if (browser == 'Microsoft Internet Explorer') { " +
                    "vT = document.parentWindow.screenTop + 25; vL = document.parentWindow.screenLeft; }";
                // The window opens after a 1000 ms delay and is then focused. The URL is embedded
                // inside single quotes in the script.
                ReportPopup += "setTimeout(function(){window.open('" + ReportsUrl + "','_blank','height='+ vH +',width='+ vW +',scrollbars=yes,status=yes,left=' + vL + ',top=' + vT + ', toolbar=no,menubar=no,location=center,resizable=yes').focus();},1000);</script>";

                // The last argument is false because the string already includes its own script
                // tags. The registration key is shared with the second handler, and a key
                // registered twice in one request keeps only the first block.
                ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "NewScriptForReport", ReportPopup, false);

            }
        }
        /// <summary>
        /// Same flow as the first handler, but for the second axle description: column 2, the
        /// second VCE number box and label. There's no timestamp loop, and there's no non-VCE
        /// branch, so for non-VCE permits CurrentData stays null.
        /// </summary>
        private void UCAxleDescriptionEdit2_BridgeFormulaClicked(object sender, EventArgs e)
        {

            AppErrors appErrors = new AppErrors();
            AppErrors appMessages = new AppErrors();
            AppErrors appOverrideMsgs = new AppErrors();
            SessionContext sessionContext = UtilSettings.SessionContext;
            string detailNbrs = string.Empty;
            if (StringUtil.equalsIgnoreCaseOr(LoadPanelType, "OPT-2", "OPT-3"))
            {
                detailNbrs = Text.lblAxleDescription2 + " : ";
            }

            int numAxles = this.UCAxleDescriptionEdit2.NoOfAxlesPowerUnit;
            int rowsCol = this.UCAxleDescriptionEdit2.NoOfRows;
            int axleColNbr = 2;
            List<PermitLoadChartValDtoVo> loadRows = this.GetRowsFromLoadDetailsGrid(false);
            string grossWeightHtaFlag = this.UCSingleDimensionDetailsEdit.GrossWeightHtaF.Value;
            string vceNumber = this.txtSVceNO2.Text.Trim();

            string loadType = this.UCSingleLoadDetailsEdit.SLoadType.Trim();
            List<PermitAxleWgtDtoVo> permitAxleWgtDtoVos = UCAxleDescriptionEdit2.getPermitAxleWgtDtoVosConfirm(false);
            List<PermitRuleParamVo> list = new List<PermitRuleParamVo>();
            list.AddRange(UCSpecialFieldViewEditAXLDET.GetPermitRuleParamVoList());
            list.AddRange(UCSpecialFieldViewEditLDDET.GetPermitRuleParamVoList());
            list.AddRange(UCSpecialFieldViewEditDimDET.GetPermitRuleParamVoList());
            ODSupplementDto odSupplementDto = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplement(
                sessionContext.PermitAccountNo, sessionContext.PermitCd, sessionContext.PermitCcYy, sessionContext.PermitSupSeqNo,
                sessionContext.SupplementNbr, sessionContext.PermitMm);
            PermitServiceLayer.Service.odowServiceLocator.getODLoadDimensionService().ValidateAxleDetails(appErrors, appMessages, appOverrideMsgs, false, detailNbrs, numAxles, axleColNbr, loadRows, grossWeightHtaFlag,
                vceNumber, loadType, list, rowsCol, permitAxleWgtDtoVos, odSupplementDto);

            // GEN4080 is reported here with the second axle description label as its prefix.
            if (permitAxleWgtDtoVos.Count < 2)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4080",
                    new string[] { Text.lblAxleDescription2 + " : " }));
            }

            IsValid = SetErrorAndOverrideMessage(appMessages, appErrors, appOverrideMsgs);

            if (IsValid)
            {
                SessionContext mySessionContext = ODOWSettings.SessionContext;
                mySessionContext.CurrentData2 = SerializationUtil.JsonSerializeObject(permitAxleWgtDtoVos);
                mySessionContext.CurrentData = null;
                //if OD.Vce, set CurrentData with Char array
                if (mySessionContext.PermitCategory == ODOWConstants.PermitCategory.VCE)
                {
                    if (!mySessionContext.IsInternal)
                    {
                        // Uses the same exact-match comparison against the comma-split settings as
                        // the first handler. An internal user always gets 'N', 'R' and 'E'.
                        if (ODOWSettings.MobileCraneVCEApplication.Split(SystemConstant.Symbol.Comma[0]).Contains(mySessionContext.PermitCd)
                        || ODOWSettings.RoadBuildingMachineVCEApplication.Split(SystemConstant.Symbol.Comma[0]).Contains(mySessionContext.PermitCd))
                        {
                            char[] HistoryShow = { 'N', 'R' };
                            mySessionContext.CurrentData = SerializationUtil.JsonSerializeObject(HistoryShow);
                        }
                    }
                    else
                    {
                        char[] HistoryShow = { 'N', 'R', 'E' };
                        mySessionContext.CurrentData = SerializationUtil.JsonSerializeObject(HistoryShow);
                    }
                }
                string ReportsUrl = UtilSettings.AppUrl;
                ReportsUrl += "LoadDimension/BridgeFormula.aspx";
                string ReportPopup = "";
                string getBrowerHtHt = "var browser = navigator.appName; var viewportheight = window.parent.document.documentElement.clientHeight; if (typeof window.innerHeight != 'undefined') { viewportheight = window.innerHeight; } else " +
            "if (typeof window.parent.document.documentElement != 'undefined' " +
                                        "&& typeof window.parent.document.documentElement.offsetHeight != 'undefined' " +
            "&& window.parent.document.documentElement.offsetHeight != 0) { viewportheight = window.parent.document.documentElement.offsetHeight-40; } else { viewportheight = document.getElementsByTagName('body')[0].clientHeight; }";

                string document = "var viewportwidth = window.parent.document.documentElement.clientWidth; " +
                    "if (typeof window.innerWidth != 'undefined') { viewportwidth = window.innerWidth; } else " +
                    "if (typeof window.parent.document.documentElement != 'undefined' " +
                        "&& typeof window.parent.document.documentElement.clientWidth != 'undefined' " +
                        "&& window.parent.document.documentElement.clientWidth != 0) { viewportwidth = window.parent.document.documentElement.clientWidth; } " +
                    "else { viewportwidth = document.getElementsByTagName('body')[0].clientWidth; }";
                ReportPopup = "<script language='javascript' type='text/javascript'>" + getBrowerHtHt + " " + document + " " + ReportPopup;
                ReportPopup += "var vH = viewportheight - 100; var vW = viewportwidth - 10;  var vT = 0; var vL = 0;";
                ReportPopup += "if (browser == 'Netscape') { var vH = viewportheight - 85; vT = window.parent.document.defaultView.screenY + 185; vL = window.parent.document.defaultView.screenX; } else if (browser == 'Microsoft Internet Explorer') { " +
                "vT = document.parentWindow.screenTop + 25; vL = document.parentWindow.screenLeft; }";
                ReportPopup += "setTimeout(function(){window.open('" + ReportsUrl + "','_blank','height='+ vH +',width='+ vW +',scrollbars=yes,status=yes,left=' + vL + ',top=' + vT + ', toolbar=no,menubar=no,location=center,resizable=yes').focus();},1000);</script>";
                // Uses the same script key as the first handler, so only one of the two popups can
                // be registered in a single request.
                ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "NewScriptForReport", ReportPopup, false);
            }
        }



        /// <summary>
        /// Clears both the hidden and the visible VCE number for the first axle description. The
        /// text box is made editable again only when the permit category isn't ANNUAL (compared
        /// case-insensitively); for ANNUAL it keeps its current read-only state.
        /// </summary>
        private void UCAxleDescriptionEdit_ClearbtnClicked(object sender, EventArgs e)
        {
            SessionContext mySessionContext = UtilSettings.SessionContext;
            this.hfSVceNo.Value = "";
            this.txtSVceNO.Text = "";
            if (!StringUtil.equalsIgnoreCase(mySessionContext.PermitCategory, ODOWConstants.PermitCategory.ANNUAL))
            {
                this.txtSVceNO.ReadOnly = false;
            }
        }

        /// <summary>
        /// Mirror of the first clear handler, acting on the second VCE number fields under the same
        /// ANNUAL rule.
        /// </summary>
        private void UCAxleDescriptionEdit2_ClearbtnClicked(object sender, EventArgs e)
        {
            SessionContext mySessionContext = UtilSettings.SessionContext;
            this.hfSVceNo2.Value = "";
            this.txtSVceNO2.Text = "";
            if (!StringUtil.equalsIgnoreCase(mySessionContext.PermitCategory, ODOWConstants.PermitCategory.ANNUAL))
            {
                this.txtSVceNO2.ReadOnly = false;
            }
        }

        
        private void UCSingleLoadDetailsEdit_rbtnListLoadDescription_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only when the load description value is "O" and the axle control reports setEnable
            // does the power-unit axle count take the control's current row count. For example, 5
            // rows sets NoOfAxlesPowerUnit to 5.
            if (this.UCSingleLoadDetailsEdit.LdDesc.Value == "O" && UCAxleDescriptionEdit.setEnable)
            {
                this.UCAxleDescriptionEdit.NoOfAxlesPowerUnit = this.UCAxleDescriptionEdit.NoOfRows;
            }
        }

        private void UCSingleDimensionDetailsEdit_rbtnListGrossWeigth_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Reads the current axle rows from the first axle description only; the second control
            // isn't touched by this handler.
            List<PermitAxleWgtDtoVo> axleWgts = UCAxleDescriptionEdit.getPermitAxleWgtDtoVos(false);
            // When the gross weight HTA flag is Yes, six per-axle values are set to -1 on every
            // row. Otherwise the rows are rebound unchanged, which still refreshes the control
            // from its own data.
            if (this.UCSingleDimensionDetailsEdit.GrossWeightHtaF.Value == SystemConstant.YesNo.Letters.Yes)
            {
                axleWgts.ForEach(a =>
                {
                    a.MfgRating = -1;
                    a.NbrOfTires = -1;
                    a.TireRating = -1;
                    a.TireWidth = -1;
                    a.ReqWgtPerAxle = -1;
                    a.NormalLoad = -1;
                });
            }
            // Rebinding pushes the edited list back into the control, so the -1 values replace
            // what was shown.
            this.UCAxleDescriptionEdit.Data = axleWgts;
            this.UCAxleDescriptionEdit.DataBind();

        }

        /// <summary>
        /// Special weight makes the plate, VIN and unit number group boxes editable. Turning it off
        /// locks them and empties them, so true then false leaves all three blank and read-only.
        /// </summary>
        private void EnableDesableAxleVechicleDetails(bool IsSpecialWeight)
        {
            txtPlateNbrGroup.ReadOnly = !IsSpecialWeight;
            txtVinGroup.ReadOnly = !IsSpecialWeight;
            txtUnitNbrGroup.ReadOnly = !IsSpecialWeight;
            if (!IsSpecialWeight)
            {
                txtPlateNbrGroup.Text = string.Empty;
                txtVinGroup.Text = string.Empty;
                txtUnitNbrGroup.Text = string.Empty;
            }
        }

        #endregion

    }
}
