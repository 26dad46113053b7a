/*
 * Fills the dependent drop-downs of the load dimension page. For the selected load category,
 * loadSubCategory lists the allowed sub-categories, load types and equipment types, each
 * defaulting to its first item. When hdnPermLoadChartId holds an id, it reselects the saved
 * chart's values. It also restores make, serial and model numbers for the equipment types listed
 * in GUIDANCE_TYPE.
 */
using System;
using System.Linq;
using System.Web.UI;
using GenUtil.Dto.OO.Respository;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.service;
using GenUtil.Dto;
using PermitServiceLayer.Util;
using GenUtil.Dto.OO;
using System.Collections.Generic;
using PermitUIOutbound.OO.Service;
using PermitServiceLayer.BusLayer;
using GenUtil.Dto.OO.Vo;
using GenServiceLayer.service;
using GenServiceLayer.Util;

namespace PermitWebApp.LoadDimension
{
    public partial class LoadDimensionDetails : McsPage
    {
        protected void btnSubmit_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
            }
        }

    
        /// <summary>
        /// The incoming subcatList is narrowed to the codes allowed for the category before it is
        /// bound.
        /// </summary>
        private void loadSubCategory(List<CodeTableDto> subcatList)
        {
            string loadCategory = ddlLoadCategory.SelectedValue.Trim();
            CodeTableDto subcat;
            CodeTableDto loadTypeAn;
            CodeTableDto equipType;
            CodeTableDto loadTypePr;
            string subCategory = string.Empty;
            string loadType = string.Empty;
            string equipmentType = string.Empty;            
            // A non-empty hidden id is parsed with int.Parse, which throws FormatException if the
            // value is not numeric.
            if (!hdnPermLoadChartId.Value.Trim().Equals(String.Empty))
            {
                PermitLoadChartVo loadChart = new LoadDimensionService().GetLoadChartById(int.Parse(hdnPermLoadChartId.Value.Trim()));
                subCategory = loadChart.LoadChartVal.LoadSubCategory;
                loadType = loadChart.LoadChartVal.ALoadType;
                equipmentType = loadChart.LoadChartVal.EquipType;
            }
            // For the non-mobile category, the make, serial and model boxes are disabled, and the
            // equipment list is bound from the full code table in sort order. The load type list
            // is not refilled on this branch.
            if (loadCategory.Equals(ODOWConstants.ANNUAL_NON_MOBILE))
            {
                txtMake.Enabled = false;
                txtSerialNo.Enabled = false;
                txtModelNo.Enabled = false;
                List<String> list = ODOWConstants.ANNUAL_NON_MOBILE_LOAD_SUB_CAT;
                // Codes match case-insensitively by comparing upper-case forms, so "ab" keeps an
                // entry coded "AB".
                subcatList = subcatList.FindAll(t => list.Any(a => a.ToUpper() == t.TableCode.ToUpper()));
                ddlLoadSubCategory.Items.Clear();
                ddlLoadSubCategory.Items.AddRange(
                    PageControllerForPermit.getCodeTableService().getCodeTableListItems(ODOWConstants.ODOW_ANNUAL_LOAD_SUBCAT, subcatList, ApplicationSettings.AppLangage, t => t.TableCode, t => t.TableE, t => t.TableF).ToArray());
                if (ddlLoadSubCategory.Items.Count > 0)
                    ddlLoadSubCategory.SelectedIndex = 0;
                // The equipment list holds every equipment type; a saved chart's type is reselected below.
                List<CodeTableDto> codeTableLists = PageControllerForPermit.getCodeTableService().getCodeTableData(ODOWConstants.ODOW_ANNUAL_MOB_OO_EQUIP_TYPE);
                ddlEquipmentType.Items.Clear();
                ddlEquipmentType.DataSource = codeTableLists;
                ddlEquipmentType.DataBindingWithSortOrder(ApplicationSettings.AppLangage);
                if (ddlEquipmentType.Items.Count > 0)
                    ddlEquipmentType.SelectedIndex = 0;

            }
            else
            {
                List<String> list = ODOWConstants.ANNUAL_MOBILE_LOAD_SUB_CAT;
                subcatList = subcatList.FindAll(t => list.Any(a => a.ToUpper() == t.TableCode.ToUpper()));
                ddlLoadSubCategory.Items.Clear();
                ddlLoadSubCategory.Items.AddRange(
                    PageControllerForPermit.getCodeTableService().getCodeTableListItems(ODOWConstants.ODOW_ANNUAL_LOAD_SUBCAT, subcatList, ApplicationSettings.AppLangage, t => t.TableCode, t => t.TableE, t => t.TableF).ToArray());
                if (ddlLoadSubCategory.Items.Count > 0)
                    ddlLoadSubCategory.SelectedIndex = 0;
                // Each entry has the form "X = text". The selectors take character 0 as the value
                // and the text from index 4 for both languages, so "A = Fixed Mass" becomes value
                // "A" with text "Fixed Mass".
                List<String> loadTypeList = new List<String> { "A = Fixed Mass", "P = Permit Vehicle" };
                ddlLoadType.Items.Clear();
                ddlLoadType.Items.AddRange(
                    PageControllerForPermit.getCodeTableService().getCodeTableListItems(ODOWConstants.ODOW_ANNUAL_LOAD_TYPE, loadTypeList, ApplicationSettings.AppLangage, t => t.Substring(0, 1), t => t.Substring(4), t => t.Substring(4)).ToArray());
                if (ddlLoadType.Items.Count > 0)
                    ddlLoadType.SelectedIndex = 0;


                // Here the code is two characters and the text starts at index 5, so "LI = LIQUID"
                // becomes value "LI" with text "LIQUID".
                String[] mobileEquipTypeList = new String[] { "LI = LIQUID", "DR = DRY", "DU = DUMP TRUCKS","SI = FIXED MASS","NO = NON-VEHICLE" };
                ddlEquipmentType.Items.Clear();
                ddlEquipmentType.Items.AddRange(
                    PageControllerForPermit.getCodeTableService().getCodeTableListItems(ODOWConstants.ODOW_ANNUAL_MOB_OO_EQUIP_TYPE, mobileEquipTypeList, ApplicationSettings.AppLangage, t => t.Substring(0, 2), t => t.Substring(5), t => t.Substring(5)).ToArray());
                if (ddlEquipmentType.Items.Count > 0)
                    ddlEquipmentType.SelectedIndex = 0;
            }
            // The saved sub-category is looked up case-insensitively in the full code table. It is
            // then selected, with a selector that takes the first two characters of the item
            // values.
            if (!subCategory.Trim().Equals(String.Empty))
            {
                subcat = PageControllerForPermit.getCodeTableService().getCodeTableData(ODOWConstants.ODOW_ANNUAL_LOAD_SUBCAT).Find(a => a.TableCode.ToUpper().ToString() == subCategory.ToUpper().ToString());
                ddlLoadSubCategory.SetSelectedValue(s => s.Substring(0, 2), subcat.TableCode);
            }
            if (!loadType.Trim().Equals(String.Empty))
            {
                loadTypeAn = PageControllerForPermit.getCodeTableService().getCodeTableData(ODOWConstants.ODOW_ANNUAL_LOAD_TYPE).Find(a => a.TableCode.ToUpper().ToString() == loadType.ToUpper().ToString());
                ddlLoadType.SetSelectedValue(s => s.Substring(0, 1), loadTypeAn.TableCode);
            }
            if (!equipmentType.Trim().Equals(String.Empty))
            {
                equipType = PageControllerForPermit.getCodeTableService().getCodeTableData(ODOWConstants.ODOW_ANNUAL_MOB_OO_EQUIP_TYPE).Find(a => a.TableCode.ToUpper().ToString() == equipmentType.ToUpper().ToString()); ;
                ddlEquipmentType.SetSelectedValue(s => s.Substring(0, 2), equipType.TableCode);
            }
            // The chart is fetched again, and make, serial and model are copied only when the
            // saved equipment type exactly equals a GUIDANCE_TYPE entry; the loop stops at the
            // first match.
            if (!hdnPermLoadChartId.Value.Trim().Equals(String.Empty))
            {
                PermitLoadChartVo loadChart = new LoadDimensionService().GetLoadChartById(int.Parse(hdnPermLoadChartId.Value.Trim()));
                foreach (String equipmentList in ODOWConstants.GUIDANCE_TYPE)
                {
                    if (equipmentType.Equals(equipmentList))
                    {
                        txtMake.Text = loadChart.LoadChartVal.Make;
                        txtSerialNo.Text = loadChart.LoadChartVal.SerialNbr;
                        txtModelNo.Text = loadChart.LoadChartVal.ModelNbr;
                        break;
                    }
                }
            }
        }        
    }
}
