<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCMobileCraneVCEInfo.ascx.cs" Inherits="PermitWebApp.UserControl.UCMobileCraneVCEInfo" %>
<asp:Label ID="lblBoomScoped" runat="server" Text="Boom Length Scoped (m)" />
<asp:TextBox ID="txtBoomScoped" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="ExtFilterTxtBoomScoped" runat="server" TargetControlID="txtBoomScoped" FilterType="Custom, Numbers" ValidChars="." />
<asp:Label ID="lblBoomScopedConfirm" runat="server" />
