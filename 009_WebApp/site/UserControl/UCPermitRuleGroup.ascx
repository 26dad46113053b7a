<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCPermitRuleGroup.ascx.cs" Inherits="WebApp.UserControl.UCPermitRuleGroup" %>
<asp:TextBox ID="txtRuleGroup" runat="server" TextMode="MultiLine" Rows="4" Columns="80" />
