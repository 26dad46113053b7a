<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BridgeWegCal.aspx.cs" Inherits="WebApp.LoadDimension.BridgeWegCal" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
        <ajaxToolkit:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" />
        <asp:ValidationSummary ID="ValidationSummary" runat="server" />
        <asp:CustomValidator ID="DisAxlVal" runat="server" Display="None" OnServerValidate="DisAxlVal_ServerValidate" />
        <asp:Panel ID="HdPnl" runat="server">Bridge Formula Weight</asp:Panel>
        <asp:Panel ID="BrFrWgCalPnl" runat="server">
            <asp:Label ID="DisLbl" runat="server" Text="Axle spread" AssociatedControlID="DisFtTxt" />
            <asp:TextBox ID="DisFtTxt" runat="server" MaxLength="4" />
            <asp:Label ID="Label1" runat="server" Text="ft" />
            <asp:TextBox ID="DisInTxt" runat="server" MaxLength="2" />
            <asp:Label ID="Label2" runat="server" Text="in" />
            <br />
            <asp:Label ID="AxleLbl" runat="server" Text="Number of axles" AssociatedControlID="AxleTxt" />
            <asp:TextBox ID="AxleTxt" runat="server" MaxLength="2" />
            <br />
            <asp:Label ID="MaxWgLbl" runat="server" Text="Bridge formula weight" AssociatedControlID="MaxWgTxt" />
            <asp:TextBox ID="MaxWgTxt" runat="server" ReadOnly="true" />
            <asp:Label ID="Label3" runat="server" Text="lb" />
            <br />
            <asp:Button ID="CalBtn" runat="server" Text="Calculate" OnClick="CalBtn_Click" />
            <asp:Button ID="RefreshBtn" runat="server" Text="Refresh" OnClick="RefreshBtn_Click" CausesValidation="false" />
            <asp:Button ID="QuitBtn" runat="server" Text="Quit" OnClick="QuitBtn_Click" CausesValidation="false" />
        </asp:Panel>
        <ajaxToolkit:FilteredTextBoxExtender ID="AxleTxtVal" runat="server" TargetControlID="AxleTxt" FilterType="Numbers" />
        <ajaxToolkit:FilteredTextBoxExtender ID="DisFtTxtVal" runat="server" TargetControlID="DisFtTxt" FilterType="Numbers" />
        <ajaxToolkit:FilteredTextBoxExtender ID="DisInTxtVal" runat="server" TargetControlID="DisInTxt" FilterType="Numbers" />
    </form>
</body>
</html>
