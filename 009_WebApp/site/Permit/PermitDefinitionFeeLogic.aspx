<%@ Page Title="Permit Definition - Fees and Logic" Language="C#" MasterPageFile="~/ODOWMaster.Master" AutoEventWireup="true" CodeBehind="PermitDefinitionFeeLogic.aspx.cs" Inherits="PermitWebApp.Permit.PermitDefinitionFeeLogic" %>
<%@ Register Src="~/UserControl/ODOWPermitDefTab.ascx" TagPrefix="uc" TagName="ODOWPermitDefTab" %>
<%@ Register Src="~/UserControl/UCPermitEdits.ascx" TagPrefix="uc" TagName="UCPermitEdits" %>
<%@ Register Src="~/UserControl/UCPermitRuleGroup.ascx" TagPrefix="uc" TagName="UCPermitRuleGroup" %>
<%@ Register Src="~/UserControl/UCPermitDynamicRule.ascx" TagPrefix="uc" TagName="UCPermitDynamicRule" %>
<%@ Register Src="~/UserControl/UCPermitSFRuleGroup.ascx" TagPrefix="uc" TagName="UCPermitSFRuleGroup" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:ODOWPermitDefTab ID="ODOWPermitDefTab" runat="server" />
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <asp:CustomValidator ID="CustomValidator" runat="server" Display="None" OnServerValidate="CustomValidator_ServerValidate" />
    <asp:Panel ID="Headerpnl" runat="server">
        <asp:Label ID="LeftHdrLbl" runat="server" Text="<%$ Resources:Text, ttlPermitDefinitionFeeLogic %>" />
        <asp:Label ID="RightHdrLbl" runat="server" />
    </asp:Panel>
    <asp:Panel ID="PermitDefPnl" runat="server">
        <asp:Panel ID="FeesHeaderPnl" runat="server"><asp:Label ID="feeDet" runat="server" Text="Fees" /></asp:Panel>
        <asp:Panel ID="FeesDetPnl" runat="server">
            <asp:GridView ID="FeesGrid" runat="server" AutoGenerateColumns="false" OnRowDataBound="FeesGrid_RowDataBound" OnSelectedIndexChanged="FeesGrid_SelectedIndexChanged">
                <Columns>
                    <asp:TemplateField HeaderText="Operation">
                        <ItemTemplate>
                            <asp:DropDownList ID="ddlFeeOperation" runat="server" AutoPostBack="true" OnSelectedIndexChanged="FeeOperationDdl_SelectedIndexChanged"
                                DataTextField="Text" DataValueField="Value" DataSource='<%# ((PermitWebApp.Permit.FeesVo)Container.DataItem).FeeOperations %>' SelectedValue='<%# Eval("FeeOperation") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Category">
                        <ItemTemplate>
                            <asp:DropDownList ID="ddlCategory" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlCategory_SelectedIndexChanged"
                                DataTextField="Text" DataValueField="Value" DataSource='<%# ((PermitWebApp.Permit.FeesVo)Container.DataItem).FeeCategorys %>' SelectedValue='<%# Eval("FeeCategory") %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="<%$ Resources:Text, lblFeeType %>">
                        <ItemTemplate>
                            <asp:DropDownList ID="FeeTypeFixedDdl" runat="server" AutoPostBack="true" OnSelectedIndexChanged="FeeTypeFixedDdl_SelectedIndexChanged"
                                DataTextField="Text" DataValueField="Value" AppendDataBoundItems="true"><asp:ListItem Text="" Value="" /></asp:DropDownList>
                            <asp:DropDownList ID="FeeTypeDynamicDdl" runat="server" AutoPostBack="true" OnSelectedIndexChanged="FeeTypeDynamicDdl_SelectedIndexChanged"
                                DataTextField="Text" DataValueField="Value" DataSource='<%# ((PermitWebApp.Permit.FeesVo)Container.DataItem).DynamicFeeTypes %>' />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="<%$ Resources:Text, lblFeeEffDate %>"><ItemTemplate><asp:TextBox ID="FeeEffDtTxt" runat="server" /></ItemTemplate></asp:TemplateField>
                    <asp:TemplateField HeaderText="<%$ Resources:Text, lblFeeExpirationDate %>"><ItemTemplate><asp:TextBox ID="FeeExpDtTxt" runat="server" /></ItemTemplate></asp:TemplateField>
                    <asp:TemplateField HeaderText="<%$ Resources:Text, lblFeeAmtFeeLog %>">
                        <ItemTemplate>
                            <asp:TextBox ID="FeeAmtTxt" runat="server" />
                            <asp:TextBox ID="FeeLogicTxt" runat="server" Visible="false" />
                            <asp:Image ID="FeeLogicHelpImg" runat="server" Visible="false" AlternateText="An arithmetic expression, e.g. 25 * 4 + 10" />
                        </ItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="GL Code"><ItemTemplate><asp:TextBox ID="GLCodeTxt" runat="server" ReadOnly="true" /></ItemTemplate></asp:TemplateField>
                    <asp:TemplateField HeaderText="Delete"><ItemTemplate><asp:CheckBox ID="FeesDelChk" runat="server" /></ItemTemplate></asp:TemplateField>
                </Columns>
            </asp:GridView>
            <asp:Button ID="AddFeeImgBtn" runat="server" Text="Add Fee" OnClick="AddFeeImgBtn_Click" CausesValidation="false" />
            <asp:Button ID="DeleteFeeImgBtn" runat="server" Text="Delete Fee" OnClick="DeleteFeeImgBtn_Click" CausesValidation="false" />
        </asp:Panel>
        <asp:Panel ID="pnlEditsHeader" runat="server"><asp:Label ID="Label9" runat="server" Text="Permit Edits" /></asp:Panel>
        <asp:Panel ID="pnlEdits" runat="server">
            <uc:UCPermitEdits ID="UCPermitEdits1" runat="server" />
            <asp:Panel ID="pnlPERules" runat="server" Visible="false">
                <uc:UCPermitRuleGroup ID="UCPermitRuleGroupEdits" runat="server" />
                <asp:Button ID="btnSavePE" runat="server" Text="Save" OnClick="btnSavePE_Click" CausesValidation="false" />
                <asp:Button ID="btnClearPE" runat="server" Text="Clear" OnClick="btnClearPE_Click" CausesValidation="false" />
                <asp:Button ID="btnCancelPE" runat="server" Text="Cancel" OnClick="btnCancelPE_Click" CausesValidation="false" />
            </asp:Panel>
            <asp:Panel ID="pnlDynamicCode" runat="server" Visible="false">
                <uc:UCPermitDynamicRule ID="UCPermitDynamicRuleEdit" runat="server" />
                <asp:Button ID="btnVerifyDE" runat="server" Text="Verify" OnClick="btnVerifyDE_Click" CausesValidation="false" />
                <asp:Button ID="btnSaveDE" runat="server" Text="Save" OnClick="btnSaveDE_Click" CausesValidation="false" />
                <asp:Button ID="btnClearDE" runat="server" Text="Clear" OnClick="btnClearDE_Click" CausesValidation="false" />
                <asp:Button ID="btnCancelDE" runat="server" Text="Cancel" OnClick="btnCancelDE_Click" CausesValidation="false" />
            </asp:Panel>
        </asp:Panel>
        <asp:Panel ID="pnlSFcontainer" runat="server">
            <asp:Panel ID="pnlSFRuleHeader" runat="server"><asp:Label ID="Label25" runat="server" Text="Special Field Business Rules" /></asp:Panel>
            <asp:Panel ID="pnlSFRuleBody" runat="server">
                <uc:UCPermitSFRuleGroup ID="UCPermitSFRuleGroup1" runat="server" />
                <asp:Panel ID="pnlSFRules" runat="server" Visible="false">
                    <uc:UCPermitRuleGroup ID="UCPermitRuleGroupSFBR" runat="server" />
                    <asp:Button ID="btnOkSF" runat="server" Text="OK" OnClick="btnOkSF_Click" CausesValidation="false" />
                    <asp:Button ID="btnClearSF" runat="server" Text="Clear" OnClick="btnClearSF_Click" CausesValidation="false" />
                    <asp:Button ID="btnCancelSF" runat="server" Text="Cancel" OnClick="btnCancelSF_Click" CausesValidation="false" />
                </asp:Panel>
            </asp:Panel>
        </asp:Panel>
        <asp:Button ID="btnProceed" runat="server" Text="Proceed" OnClick="btnProceed_Click" />
        <asp:Button ID="btnDone" runat="server" Text="Done" OnClick="btnDone_Click" />
        <asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" CausesValidation="false" />
        <asp:Button ID="Back" runat="server" Text="Back" OnClick="Back_Click" CausesValidation="false" />
        <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
        <asp:Button ID="btnHelp" runat="server" Text="Help" CausesValidation="false" />
    </asp:Panel>
</asp:Content>
