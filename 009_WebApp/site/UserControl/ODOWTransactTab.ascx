<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ODOWTransactTab.ascx.cs" Inherits="WebApp.UserControl.ODOWTransactTab" %>
<div class="transact-tabs">
    <asp:LinkButton ID="lnkpermit" runat="server" CommandName="permit" OnCommand="Tab_Command" CausesValidation="false" Text="General" />
    <asp:LinkButton ID="lnkloaddimension" runat="server" CommandName="loaddimension" OnCommand="Tab_Command" CausesValidation="false" Text="Load/Dimension" />
    <asp:LinkButton ID="lnkbilling" runat="server" CommandName="billing" OnCommand="Tab_Command" CausesValidation="false" Text="Billing" />
</div>
