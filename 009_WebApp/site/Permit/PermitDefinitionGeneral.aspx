<%@ Page Title="Permit Definition - General" Language="C#" MasterPageFile="~/ODOWMaster.Master" AutoEventWireup="true" CodeBehind="PermitDefinitionGeneral.aspx.cs" Inherits="PermitWebApp.Permit.PermitDefinitionGeneral" %>
<%@ Register Src="~/UserControl/ODOWPermitDefTab.ascx" TagPrefix="uc" TagName="ODOWPermitDefTab" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:ODOWPermitDefTab ID="ODOWPermitDefTab" runat="server" />
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <asp:CustomValidator ID="CustomValidator" runat="server" Display="None" />
    <table>
        <tr><td>Permit Type</td><td><asp:DropDownList ID="ddlPermitType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="PermitTypeDdl_SelectedIndexChanged" /></td></tr>
        <tr><td>Permit Category</td><td><asp:DropDownList ID="ddlPermitCategory" runat="server" Enabled="false" /></td></tr>
        <tr><td>Permit Code</td><td><asp:TextBox ID="txtPermitCode" runat="server" ReadOnly="true" /><asp:HiddenField ID="hdfPermitSeqNbr" runat="server" /></td></tr>
        <tr><td>Name (English)</td><td><asp:TextBox ID="txtPermitNameEn" runat="server" /></td></tr>
        <tr><td>Name (French)</td><td><asp:TextBox ID="txtPermitNameFr" runat="server" /></td></tr>
        <tr><td>Description</td><td><asp:TextBox ID="txtPermitDesc" runat="server" /></td></tr>
        <tr><td>Status</td><td><asp:DropDownList ID="ddlPermitStatus" runat="server" /></td></tr>
        <tr><td>Effective / Expiry Date</td><td><asp:TextBox ID="txtEffDate" runat="server" /><asp:TextBox ID="txtExpDate" runat="server" /></td></tr>
        <tr><td>Duration</td><td><asp:TextBox ID="txtDuration" runat="server" /><asp:DropDownList ID="ddlDuration" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDuration_selectedIndexChanged" />
            <asp:HiddenField ID="hdfDurationEditLogic" runat="server" /><asp:HiddenField ID="hdfDurationEditLogicParam" runat="server" /></td></tr>
        <tr><td>Stale-dated Applications (days)</td><td><asp:TextBox ID="txtStaleDatedApplications" runat="server" /></td></tr>
        <tr><td>Template</td><td><asp:DropDownList ID="ddlPermitTemplate" runat="server" /></td></tr>
        <tr><td>Application Form</td><td><asp:FileUpload ID="fuAppForm" runat="server" /></td></tr>
    </table>
    <div>
        <asp:CheckBox ID="chkPrintOnSecurePaper" runat="server" Text="Print on secure paper" />
        <asp:CheckBox ID="chkPrintOnSecurePaperForAmend" runat="server" Text="Print amendments on secure paper" />
        <asp:CheckBox ID="chkAllowRenewal" runat="server" Text="Allow renewal" />
        <asp:CheckBox ID="chkAllowAmendment" runat="server" Text="Allow amendment" /><asp:TextBox ID="txtNoOfAmendments" runat="server" Enabled="false" /><asp:TextBox ID="txtNoOfElementsForAutoIss" runat="server" Enabled="false" />
        <asp:CheckBox ID="chkAllowReplace" runat="server" Text="Allow replacement" /><asp:TextBox ID="txtNoOfReplace" runat="server" Enabled="false" />
        <asp:CheckBox ID="chkAllowCancellation" runat="server" Text="Allow cancellation" />
        <asp:CheckBox ID="chkAllowHold" runat="server" Text="Allow hold" /><asp:TextBox ID="txtHoldDuration" runat="server" Enabled="false" /><asp:DropDownList ID="ddlHoldDuration" runat="server" Enabled="false" /><asp:TextBox ID="txtNoOftimesHold" runat="server" Enabled="false" />
        <asp:CheckBox ID="chkAllowIdenticalPermits" runat="server" Text="Allow identical permits" /><asp:TextBox ID="txtNoOfidenticalPermit" runat="server" />
        <asp:CheckBox ID="chkAllowPercentageRule" runat="server" Text="Allow percentage rule" /><asp:TextBox ID="txtPercentageValue" runat="server" /><asp:TextBox ID="txtAllowNoOfPermit" runat="server" />
        <asp:CheckBox ID="chkAllowVehEvlConfNo" runat="server" Text="Vehicle evaluation confirmation no." />
        <asp:CheckBox ID="chkRunBridgeFormula" runat="server" Text="Run bridge formula" />
        <asp:CheckBox ID="chkSVC" runat="server" Text="SVC" />
        <asp:CheckBox ID="chkRouting" runat="server" Text="Routing" />
        <asp:CheckBox ID="chkSelfIssuance" runat="server" Text="Self issuance" />
        <asp:CheckBox ID="chkAutoIssuance" runat="server" Text="Auto issuance" />
        <asp:CheckBox ID="chkAutoIssuanceRenwl" runat="server" Text="Auto issuance of renewals" />
        <asp:CheckBox ID="chkAutoIssuanceRepl" runat="server" Text="Auto issuance of replacements" />
        <asp:CheckBox ID="chkForwardToHeadOffice" runat="server" Text="Forward to head office" />
        <asp:CheckBox ID="chkForwToThunderBay" runat="server" Text="Forward to Thunder Bay" />
        <asp:CheckBox ID="chkAllowFleetPermit" runat="server" Text="Allow fleet permit" /><asp:TextBox ID="txtNoOfCertificate" runat="server" Enabled="false" />
        <asp:CheckBox ID="chkPayment" runat="server" Text="Payment" Enabled="false" />
        <asp:CheckBox ID="chkAllowNoOfLoads" runat="server" Text="Allow number of loads" />
        <asp:CheckBox ID="chkLoadAndDimention" runat="server" Text="Load and dimension" />
        <asp:RadioButton ID="rdoLoadPanelOpt0" runat="server" GroupName="LoadPanel" Text="None" Checked="true" />
        <asp:RadioButton ID="rdoLoadPanelOpt1" runat="server" GroupName="LoadPanel" Text="Single load" />
        <asp:RadioButton ID="rdoLoadPanelOpt2" runat="server" GroupName="LoadPanel" Text="Annual load chart" />
        <asp:RadioButton ID="rdoLoadPanelOpt3" runat="server" GroupName="LoadPanel" Text="Project load chart" />
    </div>
    <div>
        Loads: <asp:CheckBoxList ID="chklistSinglLoads" runat="server" RepeatDirection="Horizontal" />
        Carry: <asp:CheckBoxList ID="chklistSinglLoadsCarry" runat="server" RepeatDirection="Horizontal" />
        Operate: <asp:CheckBoxList ID="chklistSinglLoadsOperate" runat="server" RepeatDirection="Horizontal" />
    </div>
    <asp:GridView ID="gvSpecialFields" runat="server" />
    <asp:GridView ID="gvDocCollection" runat="server" />
    <asp:GridView ID="gvLoadDetails" runat="server" />
    <table>
        <tr>
            <td id="tdGenSvcPermitName1" runat="server" visible="false">Generic SVC permit name</td>
            <td id="tdGenSvcPermitName2" runat="server" visible="false"></td>
            <td id="tdGenSvcPermitName3" runat="server" visible="false"></td>
        </tr>
        <tr id="trPermitNameAuthMvrOf" runat="server" visible="false"><td>Authorized movement of</td></tr>
    </table>
    <asp:GridView ID="gvDocuments" runat="server" AutoGenerateColumns="false">
        <Columns>
            <asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkDelete" runat="server" /><asp:HiddenField ID="hfFileName" runat="server" Value='<%# Eval("PropertyValue") %>' /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="PropertyValue" HeaderText="Application Form" />
            <asp:TemplateField HeaderText="Generic SVC Permit"><ItemTemplate><asp:TextBox ID="txtGenSvcPermitName" runat="server" Text='<%# Eval("GenSvcPermitName") %>' /></ItemTemplate></asp:TemplateField>
        </Columns>
    </asp:GridView>
    <asp:Button ID="btnDeleteAttachments" runat="server" Text="Delete Attachments" Visible="false" />
    <asp:Panel ID="pnlAuthMvtOfGrid" runat="server" Visible="false">
        <asp:GridView ID="gvAuthMvrOf" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkDelete" runat="server" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="English"><ItemTemplate><asp:TextBox ID="txtAuthMvtOfE" runat="server" Text='<%# Eval("AuthMvtOfE") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="French"><ItemTemplate><asp:TextBox ID="txtAuthMvtOfF" runat="server" Text='<%# Eval("AuthMvtOfF") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Generic SVC Permit"><ItemTemplate><asp:TextBox ID="txtGenSvcPermitName" runat="server" Text='<%# Eval("GenSvcPermitName") %>' /></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
    </asp:Panel>
    <asp:Button ID="btnUpdateAuthMvtOf" runat="server" Text="Update Authorized Movements" Enabled="false" />
    <asp:Panel ID="pnlRolesMvtOfGrid" runat="server" Visible="false">
        <asp:GridView ID="gvUserRoles" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:TemplateField><ItemTemplate><asp:CheckBox ID="chkDelete" runat="server" /><asp:HiddenField ID="hfRoleName" runat="server" Value='<%# Eval("RoleName") %>' /></ItemTemplate></asp:TemplateField>
                <asp:BoundField DataField="RoleName" HeaderText="Role" />
            </Columns>
        </asp:GridView>
    </asp:Panel>
    <asp:Button ID="btnRoleUpdate" runat="server" Text="Update Roles" Enabled="false" />
    <asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" CausesValidation="false" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" Enabled="false" CausesValidation="false" />
    <asp:Button ID="btnQuitBtn" runat="server" Text="Quit" OnClick="btnQuitBtn_Click" CausesValidation="false" />
</asp:Content>
