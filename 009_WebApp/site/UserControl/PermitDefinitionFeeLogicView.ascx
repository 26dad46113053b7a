<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="PermitDefinitionFeeLogicView.ascx.cs" Inherits="PermitWebApp.UserControl.PermitDefinitionFeeLogicView" %>
<asp:Label ID="lblPermitHeader" runat="server" />
