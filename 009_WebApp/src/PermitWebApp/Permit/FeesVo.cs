/*
 * Holds one fee entry's editable values, with defaults of "F" for category and operation, and
 * supplies the option lists its dropdowns need. Each list property builds its items on the first
 * read that finds its cache empty and keeps them in an instance field, so later reads on the same
 * object make no service calls. Operation and category options come from code tables. Fixed and
 * dynamic fee-type options come from the permit fee service, labelled in the session user's
 * language.
 */
using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo.Common;
using GenUtil.Util;
using Newtonsoft.Json;
using PermitServiceLayer.Service;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PermitWebApp.Permit
{
    public class FeesVo
    {
        public string FeeCategory { get { return feeCategory; } set { feeCategory = value; } }
        public string FeeOperation { get { return feeOperation; } set { feeOperation = value; } }
        public string FixedFeeType { get { return fixedFeeType; } set { fixedFeeType = value; } }
        public string DynamicFeetype { get { return dynamicFeetype; } set { dynamicFeetype = value; } }
        /// <summary>
        /// New entries start with category and operation "F" and no fee type, so a blank row has
        /// these preselected.
        /// </summary>
        private string feeCategory = "F";
        private string feeOperation = "F";
        private string fixedFeeType = "";
        private string dynamicFeetype = "";
        public DateTime EffDt
        {
            get { return effDt; }
            set { effDt = value; }
        }
        public string EffDtStr
        {
            get { return effDtStr; }
            set { effDtStr = value; }
        }
        public DateTime ExpDt
        {
            get { return expDt; }
            set { expDt = value; }
        }
        public string ExpDtStr
        {
            get { return expDtStr; }
            set { expDtStr = value; }
        }
        public decimal? FeeAmt
        {
            get { return feeAmt; }
            set { feeAmt = value; }
        }
        public string FeeLogic
        {
            get { return feeLogic; }
            set { feeLogic = value; }
        }
        public bool DeleteChk
        {
            get { return deleteChk; }
            set { deleteChk = value; }
        }

        private DateTime effDt;
        private DateTime expDt;
        private string effDtStr;
        private string expDtStr;
        private decimal? feeAmt;
        private string feeLogic;
        private bool deleteChk;

        /// <summary>
        /// Cache for the operation options; replaced by the filled dropdown's item collection on
        /// first use.
        /// </summary>
        private ListItemCollection feeOperations = new ListItemCollection();
        public ListItemCollection FeeOperations
        {
            get
            {
                // The empty check is the only cache test, so if the "FEEOPR" code table yields no
                // items, every later read queries it again.
                if (feeOperations.Count == 0)
                {
                    // The throwaway dropdown exists only so the shared fill helper can load the
                    // items, which are then kept without the control.
                    DropDownList ddl = new DropDownList();
                    List<CodeTableDto> list = GenServiceFactory.getCodeTableService().getAllCodeTable("FEEOPR");
                    AppUtil.fillDropdownlistWithoutCode(ddl, list, false, true);
                    feeOperations = ddl.Items;
                }
                return feeOperations;
            }
        }
        private ListItemCollection feeCategorys = new ListItemCollection();
        public ListItemCollection FeeCategorys
        {
            get
            {
                // Same lazy pattern as the operation list, reading the "FEECAT" code table
                // instead.
                if (feeCategorys.Count == 0)
                {
                    DropDownList ddl = new DropDownList();
                    List<CodeTableDto> list = GenServiceFactory.getCodeTableService().getAllCodeTable("FEECAT");
                    AppUtil.fillDropdownlistWithoutCode(ddl, list, false, true);
                    feeCategorys = ddl.Items;
                }
                return feeCategorys;
            }
        }

        private ListItemCollection fixedFeeTypes = new ListItemCollection();
        public ListItemCollection FixedFeeTypes
        {
            get
            {
                if (fixedFeeTypes.Count == 0)
                {
                    // The blank item goes in first, so after the first read the count is at least
                    // 1 and the service is not asked again, even when it returns no fee types.
                    fixedFeeTypes.Add(new ListItem("", ""));
                    SessionContext sc = UtilSettings.SessionContext;
                    // Only fee types returned for operation "F" are offered here; the dynamic list
                    // asks for "D".
                    List<CdPermitFeeTypeDto> cdPermitFeeTypeDtos = odowServiceLocator.getPermitDefFeeService().getCdPermitFeeTypeDtosByFeeOperation("F");
                    foreach (CdPermitFeeTypeDto cdPermitFeeTypeDto in cdPermitFeeTypeDtos)
                    {
                        // The label is the trimmed English description when the preference is
                        // exactly "E", and the trimmed French one for any other value; the option
                        // value is the fee type code.
                        fixedFeeTypes.Add(new ListItem(
                            sc.UserLanguagePref.Equals("E") ? cdPermitFeeTypeDto.FeeDescE.Trim() : cdPermitFeeTypeDto.FeeDescF.Trim(),
                            cdPermitFeeTypeDto.FeeType));
                    }
                }
                return fixedFeeTypes;
            }
        }
        private ListItemCollection dynamicFeeTypes = new ListItemCollection();
        public ListItemCollection DynamicFeeTypes
        {
            get
            {
                if (dynamicFeeTypes.Count == 0)
                {
                    SessionContext sc = UtilSettings.SessionContext;
                    // As with the fixed list, the leading blank item keeps the count above zero,
                    // so a later read never queries again.
                    dynamicFeeTypes.Add(new ListItem("", ""));
                    List<CdPermitFeeTypeDto> cdPermitFeeTypeDtos = odowServiceLocator.getPermitDefFeeService().getCdPermitFeeTypeDtosByFeeOperation("D");
                    foreach (CdPermitFeeTypeDto cdPermitFeeTypeDto in cdPermitFeeTypeDtos)
                    {
                        dynamicFeeTypes.Add(new ListItem(
                            sc.UserLanguagePref.Equals("E") ? cdPermitFeeTypeDto.FeeDescE.Trim() : cdPermitFeeTypeDto.FeeDescF.Trim(),
                            cdPermitFeeTypeDto.FeeType));
                    }
                }
                return dynamicFeeTypes;
            }
        }
    }
}
