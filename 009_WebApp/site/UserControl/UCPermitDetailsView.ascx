<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCPermitDetailsView.ascx.cs" Inherits="PermitWebApp.UserControl.UCPermitDetailsView" %>
<table class="confirm">
    <tr><td>Account No.</td><td><asp:Label ID="lblAccountNo" runat="server" /></td></tr>
    <tr><td>Legal Name</td><td><asp:Label ID="lblLegalName" runat="server" /></td></tr>
    <tr><td>Permit Type</td><td><asp:Label ID="lblPermitCode" runat="server" /></td></tr>
    <tr><td>Start Date</td><td><asp:Label ID="lblStartDate" runat="server" /></td></tr>
    <tr><td>End Date</td><td><asp:Label ID="lblEndDate" runat="server" /></td></tr>
    <tr><td>No. of Permits</td><td><asp:Label ID="lblNoOfPermits" runat="server" /></td></tr>
    <tr><td>Exemption Code</td><td><asp:Label ID="lblExemptionCode" runat="server" /></td></tr>
    <tr><td>Bilingual</td><td><asp:Label ID="lblBilingual" runat="server" /></td></tr>
    <tr><td>Farm Plated Vehicle</td><td><asp:Label ID="lblFarmPlatedVeh" runat="server" /></td></tr>
    <tr><td>Comments</td><td><asp:Label ID="lblComments" runat="server" /></td></tr>
    <tr><td>Special Fields</td><td><asp:Label ID="lblSpecialFields" runat="server" /></td></tr>
</table>
