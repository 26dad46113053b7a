<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCConditionLoad.ascx.cs" Inherits="PermitWebApp.UserControl.UCConditionLoad" %>
<asp:GridView ID="gvConditions" runat="server" AutoGenerateColumns="false">
    <Columns>
        <asp:TemplateField HeaderText="Load">
            <ItemTemplate><asp:CheckBox ID="chkSelect" runat="server" /></ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="EnText" HeaderText="Condition (English)" />
        <asp:BoundField DataField="FrText" HeaderText="Condition (French)" />
    </Columns>
</asp:GridView>
