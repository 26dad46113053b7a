/*
 * Holds the load-panel part of the permit definition page: a reset that unchecks its four radio
 * options, plus fields for logging, rule parameters, a source template for a class whose Verify
 * method returns a DateTime, a status lookup and the code for hand-loaded permits.
 */
using GenUtil.Util;
using GenServiceLayer;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenUtil.Dto.CodeTable;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.P19;
using GenUtil.Exceptions.OO;
using GenUtil.Dto.WorkflowProcess;
namespace PermitWebApp.Permit
{
    public partial class PermitDefinitionGeneral : McsPage
    {
        /// <summary>
        /// Setting each Checked to false leaves no load option selected at all, rather than falling
        /// back to a default choice.
        /// </summary>
        protected void ResetLoadPanel()
        {
            rdoLoadPanelOpt0.Checked = false;
            rdoLoadPanelOpt1.Checked = false;
            rdoLoadPanelOpt2.Checked = false;
            rdoLoadPanelOpt3.Checked = false;
        }

        private static AppLogger logger = new AppLogger(typeof(PermitDefinitionGeneral));

        /// <summary>
        /// Instance field, so each page object starts with its own empty parameter list.
        /// </summary>
        private List<PermitRuleParamVo> parameters = new List<PermitRuleParamVo>();

        /* 
         * token: 
         * func_var_declaration -- define variables 
         * fun_code -- evaluation formula.
         */
        private string code = @"
                using System;

                namespace Dynamic.Code
                {
                    public class DynamicCode
                    {
                        func_var_declaration
                        public DateTime Verify()
                        {
                            func_code
                        }
                    }
                }
            ";

        /// <summary>
        /// Static, so one dictionary is shared by every page instance; readonly fixes only the
        /// reference, and entries can still be added or changed.
        /// </summary>
        private static readonly Dictionary<string, string> StatusDictionary = new Dictionary<string, string>();
        //Other (hand loaded permits)
        private static readonly string OtherLoadCode = "OTR";

    }
}
