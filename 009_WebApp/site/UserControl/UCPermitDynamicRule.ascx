<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCPermitDynamicRule.ascx.cs" Inherits="PermitWebApp.UserControl.UCPermitDynamicRule" %>
<asp:TextBox ID="txtDynamicCode" runat="server" TextMode="MultiLine" Rows="6" Columns="80" />
