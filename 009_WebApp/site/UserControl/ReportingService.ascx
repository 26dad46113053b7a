<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ReportingService.ascx.cs" Inherits="WebApp.UserControl.ReportingService" %>
<asp:GridView ID="gvReportingService" runat="server" AutoGenerateColumns="false" DataKeyNames="SrvcPrvdrId" EmptyDataText="None">
    <Columns>
        <asp:BoundField DataField="SrvcPrvdrId" HeaderText="Service Provider Account" />
    </Columns>
</asp:GridView>
