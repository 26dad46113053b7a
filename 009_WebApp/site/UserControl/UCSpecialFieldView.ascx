<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCSpecialFieldView.ascx.cs" Inherits="PermitWebApp.UserControl.UCSpecialFieldView" %>
<asp:PlaceHolder ID="phFields" runat="server" />
