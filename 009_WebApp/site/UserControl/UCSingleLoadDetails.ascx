<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCSingleLoadDetails.ascx.cs" Inherits="PermitWebApp.UserControl.UCSingleLoadDetails" %>
<asp:Panel ID="pnlEditMode" runat="server">
    <table>
        <tr><td>Load Description</td><td><asp:RadioButtonList ID="rbtnListLoadDescription" runat="server" AutoPostBack="true" RepeatDirection="Horizontal" OnSelectedIndexChanged="rbtnListLoadDescription_SelectedIndexChanged" /></td></tr>
        <tr><td>Load Type</td><td><asp:DropDownList ID="ddlSLoadType" runat="server" /></td></tr>
        <tr><td>No. of Items</td><td><asp:TextBox ID="txtNoOfItems" runat="server" />
            <ajaxToolkit:FilteredTextBoxExtender ID="ExtFilterTxtNoOfItems" runat="server" TargetControlID="txtNoOfItems" FilterType="Numbers" /></td></tr>
        <tr><td>Other</td><td><asp:TextBox ID="txtSOther" runat="server" /></td></tr>
        <tr><td>Make</td><td><asp:TextBox ID="txtMake" runat="server" /></td></tr>
        <tr><td>Model No.</td><td><asp:TextBox ID="txtModelNbr" runat="server" /></td></tr>
        <tr><td>Serial No.</td><td><asp:TextBox ID="txtSerialNo" runat="server" /></td></tr>
        <tr><td>Load Can Be Disassembled</td><td><asp:CheckBox ID="chkDisassembleLoad" runat="server" /></td></tr>
    </table>
</asp:Panel>
<asp:Panel ID="pnlViewMode" runat="server">
    <table>
        <tr><td>Load Description</td><td><asp:Label ID="lblLoadDescriptionConfirm" runat="server" /></td></tr>
        <tr><td>Load Type</td><td><asp:Label ID="lblSLoadTypeConfirm" runat="server" /></td></tr>
        <tr><td>No. of Items</td><td><asp:Label ID="lblNoOfItemsConfirm" runat="server" /></td></tr>
        <tr><td>Other</td><td><asp:Label ID="lblSOtherConfirm" runat="server" /></td></tr>
        <tr><td>Make</td><td><asp:Label ID="lblMakeConfirm" runat="server" /></td></tr>
        <tr><td>Model No.</td><td><asp:Label ID="lblModelNbrConfirm" runat="server" /></td></tr>
        <tr><td>Serial No.</td><td><asp:Label ID="lblSerialNoConfirm" runat="server" /></td></tr>
        <tr><td>Load Can Be Disassembled</td><td><asp:Label ID="lblDisassembleLoadConfirm" runat="server" /></td></tr>
    </table>
</asp:Panel>
