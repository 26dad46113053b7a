<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCPermitSFRuleGroup.ascx.cs" Inherits="PermitWebApp.UserControl.UCPermitSFRuleGroup" %>
<asp:GridView ID="gvRuleGroups" runat="server" AutoGenerateColumns="false" OnRowCommand="gvRuleGroups_RowCommand">
    <Columns>
        <asp:BoundField DataField="GroupId" HeaderText="Group" />
        <asp:TemplateField HeaderText="Field">
            <ItemTemplate>
                <asp:HiddenField ID="hfRuleGroup" runat="server" Value='<%# Eval("SerializePermitRuleGroupVo") %>' />
                <asp:TextBox ID="txtFieldId" runat="server" Text='<%# Eval("Rule.FieldId") %>' />
            </ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Required"><ItemTemplate><asp:CheckBox ID="chkRequired" runat="server" Checked='<%# Eval("Rule.Required") %>' /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Visible"><ItemTemplate><asp:CheckBox ID="chkVisible" runat="server" Checked='<%# Eval("Rule.Visible") %>' /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Enabled"><ItemTemplate><asp:CheckBox ID="chkEnabled" runat="server" Checked='<%# Eval("Rule.Enabled") %>' /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField><ItemTemplate><asp:LinkButton ID="lbtnRule" runat="server" CommandName="Rule" Text="Rule" CausesValidation="false" /></ItemTemplate></asp:TemplateField>
    </Columns>
</asp:GridView>
<asp:Button ID="btnAdd" runat="server" Text="Add Rule Group" OnClick="btnAdd_Click" CausesValidation="false" />
