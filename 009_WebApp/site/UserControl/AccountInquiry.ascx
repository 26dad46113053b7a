<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="AccountInquiry.ascx.cs" Inherits="WebApp.UserControl.AccountInquiry" %>
<%@ Register Src="~/UserControl/ReportingService.ascx" TagPrefix="uc" TagName="ReportingService" %>
<%@ Register Src="~/UserControl/UcContactsInfo.ascx" TagPrefix="uc" TagName="UcContactsInfo" %>
<%@ Register Src="~/UserControl/CommentView.ascx" TagPrefix="uc" TagName="CommentView" %>
<%-- The O/O account inquiry: the account now (FillInquiryDetail) or as at a history entry
     (AccHist_Inquiry_details); what changed since the entry before is shown in red. --%>
<asp:Panel ID="pnlEnquiry" runat="server">
    <asp:Panel ID="pnlViewCustDetailHeader" runat="server">
        <asp:Label ID="CustDetailsVerification" runat="server" Text="Customer Information" Font-Bold="true" />
        <asp:Label ID="lblHdrOOAccountEnquiry" runat="server" Font-Bold="true" />
    </asp:Panel>
    <asp:Panel ID="pnlViewCustDetailBody" runat="server">
        <table>
            <tr><td><asp:Label ID="Label19" runat="server" Text="O/O Account No." /></td><td><asp:Label ID="lblCOOAccountNo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label20" runat="server" Text="CVOR" /></td><td><asp:Label ID="lblCCVOR" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label21" runat="server" Text="Client Status" /></td><td><asp:Label ID="lblCClientStatus" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label104" runat="server" Text="NSC Number" /></td><td><asp:Label ID="lblCNSCNumber" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label552" runat="server" Text="Business Number" /></td><td><asp:Label ID="lblCBN" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label537" runat="server" Text="Exemption Code" /></td><td id="Td1" runat="server"><asp:Label ID="lblCExemptionCode" runat="server" /></td></tr>
        </table>
    </asp:Panel>
    <asp:Panel ID="pnvViewBusinessCustomerDetailHeader" runat="server"><asp:Label ID="Label27" runat="server" Text="Business Customer Details" Font-Bold="true" /></asp:Panel>
    <asp:Panel ID="pnvViewBusinessCustomerDetailBody" runat="server">
        <table>
            <tr><td><asp:Label ID="Label538" runat="server" Text="Legal Name" /></td><td><asp:Label ID="lblCLegalName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label539" runat="server" Text="Contact Name" /></td><td><asp:Label ID="lblCContactName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label543" runat="server" Text="E-mail" /></td><td><asp:Label ID="lblCEmail" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblPhNo2" runat="server" Text="Phone No." /></td><td><asp:Label ID="lblCPhoneNo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label22" runat="server" Text="Ext." /></td><td><asp:Label ID="lblCExtention" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label542" runat="server" Text="Fax No." /></td><td><asp:Label ID="lblCFaxNo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label23" runat="server" Text="Cell Phone No." /></td><td><asp:Label ID="lblCCellPhoneNo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label545" runat="server" Text="Exemption Type" /></td><td><asp:Label ID="lblCExemptionType" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblCourierName" runat="server" Text="Courier Name" /></td><td><asp:Label ID="lblCCurCourierName" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label49" runat="server" Text="Courier Account No." /></td><td><asp:Label ID="lblCCurAccountNo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label536" runat="server" Text="Courier Phone No." /></td><td><asp:Label ID="lblCCurPhoneNo" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label24" runat="server" Text="Ext." /></td><td><asp:Label ID="lblCCurExtention" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label4" runat="server" Text="Service Location" /></td><td><asp:Label ID="lblCServiceLocation" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label17" runat="server" Text="Prepaid Threshold" /></td><td><asp:Label ID="lblPreThresholdConfm" runat="server" /></td></tr>
        </table>
    </asp:Panel>
    <asp:Panel ID="pnlViewMailAdderssHeader" runat="server"><asp:Label ID="Label29" runat="server" Text="Addresses" Font-Bold="true" /></asp:Panel>
    <asp:Panel ID="pnlViewMailAdderssbody" runat="server">
        <asp:GridView ID="gvViewMailingAddress" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField DataField="AddrTypeInd" HeaderText="Type" />
                <asp:BoundField DataField="AddrLine1" HeaderText="Address Line 1" />
                <asp:BoundField DataField="AddrLine2" HeaderText="Address Line 2" />
                <asp:BoundField DataField="City" HeaderText="City" />
                <asp:BoundField DataField="Jur" HeaderText="Jurisdiction" />
                <asp:BoundField DataField="Zip" HeaderText="Postal Code" />
                <asp:BoundField DataField="Country" HeaderText="Country" />
            </Columns>
        </asp:GridView>
    </asp:Panel>
    <asp:Panel ID="pnlViewServiceProviderHeader" runat="server"><asp:Label ID="Label52" runat="server" Text="Reporting Services" Font-Bold="true" /></asp:Panel>
    <asp:Panel ID="pnlViewServiceProviderBody" runat="server">
        <uc:ReportingService ID="ReportingService2" runat="server" />
    </asp:Panel>
    <asp:Panel ID="pnlContactsConf" runat="server">
        <asp:Panel ID="pnlContactsHeaderConf" runat="server"><asp:Label ID="Label2" runat="server" Text="Contacts" Font-Bold="true" /></asp:Panel>
        <asp:Panel ID="pnlContactsBodyConf" runat="server">
            <uc:UcContactsInfo ID="UcContactsInfoConf" runat="server" />
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="pnlCDocument" runat="server">
        <asp:Panel ID="pnlCHeader" runat="server"><asp:Label ID="Label16" runat="server" Text="Documents" Font-Bold="true" /></asp:Panel>
        <asp:Panel ID="pnlCDocsCollection" runat="server">
            <table>
                <tr>
                    <td><asp:Label ID="lblCNationalSafetyCertificate" runat="server" Text="National Safety Certificate" /></td>
                    <td><asp:Label ID="lblValNationalSafetyCertificate" runat="server" /></td>
                    <td><asp:LinkButton ID="lbnCNationalSafetyCertificate" runat="server" Visible="false" OnClick="lbnCNationalSafetyCertificate_Click" />
                        <asp:ImageButton ID="ibnCNationalSafetyCertificate" runat="server" Visible="false" AlternateText="View" OnClick="ibnCNationalSafetyCertificate_Click" />
                        <asp:HiddenField ID="hfNationalSafetyCertificate" runat="server" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="lblCOOAccountApplicationform" runat="server" Text="O/O Account Application Form" /></td>
                    <td><asp:Label ID="lblValOOAccountApplicationform" runat="server" /></td>
                    <td><asp:LinkButton ID="lbnCOOAccountApplicationform" runat="server" Visible="false" OnClick="lbnCOOAccountApplicationform_Click" />
                        <asp:ImageButton ID="ibnCOOAccountApplicationform" runat="server" Visible="false" AlternateText="View" OnClick="ibnCOOAccountApplicationform_Click" />
                        <asp:HiddenField ID="hfOOAccountApplicationform" runat="server" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="lblCPermitapplicationform" runat="server" Text="Permit Application Form" /></td>
                    <td><asp:Label ID="lblValPermitapplicationform" runat="server" /></td>
                    <td><asp:LinkButton ID="lbnCPermitapplicationform" runat="server" Visible="false" OnClick="lbnCPermitapplicationform_Click" />
                        <asp:ImageButton ID="ibnCPermitapplicationform" runat="server" Visible="false" AlternateText="View" OnClick="ibnCPermitapplicationform_Click" />
                        <asp:HiddenField ID="hfPermitapplicationform" runat="server" /></td>
                </tr>
            </table>
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="pnlViewAccountDetailsHeader" runat="server"><asp:Label ID="Label61" runat="server" Text="Account Details" Font-Bold="true" /></asp:Panel>
    <asp:Panel ID="pnlViewAccountDetailsBody" runat="server">
        <table>
            <tr><td><asp:Label ID="Label544" runat="server" Text="Account Status" /></td><td><asp:Label ID="lblCAccountStatus" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label25" runat="server" Text="Language Preference" /></td><td><asp:Label ID="lblCLanguagePreference" runat="server" /></td></tr>
            <tr><td><asp:Label ID="EFilerFlbl" runat="server" Text="E-mail Notification" /></td><td><asp:Label ID="lblCEmailNotification" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblVHQReviewRequired" runat="server" Text="HQ Review Required" /></td><td><asp:Label ID="lblCHQReviewRequired" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblVCertifiedCheque" runat="server" Text="Certified Cheque" /></td><td><asp:Label ID="lblCCertifiedCheque" runat="server" /></td></tr>
            <tr><td><asp:Label ID="lblVCertifiedChequedate" runat="server" Text="Certified Cheque Date" /></td><td><asp:Label ID="lblCCertifiedChequedate" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label1" runat="server" Text="Last Updated User ID" /></td><td><asp:Label ID="lblLastUpdatedUserID" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label3" runat="server" Text="Last Updated Timestamp" /></td><td><asp:Label ID="lblLastUpdatedTimeStamp" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label5" runat="server" Text="Office ID" /></td><td><asp:Label ID="lblOfficeId" runat="server" /></td></tr>
        </table>
    </asp:Panel>
    <asp:Panel ID="pnlComment" runat="server">
        <asp:Panel ID="PnlCommentHeader" runat="server"><asp:Label ID="lblcComment" runat="server" Text="Comments" Font-Bold="true" /></asp:Panel>
        <asp:Panel ID="PnlCommentBody" runat="server">
            <uc:CommentView ID="CommentView2" runat="server" CommentType="ACCOUNT" />
        </asp:Panel>
    </asp:Panel>
</asp:Panel>
