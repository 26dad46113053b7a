<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="PermitDefinitionGeneralView.ascx.cs" Inherits="PermitWebApp.UserControl.PermitDefinitionGeneralView" %>
<asp:Label ID="lblPermitHeader" runat="server" />
<asp:GridView ID="gvProperties" runat="server" AutoGenerateColumns="false">
    <Columns>
        <asp:BoundField DataField="PropertyId" HeaderText="Property" />
        <asp:BoundField DataField="PropertyValue" HeaderText="Value" />
    </Columns>
</asp:GridView>
