<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCSingleRGVW.ascx.cs" Inherits="PermitWebApp.UserControl.UCSingleRGVW" %>
<asp:Label ID="lblRgvw" runat="server" Text="Registered Gross Vehicle Weight (kg)" />
<asp:TextBox ID="txtRgvw" runat="server" />
<ajaxToolkit:FilteredTextBoxExtender ID="ExtFilterTxtRgvw" runat="server" TargetControlID="txtRgvw" FilterType="Numbers" />
<asp:Label ID="lblRgvwConfirm" runat="server" />
