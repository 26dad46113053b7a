<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ODOWPermitDefTab.ascx.cs" Inherits="PermitWebApp.UserControl.ODOWPermitDefTab" %>
<div class="transact-tabs">
    <asp:HyperLink ID="lnkPermitDefGeneral" runat="server" NavigateUrl="~/Permit/PermitDefinitionGeneral.aspx" Text="General" />
    <asp:HyperLink ID="lnkPermitDefFeeLogic" runat="server" NavigateUrl="~/Permit/PermitDefinitionFeeLogic.aspx" Text="Fees and Logic" />
</div>
