<%@ Page Title="Billing" Language="C#" MasterPageFile="~/ODOWTransactTab.Master" AutoEventWireup="true" CodeBehind="Billing.aspx.cs" Inherits="WebApp.Billing.Billing" %>
<%@ Register Src="~/UserControl/ODOWTransactTab.ascx" TagPrefix="uc" TagName="ODOWTransactTab" %>
<%@ Register Src="~/UserControl/OverrideAuthenticator.ascx" TagPrefix="uc" TagName="OverrideAuthenticator" %>
<%@ Register Src="~/UserControl/CommentView.ascx" TagPrefix="uc" TagName="CommentView" %>
<%@ Register Src="~/UserControl/UCDocumentCollection.ascx" TagPrefix="uc" TagName="UCDocumentCollection" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:ODOWTransactTab ID="TransactTabMenu" runat="server" />
    <asp:CustomValidator ID="CustomValidatorBilling" runat="server" Display="Dynamic" OnServerValidate="CustomValidatorBilling_ServerValidate" />
    <uc:OverrideAuthenticator ID="OverrideAuthenticator1" runat="server" Visible="false" />
    <asp:Panel ID="MainPanel" runat="server">
        <asp:Label ID="lblRightHdr" runat="server" />
        <table>
            <tr><td>Account No.</td><td><asp:TextBox ID="txtAccountNo" runat="server" ReadOnly="true" /></td>
                <td>Application No.</td><td><asp:TextBox ID="txtApplicationNo" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>Legal Name</td><td><asp:TextBox ID="txtLegalName" runat="server" ReadOnly="true" /></td>
                <td>CVOR</td><td><asp:TextBox ID="txtCVOR" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>NSC No.</td><td><asp:TextBox ID="txtNscNumber" runat="server" ReadOnly="true" /></td>
                <td>Exemption Code</td><td><asp:TextBox ID="txtExcemptionCode" runat="server" ReadOnly="true" /></td></tr>
            <tr><td><asp:Label ID="PermitTypLbl" runat="server" Text="Permit Type" /></td><td><asp:TextBox ID="PermitTypTxt" runat="server" ReadOnly="true" /></td>
                <td><asp:Label ID="PermitNoLbl" runat="server" Text="Permit No." /></td><td><asp:TextBox ID="PermitNoTxt" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>Supplement Type</td><td><asp:TextBox ID="SupplementTypTxt" runat="server" ReadOnly="true" /><asp:HiddenField ID="hdfSupplementTypDesc" runat="server" /></td>
                <td>Status</td><td><asp:TextBox ID="PermitStatusTxt" runat="server" ReadOnly="true" /></td></tr>
            <tr><td><asp:Label ID="lblBillingDt" runat="server" Text="Billing Date" /><asp:Label ID="lblBillingDtCol" runat="server" Text=":" /></td>
                <td><asp:TextBox ID="billingDtTxt" runat="server" /></td></tr>
            <tr id="trStartEndDateSVC" runat="server">
                <td>Start Date</td><td><asp:TextBox ID="txtStartDate" runat="server" AutoPostBack="true" OnTextChanged="txtStartDate_TextChanged" /></td>
                <td>End Date</td><td><asp:TextBox ID="txtEndDate" runat="server" /></td></tr>
        </table>
        <asp:Panel ID="pnlSinglePermitDuration" runat="server">
            <asp:TextBox ID="txtStartDate1" runat="server" /><asp:TextBox ID="txtEndDate1" runat="server" />
            <asp:HiddenField ID="hdfStartDate1" runat="server" /><asp:HiddenField ID="hdfEndDate1" runat="server" /><asp:HiddenField ID="hdfEndDate1BefOverride" runat="server" />
            <asp:TextBox ID="txtStartDate2" runat="server" /><asp:TextBox ID="txtEndDate2" runat="server" />
            <asp:HiddenField ID="hdfStartDate2" runat="server" /><asp:HiddenField ID="hdfEndDate2" runat="server" /><asp:HiddenField ID="hdfEndDate2BefOverride" runat="server" />
            <asp:TextBox ID="txtStartDate3" runat="server" /><asp:TextBox ID="txtEndDate3" runat="server" />
            <asp:HiddenField ID="hdfStartDate3" runat="server" /><asp:HiddenField ID="hdfEndDate3" runat="server" /><asp:HiddenField ID="hdfEndDate3BefOverride" runat="server" />
        </asp:Panel>
        <asp:Panel ID="pnlDeliveryDet" runat="server">
            <table>
                <tr><td>Delivery Method</td><td><asp:DropDownList ID="ddlDeliveryMethod" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlDeliveryMethod_SelectedIndexChanged">
                        <asp:ListItem Value="P" Text="Pickup" /><asp:ListItem Value="C" Text="Courier" /><asp:ListItem Value="M" Text="Mail" />
                    </asp:DropDownList></td>
                    <td><asp:Label ID="lblPickupLoction" runat="server" Text="Pickup Location" /><asp:Label ID="lblPickupLocSep" runat="server" Text=":" /></td>
                    <td><asp:DropDownList ID="ddlPickupLocation" runat="server" /></td></tr>
                <tr id="trCour" runat="server">
                    <td><span id="spnCourierNameAstr" runat="server">*</span>Courier Name</td><td><asp:TextBox ID="txtCourierName" runat="server" /></td>
                    <td><span id="spnCourAccountNoAstr" runat="server">*</span>Courier Account No.</td><td><asp:TextBox ID="txtCourAccountNo" runat="server" /></td>
                    <td><span id="spnCourPhNo1Astr" runat="server">*</span>Courier Phone No.</td><td><asp:TextBox ID="txtCourPhNo" runat="server" /><asp:TextBox ID="txtCourExt" runat="server" /></td></tr>
                <tr id="trElectronicDelivery" runat="server">
                    <td><asp:Label ID="EDelTypeLbl" runat="server" Text="Electronic Delivery" /><asp:Label ID="lblEDelTypeCol" runat="server" Text=":" /></td>
                    <td><asp:DropDownList ID="ElecDelDdl" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ElecDelDdl_SelectedIndexChanged" /></td>
                    <td><asp:Label ID="FaxLbl" runat="server" Text="Fax" /><asp:Label ID="lblColon" runat="server" Text=":" /></td><td><asp:TextBox ID="txtFax" runat="server" /></td>
                    <td><asp:Label ID="EMailLbl" runat="server" Text="E-mail" /></td><td><asp:TextBox ID="EmailTxt" runat="server" />
                        <asp:Button ID="btnAddEmail" runat="server" Text="Add" OnClick="btnAddEmail_Click" /></td></tr>
            </table>
            <asp:GridView ID="gvEmail" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="gvEmail_SelectedIndexChanged">
                <Columns>
                    <asp:TemplateField><ItemTemplate><asp:Label ID="lblEmailAddr" runat="server" Text='<%# Container.DataItem %>' /></ItemTemplate></asp:TemplateField>
                    <asp:CommandField ShowSelectButton="true" SelectText="Remove" />
                </Columns>
            </asp:GridView>
        </asp:Panel>
        <asp:Panel ID="pnlPmtAttUploadHdr" runat="server">Payment Attachments</asp:Panel>
        <asp:Panel ID="pnlpmtAttUpload" runat="server">
            <asp:FileUpload ID="fuPmtAtt" runat="server" />
            <asp:Button ID="btnUpload" runat="server" Text="Upload" OnClick="btnUpload_Click" />
            <asp:GridView ID="gvDocuments" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="gvDocuments_SelectedIndexChanged">
                <Columns>
                    <asp:TemplateField><ItemTemplate>
                        <asp:Label ID="lblFile" runat="server" Text='<%# Eval("AttachmentName") %>' />
                        <asp:HiddenField ID="hdfAttachmentId" runat="server" Value='<%# Eval("AttachmentId") %>' />
                        <asp:LinkButton ID="btnDelete" runat="server" CommandName="Select" Text="Delete" />
                    </ItemTemplate></asp:TemplateField>
                </Columns>
            </asp:GridView>
        </asp:Panel>
        <uc:UCDocumentCollection ID="UCDocumentCollection1" runat="server" />
        <uc:CommentView ID="CommentView1" runat="server" />
        <asp:GridView ID="FeeDetailsGrid" runat="server" AutoGenerateColumns="false" ShowFooter="true" OnRowDataBound="FeeDetailsGrid_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="Fee"><ItemTemplate>
                    <asp:Label ID="FeeCdLbl" runat="server" Text='<%# Eval("Adm_FeeType") %>' /> <%# Eval("FeeDescription") %>
                </ItemTemplate><FooterTemplate>Total</FooterTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Permits"><ItemTemplate>
                    <asp:Label ID="lblNoOfPermitsReq" runat="server" Text='<%# Eval("IdenticalPermits") %>' />
                </ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Amount"><ItemTemplate>
                    <asp:Label ID="FeeAmtLbl" runat="server" Text='<%# Eval("Adm_FeeAmount", "{0:0.00}") %>' />
                    <asp:HiddenField ID="hfOriFeeAmount" runat="server" Value='<%# Eval("Ori_FeeAmount", "{0:0.00}") %>' />
                </ItemTemplate><FooterTemplate><asp:Label ID="lblTotalDueAmt" runat="server" /></FooterTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Waive"><ItemTemplate>
                    <asp:CheckBox ID="GridWaiveChk" runat="server" Checked='<%# Eval("Waiveflag") %>' />
                </ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="GL"><ItemTemplate>
                    <asp:Label ID="GLCDLbl" runat="server" Text='<%# Eval("GlCode") %>' />
                </ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
        <table>
            <tr><td><asp:Label ID="lblManualAdjAmt" runat="server" Text="Manual Adjustment" /><asp:Label ID="lblManAjdCol" runat="server" Text=":" /></td>
                <td><asp:TextBox ID="txtManualAdjAmt" runat="server" /><asp:HiddenField ID="hfManualAdjAmt" runat="server" /></td></tr>
            <tr><td>Total Due</td><td><asp:TextBox ID="TotalDueTxt" runat="server" ReadOnly="true" /></td></tr>
            <tr><td>Stored Credit Balance</td><td><asp:TextBox ID="txtStoredCreditBal" runat="server" ReadOnly="true" /></td>
                <td>Prepaid Balance</td><td><asp:TextBox ID="txtPrepaidBalance" runat="server" ReadOnly="true" /></td></tr>
            <tr id="trCredNetAmtDue" runat="server"><td>Credit Applied</td><td><asp:TextBox ID="txtCreditApllied" runat="server" ReadOnly="true" /></td>
                <td>Net Amount Due</td><td><asp:TextBox ID="txtNetAmountDue" runat="server" ReadOnly="true" /></td></tr>
        </table>
    </asp:Panel>
    <asp:Button ID="ProceedBtn" runat="server" Text="Proceed" OnClick="ProceedBtn_Click" />
    <asp:Button ID="btnAddToCart" runat="server" Text="Add to Cart" OnClick="btnAddToCart_Click" />
    <asp:Button ID="CancelBillBtn" runat="server" Text="Cancel Bill" OnClick="CancelBillBtn_Click" />
    <asp:Button ID="invoiceBtn" runat="server" Text="Print Invoice" OnClick="invoiceBtn_Click" />
    <asp:Button ID="IssueReportBtn" runat="server" Text="Issue Draft" OnClick="IssueReportBtn_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
    <asp:Button ID="QuitBtn" runat="server" Text="Quit" OnClick="QuitBtn_Click" />
    <asp:Button ID="RefreshBtn" runat="server" Text="Refresh" OnClick="RefreshBtn_Click" />
    <asp:Button ID="btnHelp" runat="server" Text="Help" />
</asp:Content>
