<%@ Page Title="Ledger Report" Language="C#" MasterPageFile="~/ODOWMaster.Master" AutoEventWireup="true" CodeBehind="LedgerReport.aspx.cs" Inherits="PermitWebApp.Ledger_Report.LedgerReport" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ValidationSummary ID="ValidationSummary" runat="server" />
    <asp:CustomValidator ID="CustomValidator" runat="server" Display="None" OnServerValidate="CustomValidator_ServerValidate" />
    <h2><asp:Label ID="lblHeader" runat="server" Text="<%$ Resources:Text, ttlLedgerReport %>" /></h2>
    <asp:Label ID="lblHeaderTitle" runat="server" />
    <asp:Panel ID="pnlSearchRenewal" runat="server">
        <div>
            <asp:Label ID="lblReportType" runat="server" AssociatedControlID="ddlReportType" Text="Report Type" />
            <asp:DropDownList ID="ddlReportType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlReportType_SelectedIndexChanged" />
        </div>
        <div>
            <asp:Label ID="lblServiceLoc" runat="server" AssociatedControlID="ddlOfficeID" Text="Service Location" />
            <asp:DropDownList ID="ddlOfficeID" runat="server" />
        </div>
        <div id="divFromToDate" runat="server" visible="false">
            <asp:Label ID="lblFromDT" runat="server" AssociatedControlID="txtFromDT" Text="<%$ Resources:Text, FromDtLbl %>" />
            <asp:TextBox ID="txtFromDT" runat="server" MaxLength="10" />
            <ajaxToolkit:FilteredTextBoxExtender ID="ExpDateFltExt" runat="server" TargetControlID="txtFromDT" FilterType="Custom, Numbers" ValidChars="/" />
            <ajaxToolkit:CalendarExtender ID="ClExtFromDT" runat="server" TargetControlID="txtFromDT" />
            <ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender3" runat="server" TargetControlID="txtFromDT" WatermarkText="DD/MM/YYYY" />
            <asp:Label ID="lblToDate" runat="server" AssociatedControlID="txtToDate" Text="<%$ Resources:Text, lblTodate %>" />
            <asp:TextBox ID="txtToDate" runat="server" MaxLength="10" />
            <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender1" runat="server" TargetControlID="txtToDate" FilterType="Custom, Numbers" ValidChars="/" />
            <ajaxToolkit:CalendarExtender ID="ExpDatetxtExpiryTo" runat="server" TargetControlID="txtToDate" />
            <ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender1" runat="server" TargetControlID="txtToDate" WatermarkText="DD/MM/YYYY" />
        </div>
        <div id="divPaymentDate" runat="server">
            <asp:Label ID="lblPaymentDT" runat="server" AssociatedControlID="txtPaymentDate" Text="<%$ Resources:Text, lblPaymentDate %>" />
            <asp:TextBox ID="txtPaymentDate" runat="server" MaxLength="10" />
            <ajaxToolkit:FilteredTextBoxExtender ID="fltePaymentDate" runat="server" TargetControlID="txtPaymentDate" FilterType="Custom, Numbers" ValidChars="/" />
            <ajaxToolkit:CalendarExtender ID="CalendarExtender1" runat="server" TargetControlID="txtPaymentDate" />
            <ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender2" runat="server" TargetControlID="txtPaymentDate" WatermarkText="DD/MM/YYYY" />
        </div>
        <div>
            <asp:Label ID="lblElecDelType" runat="server" AssociatedControlID="ddlElecDelType" Text="Delivery" />
            <asp:DropDownList ID="ddlElecDelType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlElecDelType_SelectedIndexChanged" />
        </div>
        <div id="divEmail" runat="server" visible="false">
            <span id="spnAsterisk" runat="server">*</span>
            <asp:Label ID="lblEmail" runat="server" AssociatedControlID="txtEmail" Text="<%$ Resources:Text, lblEmail %>" />
            <asp:TextBox ID="txtEmail" runat="server" MaxLength="100" />
        </div>
    </asp:Panel>
    <table id="ButtonTable" runat="server">
        <tr>
            <td>
                <asp:Button ID="ProceedBtn" runat="server" Text="Proceed" OnClick="ProceedBtn_Click" />
                <asp:Button ID="RefreshBtn" runat="server" Text="Refresh" CausesValidation="false" OnClick="RefreshBtn_Click" />
                <asp:Button ID="QuitBtn" runat="server" Text="Quit" CausesValidation="false" OnClick="QuitBtn_Click" />
                <asp:Button ID="btnHelp" runat="server" Text="Help" CausesValidation="false" />
            </td>
        </tr>
    </table>
</asp:Content>
