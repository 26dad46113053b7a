<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="PermitDefinitionConditionView.ascx.cs" Inherits="PermitWebApp.UserControl.PermitDefinitionConditionView" %>
<asp:GridView ID="gvConditions" runat="server" AutoGenerateColumns="false">
    <Columns>
        <asp:BoundField DataField="CondId" HeaderText="Condition" />
    </Columns>
</asp:GridView>
