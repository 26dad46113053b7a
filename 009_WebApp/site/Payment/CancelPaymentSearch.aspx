<%@ Page Title="Cancel Payment" Language="C#" MasterPageFile="~/ODOWMaster.Master" AutoEventWireup="true" CodeBehind="CancelPaymentSearch.aspx.cs" Inherits="WebApp.Payment.CancelPaymentSearch" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<%@ Register Src="~/UserControl/GridPager.ascx" TagPrefix="uc" TagName="GridPager" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <asp:Panel ID="HeaderPnl" runat="server">
        <asp:Label ID="ModuleLbl" runat="server" Text="Payment" /> -
        <asp:Label ID="SubModuleLbl" runat="server" Text="Cancel Payment" />
    </asp:Panel>
    <asp:Panel ID="MainPnl" runat="server" DefaultButton="ProceedBtn">
        <asp:CustomValidator ID="CustomValidator1" runat="server" Display="None" OnServerValidate="CustomValidator1_ServerValidate" />
        <asp:Label ID="Label1" runat="server" Text="Account No." AssociatedControlID="PermitAccNoTxt" />
        <asp:TextBox ID="PermitAccNoTxt" runat="server" MaxLength="9" />
        <asp:RangeValidator ID="RangeValidatorCan" runat="server" ControlToValidate="PermitAccNoTxt" Type="Integer" MinimumValue="1" MaximumValue="999999999" Display="None" />
        <asp:Label ID="Label4" runat="server" Text="Permit Type" AssociatedControlID="permitTypeDdl" />
        <asp:DropDownList ID="permitTypeDdl" runat="server" />
        <asp:Label ID="Label2" runat="server" Text="Permit Year" AssociatedControlID="PermitYearTxt" />
        <asp:TextBox ID="PermitYearTxt" runat="server" MaxLength="4" />
        <asp:RangeValidator ID="RangeValidatorPermitYr" runat="server" ControlToValidate="PermitYearTxt" Type="Integer" MinimumValue="1900" MaximumValue="2999" Display="None" />
        <asp:Label ID="Label3" runat="server" Text="Permit No." AssociatedControlID="PermitNoTxt" />
        <asp:TextBox ID="PermitNoTxt" runat="server" MaxLength="20" />
        <ajaxToolkit:FilteredTextBoxExtender ID="accountFilter" runat="server" TargetControlID="PermitAccNoTxt" FilterType="Numbers" />
        <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender1" runat="server" TargetControlID="PermitYearTxt" FilterType="Numbers" />
        <br />
        <asp:Button ID="ProceedBtn" runat="server" Text="Proceed" OnClick="ProceedBtn_Click" />
        <asp:Button ID="RefreshBtn" runat="server" Text="Refresh" OnClick="RefreshBtn_Click" CausesValidation="false" />
        <asp:Button ID="QuitBtn" runat="server" Text="Quit" OnClick="QuitBtn_Click" CausesValidation="false" />
        <asp:Button ID="btnHelp" runat="server" Text="Help" CausesValidation="false" />
    </asp:Panel>
    <asp:Panel ID="GridPnl" runat="server" Visible="false">
        <asp:GridView ID="CancelPaymentGrid" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
            OnPageIndexChanged="CancelPaymentGrid_PageIndexChanged" OnPageIndexChanging="CancelPaymentGrid_PageIndexChanging" OnSorting="CancelPaymentGrid_Sorting">
            <Columns>
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:LinkButton ID="SelectLnkBtn" runat="server" Text="Select" OnClick="SelectLnkBtn_Click"
                            CommandArgument='<%# Eval("ACCOUNT_NBR") + "#" + Eval("PERMIT_CCYY") + "#" + Eval("PERMIT_MM") + "#" + Eval("PERMIT_NBR") + "#" + Eval("PERMIT_CD") + "#" + Eval("SUP_NBR") + "#" + Eval("SESSION_NBR") + "#" + Eval("SEQ_NBR") + "#" + Eval("SUP_TYPE_IND") + "#" + Eval("APPLICATION_NBR") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField HeaderText="Application No." DataField="APPLICATION_NBR" SortExpression="APPLICATION_NBR" />
                <asp:BoundField HeaderText="Permit No." DataField="PERMIT_NBR" SortExpression="PERMIT_NBR" />
                <asp:BoundField HeaderText="Permit Type" DataField="PERMIT_NAME" SortExpression="PERMIT_NAME" />
                <asp:BoundField HeaderText="Year" DataField="PERMIT_CCYY" SortExpression="PERMIT_CCYY" />
                <asp:BoundField HeaderText="Supplement" DataField="SUP_NBR" SortExpression="SUP_NBR" />
                <asp:BoundField HeaderText="Transaction" DataField="SUP_TYPE_DESC" SortExpression="SUP_TYPE_DESC" />
                <asp:BoundField HeaderText="Business Name" DataField="BUS_NAME" SortExpression="BUS_NAME" />
                <asp:BoundField HeaderText="Paid" DataField="PAYMENT_D" DataFormatString="{0:yyyy-MM-dd}" />
            </Columns>
        </asp:GridView>
        <uc:GridPager ID="GridPager1" runat="server" GridName="CancelPaymentGrid" OnNavigate="OnNavigate_Handler" />
    </asp:Panel>
</asp:Content>
