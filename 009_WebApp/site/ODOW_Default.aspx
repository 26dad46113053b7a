<%@ Page Title="Oversize/Overweight Permits" Language="C#" MasterPageFile="~/ODOWMaster.Master" AutoEventWireup="true" CodeBehind="ODOW_Default.aspx.cs" Inherits="WebApp.ODOW_Default" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Label ID="MessageLbl" runat="server" Text="Welcome to Oversize/Overweight Permits." />
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <asp:TextBox ID="TextBox1" runat="server" style="display:none" />
    <asp:CustomValidator ID="CustomValidator1" runat="server" Display="None" />
    <table id="tblConfirmation" runat="server" visible="false">
        <tr>
            <td>Your payment has been received. Thank you.</td>
        </tr>
        <tr>
            <td>
                <asp:Button ID="btnCont" runat="server" Text="Continue" OnClick="btnCont_Click" />
                <asp:Button ID="btnSignOut" runat="server" Text="Sign out" OnClick="btnSignOut_Click" />
            </td>
        </tr>
    </table>
</asp:Content>
