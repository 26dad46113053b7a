<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UcContactsInfo.ascx.cs" Inherits="PermitWebApp.UserControl.UcContactsInfo" %>
<asp:GridView ID="gvContacts" runat="server" AutoGenerateColumns="false" EmptyDataText="None">
    <Columns>
        <asp:BoundField DataField="ContactName" HeaderText="Contact Name" />
        <asp:BoundField DataField="BusPhone" HeaderText="Phone No." />
        <asp:BoundField DataField="BusPhoneExt" HeaderText="Ext." />
        <asp:BoundField DataField="CellPhone" HeaderText="Cell Phone No." />
        <asp:BoundField DataField="Fax" HeaderText="Fax No." />
        <asp:BoundField DataField="EmailId" HeaderText="E-mail" />
    </Columns>
</asp:GridView>
