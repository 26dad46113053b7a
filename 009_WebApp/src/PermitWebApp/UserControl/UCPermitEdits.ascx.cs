/*
 * Shows a permit type version's edits in a grid whose rows hold the typed values, with each row's
 * rule group and dynamic code carried as strings in hidden fields. A row command selects the row
 * and raises an event that the page uses to open that row's data in an editor. The page's OK
 * handlers then write the editor's result back into the selected row. Add and delete first rebuild
 * the list from the rows so that typed values survive the rebind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO.Vo;

namespace PermitWebApp.UserControl
{
    /// <summary>
    /// The edits of a permit type version as grid rows; a row's condition (rule group) or dynamic
    /// code is opened in the page's editors through the events, and written back by btnOk_Click /
    /// btnOkDE_Click.
    /// </summary>
    public partial class UCPermitEdits : System.Web.UI.UserControl
    {
        public delegate void EditsSelectedIndexChangedDelegate(object sender, PermitArgument e);
        public delegate void EditsDynamicCodeChangedDelegate(object sender, PermitArgument e);
        public delegate void EditDeleteClickedDelegate(object sender);

        public event EditsSelectedIndexChangedDelegate EditsSelectedIndexChanged;
        public event EditsDynamicCodeChangedDelegate EditsDynamicCodeIndexChanged;
        public event EditDeleteClickedDelegate EditDeleteClicked;

        /// <summary>
        /// Not kept in view state, so it is empty on a postback until set; the grid rows, read
        /// through GetPermitEditsDtoVos, carry the values between requests.
        /// </summary>
        public List<PermitEditsDtoVo> Data { get; set; }

        /// <summary>When set, the row open in an editor is no longer marked.</summary>
        public bool ClearSelection { get; set; }

        /// <summary>
        /// Kept in view state so it survives postbacks and can be passed to the editors in
        /// gvEdits_RowCommand.
        /// </summary>
        public string PermitCode
        {
            get { return (string)ViewState["PermitCode"]; }
            set { ViewState["PermitCode"] = value; }
        }

        public int PermitSequence
        {
            get { return ViewState["PermitSequence"] == null ? 0 : (int)ViewState["PermitSequence"]; }
            set { ViewState["PermitSequence"] = value; }
        }

        /// <summary>
        /// A null Data binds an empty grid rather than failing.
        /// </summary>
        public override void DataBind()
        {
            gvEdits.DataSource = Data ?? new List<PermitEditsDtoVo>();
            gvEdits.DataBind();
            // Applied after binding, so the row marked for an editor is dropped only when asked,
            // e.g. after a delete.
            if (ClearSelection)
            {
                gvEdits.SelectedIndex = -1;
            }
        }

        public List<PermitEditsDtoVo> GetPermitEditsDtoVos()
        {
            // One edit per grid row, in row order; the rule group and dynamic code come back as
            // the strings stored in the row's hidden fields.
            return gvEdits.Rows.Cast<GridViewRow>().Select(row => new PermitEditsDtoVo
            {
                EditType = ((TextBox)row.FindControl("txtEditType")).Text.Trim(),
                EditStatus = ((TextBox)row.FindControl("txtEditStatus")).Text.Trim(),
                MessageE = ((TextBox)row.FindControl("txtMessageE")).Text.Trim(),
                MessageF = ((TextBox)row.FindControl("txtMessageF")).Text.Trim(),
                SerializePermitRuleGroupVo = ((HiddenField)row.FindControl("hfRuleGroup")).Value,
                DynamicCode = ((HiddenField)row.FindControl("hfDynamicCode")).Value
            }).ToList();
        }

        /// <summary>Puts the rule group of the editor into the row open in it.</summary>
        public void btnOk_Click(object sender, EventArgs e, WebApp.UserControl.UCPermitRuleGroup ruleGroup)
        {
            // SelectedIndex is -1 when no row was opened; the result is then dropped, but the
            // editor is still cleared.
            if (gvEdits.SelectedIndex >= 0)
            {
                ((HiddenField)gvEdits.Rows[gvEdits.SelectedIndex].FindControl("hfRuleGroup")).Value = ruleGroup.Data;
            }
            ruleGroup.Data = null;
        }

        public void btnCancle_Click(object sender, EventArgs e, WebApp.UserControl.UCPermitRuleGroup ruleGroup)
        {
            ruleGroup.Data = null;
        }

        /// <summary>Puts the dynamic code of the editor into the row open in it.</summary>
        public void btnOkDE_Click(object sender, EventArgs e, UCPermitDynamicRule dynamicRule)
        {
            if (gvEdits.SelectedIndex >= 0)
            {
                ((HiddenField)gvEdits.Rows[gvEdits.SelectedIndex].FindControl("hfDynamicCode")).Value = dynamicRule.GetPermitDynamicRuleDtoVO().DynamicCode;
            }
        }

        public void btnCancleDE_Click(object sender, EventArgs e, UCPermitDynamicRule dynamicRule)
        {
            dynamicRule.Data = null;
        }

        /// <summary>
        /// Reads the rows before adding, so text typed since the last bind is kept; with 2 rows the
        /// grid rebinds with 3, the last one blank.
        /// </summary>
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Data = GetPermitEditsDtoVos();
            Data.Add(new PermitEditsDtoVo());
            DataBind();
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {
            // The list comes from the same rows in the same order, so index i matches row i; with
            // 3 rows and row 1 checked, rows 0 and 2 remain.
            Data = GetPermitEditsDtoVos().Where((edit, i) => !((CheckBox)gvEdits.Rows[i].FindControl("chkDelete")).Checked).ToList();
            // Row indices shift after a delete, so a kept selection could point at a different
            // edit.
            ClearSelection = true;
            DataBind();
            if (EditDeleteClicked != null)
            {
                EditDeleteClicked(this);
            }
        }

        protected void gvEdits_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // The button's naming container is its grid row, which gives the row's index and
            // hidden fields.
            GridViewRow row = (GridViewRow)((System.Web.UI.Control)e.CommandSource).NamingContainer;
            // Marking the row is what lets btnOk_Click and btnOkDE_Click later write back into it.
            gvEdits.SelectedIndex = row.RowIndex;
            PermitArgument argument = new PermitArgument
            {
                PermitCode = PermitCode,
                PermitSequence = PermitSequence,
                ExcludeParamCategory = "",
                PermitRuleGroupVos = ((HiddenField)row.FindControl("hfRuleGroup")).Value,
                PermitDynamicRuleDtoVOData = new PermitDynamicRuleDtoVO { DynamicCode = ((HiddenField)row.FindControl("hfDynamicCode")).Value }
            };
            // "Condition" opens the rule group and "Dynamic" the dynamic code; any other command
            // only selects the row.
            if (e.CommandName == "Condition" && EditsSelectedIndexChanged != null)
            {
                EditsSelectedIndexChanged(this, argument);
            }
            else if (e.CommandName == "Dynamic" && EditsDynamicCodeIndexChanged != null)
            {
                EditsDynamicCodeIndexChanged(this, argument);
            }
        }
    }
}
