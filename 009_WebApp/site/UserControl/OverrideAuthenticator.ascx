<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="OverrideAuthenticator.ascx.cs" Inherits="WebApp.UserControl.OverrideAuthenticator" %>
<div class="override">
    <asp:Label ID="lblErrors" runat="server" />
    <asp:TextBox ID="txtUserId" runat="server" placeholder="Supervisor user ID" />
    <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" placeholder="Password" />
    <asp:Button ID="btnAuthenticate" runat="server" Text="Override" CausesValidation="false" OnClick="btnAuthenticate_Click" />
    <asp:Label ID="lblResult" runat="server" />
</div>
