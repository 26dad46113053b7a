<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCDocumentCollection.ascx.cs" Inherits="WebApp.UserControl.UCDocumentCollection" %>
<asp:GridView ID="gvDocumentCollection" runat="server" AutoGenerateColumns="false">
    <Columns>
        <asp:BoundField DataField="DocName" HeaderText="Document" />
        <asp:BoundField DataField="DocDesc" HeaderText="Description" />
        <asp:BoundField DataField="Status" HeaderText="Status" />
        <asp:BoundField DataField="DocumentRefNo" HeaderText="Reference" />
    </Columns>
</asp:GridView>
<asp:Button ID="btnScan" runat="server" Text="Scan" />
