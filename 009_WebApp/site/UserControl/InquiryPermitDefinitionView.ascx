<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="InquiryPermitDefinitionView.ascx.cs" Inherits="WebApp.UserControl.InquiryPermitDefinitionView" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="ajaxToolkit" %>
<%@ Register Src="~/UserControl/PermitDefinitionGeneralView.ascx" TagPrefix="uc" TagName="PermitDefinitionGeneralView" %>
<%@ Register Src="~/UserControl/PermitDefinitionFeeLogicView.ascx" TagPrefix="uc" TagName="PermitDefinitionFeeLogicView" %>
<%@ Register Src="~/UserControl/PermitDefinitionConditionView.ascx" TagPrefix="uc" TagName="PermitDefinitionConditionView" %>
<ajaxToolkit:TabContainer ID="MainPnlContainer" runat="server" Visible="false">
    <ajaxToolkit:TabPanel ID="tabPnlGeneral" runat="server" HeaderText="General">
        <asp:Panel ID="pnlGeneral" runat="server">
            <uc:PermitDefinitionGeneralView ID="PermitDefinitionGeneralView" runat="server" />
        </asp:Panel>
    </ajaxToolkit:TabPanel>
    <ajaxToolkit:TabPanel ID="tabPnlFeeLogic" runat="server" HeaderText="Fee Logic">
        <asp:Panel ID="PnlFeeLogic" runat="server">
            <uc:PermitDefinitionFeeLogicView ID="PermitDefinitionFeeLogicView" runat="server" />
        </asp:Panel>
    </ajaxToolkit:TabPanel>
    <ajaxToolkit:TabPanel ID="tabPnlConditions" runat="server" HeaderText="Conditions">
        <asp:Panel ID="pnlConditions" runat="server">
            <uc:PermitDefinitionConditionView ID="PermitDefinitionConditionView" runat="server" />
        </asp:Panel>
    </ajaxToolkit:TabPanel>
</ajaxToolkit:TabContainer>
<asp:Panel ID="pnlBackClose" runat="server">
    <asp:HiddenField ID="appHistBackBtn" runat="server" />
    <asp:Button ID="btnHidden" runat="server" style="display:none" />
    <asp:Button ID="BackBtn" runat="server" Text="Back" OnClick="BackBtn_Click" />
    <asp:Button ID="closebtn" runat="server" Text="Close" OnClick="closebtn_Click" />
    <asp:HiddenField ID="hdfTabIndex" runat="server" />
</asp:Panel>
