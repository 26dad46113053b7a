/*
 * Lists a permit type version's special-field rule groups in a grid, one row per group, with one
 * special-field rule per row and the group's rule group carried as a string in a hidden field. A
 * row command selects the row and raises EditsSelectedIndexChanged so that the page can open that
 * rule group in its editor. btnOk_Click then writes the editor's result back into the selected
 * row. Reading the rows renumbers the groups by their position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO.Vo;

namespace PermitWebApp.UserControl
{
    /// <summary>
    /// The special-field business rule groups of a permit type version as grid rows: what the group
    /// does to a special field (required, visible, enabled) and, opened in the page's rule editor
    /// through EditsSelectedIndexChanged, its rule group.
    /// </summary>
    public partial class UCPermitSFRuleGroup : System.Web.UI.UserControl
    {
        public delegate void EditsSelectedIndexChangedDelegate(object sender, PermitArgument e);

        public event EditsSelectedIndexChangedDelegate EditsSelectedIndexChanged;

        /// <summary>
        /// Not kept in view state; after a postback the rows, read through
        /// GetSpecialFieldBusinessRuleGroupVos, carry the values.
        /// </summary>
        public List<SpecialFieldBusinessRuleGroupVo> Data { get; set; }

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

        public override void DataBind()
        {
            // Each group shows only its first rule; a group with no rule gets an empty one, so the
            // row's controls bind without nulls.
            gvRuleGroups.DataSource = (Data ?? new List<SpecialFieldBusinessRuleGroupVo>()).Select(a => new
            {
                a.GroupId,
                a.SerializePermitRuleGroupVo,
                Rule = a.SpecialFieldBusinessRuleVos.FirstOrDefault() ?? new SpecialFieldBusinessRuleVo()
            }).ToList();
            gvRuleGroups.DataBind();
            // Each bind drops the selection, so an OK after a rebind writes nothing.
            gvRuleGroups.SelectedIndex = -1;
        }

        public List<SpecialFieldBusinessRuleGroupVo> GetSpecialFieldBusinessRuleGroupVos()
        {
            return gvRuleGroups.Rows.Cast<GridViewRow>().Select(row =>
            {
                SpecialFieldBusinessRuleGroupVo group = new SpecialFieldBusinessRuleGroupVo
                {
                    GroupId = row.RowIndex + 1,
                    SerializePermitRuleGroupVo = ((HiddenField)row.FindControl("hfRuleGroup")).Value
                };
                int fieldId;
                // A field id that is not a whole number gives a group with no rule, which DataBind
                // shows as an empty rule.
                if (int.TryParse(((TextBox)row.FindControl("txtFieldId")).Text, out fieldId))
                {
                    group.SpecialFieldBusinessRuleVos.Add(new SpecialFieldBusinessRuleVo
                    {
                        FieldId = fieldId,
                        Required = ((CheckBox)row.FindControl("chkRequired")).Checked,
                        Visible = ((CheckBox)row.FindControl("chkVisible")).Checked,
                        Enabled = ((CheckBox)row.FindControl("chkEnabled")).Checked
                    });
                }
                return group;
            }).ToList();
        }

        /// <summary>Puts the rule group of the editor into the group open in it.</summary>
        public void btnOk_Click(object sender, EventArgs e, WebApp.UserControl.UCPermitRuleGroup ruleGroup)
        {
            // With no row opened the editor's result is dropped, but the editor is still cleared.
            if (gvRuleGroups.SelectedIndex >= 0)
            {
                ((HiddenField)gvRuleGroups.Rows[gvRuleGroups.SelectedIndex].FindControl("hfRuleGroup")).Value = ruleGroup.Data;
            }
            ruleGroup.Data = null;
        }

        public void btnCancle_Click(object sender, EventArgs e, WebApp.UserControl.UCPermitRuleGroup ruleGroup)
        {
            ruleGroup.Data = null;
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Data = GetSpecialFieldBusinessRuleGroupVos();
            // Count is taken after the rows are read, so with 2 rows the new group gets 3, the
            // same number its position gives on the next read.
            Data.Add(new SpecialFieldBusinessRuleGroupVo { GroupId = Data.Count + 1 });
            DataBind();
        }

        protected void gvRuleGroups_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            GridViewRow row = (GridViewRow)((System.Web.UI.Control)e.CommandSource).NamingContainer;
            gvRuleGroups.SelectedIndex = row.RowIndex;
            if (EditsSelectedIndexChanged != null)
            {
                // Unlike UCPermitEdits, ExcludeParamCategory is left unset in the argument.
                EditsSelectedIndexChanged(this, new PermitArgument
                {
                    PermitCode = PermitCode,
                    PermitSequence = PermitSequence,
                    PermitRuleGroupVos = ((HiddenField)row.FindControl("hfRuleGroup")).Value
                });
            }
        }
    }
}
