<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCPermitEdits.ascx.cs" Inherits="PermitWebApp.UserControl.UCPermitEdits" %>
<asp:GridView ID="gvEdits" runat="server" AutoGenerateColumns="false" OnRowCommand="gvEdits_RowCommand">
    <Columns>
        <asp:TemplateField HeaderText="Edit Type"><ItemTemplate><asp:TextBox ID="txtEditType" runat="server" Text='<%# Eval("EditType") %>' /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Status"><ItemTemplate><asp:TextBox ID="txtEditStatus" runat="server" Text='<%# Eval("EditStatus") %>' /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="English Message"><ItemTemplate><asp:TextBox ID="txtMessageE" runat="server" Text='<%# Eval("MessageE") %>' /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="French Message"><ItemTemplate><asp:TextBox ID="txtMessageF" runat="server" Text='<%# Eval("MessageF") %>' /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Condition">
            <ItemTemplate>
                <asp:HiddenField ID="hfRuleGroup" runat="server" Value='<%# Eval("SerializePermitRuleGroupVo") %>' />
                <asp:HiddenField ID="hfDynamicCode" runat="server" Value='<%# Eval("DynamicCode") %>' />
                <asp:LinkButton ID="lbtnCondition" runat="server" CommandName="Condition" Text="Condition" CausesValidation="false" />
                <asp:LinkButton ID="lbtnDynamic" runat="server" CommandName="Dynamic" Text="Dynamic Code" CausesValidation="false" />
            </ItemTemplate>
        </asp:TemplateField>
        <asp:TemplateField HeaderText="Delete"><ItemTemplate><asp:CheckBox ID="chkDelete" runat="server" /></ItemTemplate></asp:TemplateField>
    </Columns>
</asp:GridView>
<asp:Button ID="btnAdd" runat="server" Text="Add Edit" OnClick="btnAdd_Click" CausesValidation="false" />
<asp:Button ID="btnDelete" runat="server" Text="Delete Edits" OnClick="btnDelete_Click" CausesValidation="false" />
