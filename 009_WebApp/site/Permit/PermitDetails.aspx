<%@ Page Title="Permit Details" Language="C#" MasterPageFile="~/ODOWTransactTab.Master" AutoEventWireup="true" CodeBehind="PermitDetails.aspx.cs" Inherits="WebApp.Permit.PermitDetails" %>
<%@ Register Src="~/UserControl/ODOWTransactTab.ascx" TagPrefix="uc" TagName="ODOWTransactTab" %>
<%@ Register Src="~/UserControl/OverrideAuthenticator.ascx" TagPrefix="uc" TagName="OverrideAuthenticator" %>
<%@ Register Src="~/UserControl/GridPager.ascx" TagPrefix="uc" TagName="GridPager" %>
<%@ Register Src="~/UserControl/CommentView.ascx" TagPrefix="uc" TagName="CommentView" %>
<%@ Register Src="~/UserControl/UCSpecialFieldView.ascx" TagPrefix="uc" TagName="UCSpecialFieldView" %>
<%@ Register Src="~/UserControl/UCPermitDetailsView.ascx" TagPrefix="uc" TagName="UCPermitDetailsView" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:ODOWTransactTab ID="TransactTabMenu" runat="server" />
    <asp:ValidationSummary ID="ValidationSummary" runat="server" />
    <asp:Panel ID="MainPnl" runat="server">
        <uc:OverrideAuthenticator ID="OverrideAuthenticator1" runat="server" Visible="false" />
            <asp:HiddenField ID="hdfTotalReqWeight1" runat="server" />
            <asp:HiddenField ID="hdfTotalReqWeight2" runat="server" />
        <asp:Panel ID="PermitHdr" runat="server">
            <asp:Label ID="LeftHdrLbl" runat="server" Text="Permit" />
            <asp:Label ID="RightHdr" runat="server" Text="" />
        </asp:Panel>
        <asp:Panel ID="ClientPnl" runat="server">
            <asp:Label ID="lblOOAccountNo" runat="server" Text="Account No." />
            <asp:TextBox ID="txtAccNo" runat="server" />
            <asp:Label ID="lblLegalName" runat="server" Text="Legal Name" />
            <asp:TextBox ID="txtLegalName" runat="server" />
            <asp:Label ID="Label31" runat="server" Text="Application No." />
            <asp:TextBox ID="txtApplicationNo" runat="server" />
            <asp:Label ID="lblCVOR" runat="server" Text="CVOR" />
            <asp:TextBox ID="txtCvor" runat="server" />
            <asp:Label ID="lblNscNumber" runat="server" Text="NSC No." />
            <asp:TextBox ID="txtNcsNo" runat="server" />
            <span id="SpanExcemptionCode" runat="server">*</span>
            <asp:Label ID="lblExcemptionCode" runat="server" Text="Exemption Code" />
            <asp:TextBox ID="txtExcemptionCd" runat="server" />
            <ajaxToolkit:TabContainer ID="MainPnlContainer" runat="server">
                <ajaxToolkit:TabPanel ID="PAddressPanel" runat="server" HeaderText="Physical Address">
                <asp:Label ID="lblAddrL1PB" runat="server" Text="Address Line 1" />
                <asp:TextBox ID="txtAddrL1PB" runat="server" />
                <asp:Label ID="lblAddrL2PB" runat="server" Text="Address Line 2" />
                <asp:TextBox ID="txtAddrL2PB" runat="server" />
                <asp:Label ID="lblCityPB" runat="server" Text="City" />
                <asp:TextBox ID="txtCityPB" runat="server" />
                <asp:Label ID="lblJurPB" runat="server" Text="Jurisdiction" />
                <asp:DropDownList ID="ddlJurPB" runat="server" />
                <asp:Label ID="lblPostalZipCodePB" runat="server" Text="Postal/Zip Code" />
                <asp:TextBox ID="txtPostalZipCodePB" runat="server" />
                <asp:Label ID="lblCountryPB" runat="server" Text="Country" />
                <asp:TextBox ID="txtCountryPB" runat="server" />
                </ajaxToolkit:TabPanel>
                <ajaxToolkit:TabPanel ID="MAddPanel" runat="server" HeaderText="Mailing Address">
                <asp:Label ID="lblMailingAddr" runat="server" Text="Mailing Address" />
                <asp:DropDownList ID="ddlMailingAddr" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlMailingAddr_SelectedIndexChanged"/>
                <img id="Img1" runat="server" src="~/Images/help.png" alt="" />
                <asp:Label ID="lblAddrL1MA" runat="server" Text="Address Line 1" />
                <asp:TextBox ID="txtAddrL1MA" runat="server" />
                <asp:Label ID="lblAddrL2MA" runat="server" Text="Address Line 2" />
                <asp:TextBox ID="txtAddrL2MA" runat="server" />
                <asp:Label ID="lblCityMA" runat="server" Text="City" />
                <asp:TextBox ID="txtCityMA" runat="server" />
                <asp:Label ID="lblJurMA" runat="server" Text="Jurisdiction" />
                <asp:DropDownList ID="ddlJurMA" runat="server" />
                <asp:Label ID="lblPostalZipCodeMA" runat="server" Text="Postal/Zip Code" />
                <asp:TextBox ID="txtPostalZipCodeMA" runat="server" />
                <asp:Label ID="lblfCountryMA" runat="server" Text="Country" />
                <asp:TextBox ID="txtCountryMA" runat="server" />
                </ajaxToolkit:TabPanel>
                <ajaxToolkit:TabPanel ID="IssueToPnl" runat="server" HeaderText="Issue To">
                <asp:Label ID="lblServiceLoc" runat="server" Text="Service Location" />
                <asp:DropDownList ID="ddlServiceLoc" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlServiceLoc_SelectedIndexChanged"/>
                <asp:Label ID="lblAddrL1IA" runat="server" Text="Address Line 1" />
                <asp:TextBox ID="txtAddrL1IA" runat="server" />
                <asp:Label ID="lblAddrL2IA" runat="server" Text="Address Line 2" />
                <asp:TextBox ID="txtAddrL2IA" runat="server" />
                <asp:Label ID="lblCityIA" runat="server" Text="City" />
                <asp:TextBox ID="txtCityIA" runat="server" />
                <asp:Label ID="lblJurIA" runat="server" Text="Jurisdiction" />
                <asp:DropDownList ID="ddlJurIA" runat="server" />
                <asp:Label ID="lblPostalZipCodeIA" runat="server" Text="Postal/Zip Code" />
                <asp:TextBox ID="txtPostalZipCodeIA" runat="server" />
                <asp:Label ID="lblCountry" runat="server" Text="Country" />
                <asp:TextBox ID="txtCountry" runat="server" />
                </ajaxToolkit:TabPanel>
                <ajaxToolkit:TabPanel ID="tpnlContacts" runat="server" HeaderText="Contacts">
                <span id="spnContactName" runat="server">*</span>
                <asp:Label ID="Label40" runat="server" Text="Contact Name" />
                <asp:DropDownList ID="ddlContactName" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlContacts_SelectedIndexChanged"/>
                <img id="Img2" runat="server" src="~/Images/help.png" alt="" />
                <asp:Label ID="Label42" runat="server" Text="Business Phone" />
                <asp:TextBox ID="txtBussPhNo" runat="server" />
                <asp:Label ID="Label45" runat="server" Text="Ext." />
                <asp:TextBox ID="txtExtBussPh" runat="server" />
                <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender6" runat="server" TargetControlID="txtExtBussPh" FilterType="Custom, Numbers" ValidChars="/" />
                <asp:Label ID="Label46" runat="server" Text="E-mail" />
                <asp:TextBox ID="txtEmailId" runat="server" />
                <asp:Label ID="Label47" runat="server" Text="Cell Phone" />
                <asp:TextBox ID="txtCellPh" runat="server" />
                <asp:Label ID="Label48" runat="server" Text="Fax" />
                <asp:TextBox ID="txtFaxNoCont" runat="server" />
                </ajaxToolkit:TabPanel>
            </ajaxToolkit:TabContainer>
        </asp:Panel>
        <asp:Panel ID="pnlAddressHeader" runat="server">
            <asp:Label ID="hdrPermitDtls" runat="server" Text="Permit Details" />
        </asp:Panel>
        <asp:Panel ID="pnldetails" runat="server">
                <table>
                    <tr><td>
                    </td></tr>
                    <tr id="trSvcPnm" runat="server" visible="false"><td>
                        <asp:Label ID="Label20" runat="server" Text="Permit Name" />
                        <asp:DropDownList ID="ddlPermitName" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPermitName_SelectedIndexChanged"/>
                        <span id="spnOther" runat="server">*</span>
                        <asp:Label ID="lblOther" runat="server" Text="Other" />
                        <span id="spnColOthr" runat="server">:</span>
                        <asp:TextBox ID="txtOther" runat="server" />
                    </td></tr>
                    <tr id="trFleetPermit" runat="server" visible="false"><td>
                        <asp:Label ID="lblPermitsReq" runat="server" Text="Permits Required" />
                        <asp:RadioButtonList ID="rblFleetPermit" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rblFleetPermit_SelectedIndexChanged" RepeatDirection="Horizontal">
                            <asp:ListItem Value="I" Text="Individual" />
                            <asp:ListItem Value="F" Text="Fleet" />
                        </asp:RadioButtonList>
                    </td></tr>
                    <tr><td>
                        <asp:Label ID="lblPermitType" runat="server" Text="Permit Type" />
                        <asp:TextBox ID="txtPermitType" runat="server" />
                        <asp:Label ID="lblTransactionType" runat="server" Text="Transaction Type" />
                        <asp:TextBox ID="txtTransationType" runat="server" />
                        <asp:HiddenField ID="hdfTransationType" runat="server" />
                        <span id="ValSpan" runat="server">*</span>
                        <asp:Label ID="lblNoOfPmtReq" runat="server" Text="No. of Permits Required" />
                        <asp:TextBox ID="txtNoOfPmtReq" runat="server" OnTextChanged="txtNoOfPmtReq_TextChanged"/>
                        <ajaxToolkit:FilteredTextBoxExtender ID="txtNoOfPmtReq_FilteredTextBoxExtender" runat="server" TargetControlID="txtNoOfPmtReq" FilterType="Numbers" />
                        <asp:CheckBox ID="chkEvaluationOnly" runat="server" />
                        <img id="Img4" runat="server" src="~/Images/help.png" alt="" />
                        <asp:Label ID="lblBillingFormat" runat="server" Text="Bilingual" />
                        <asp:CheckBox ID="chkBillingFormat" runat="server" />
                        <img id="Img7" runat="server" src="~/Images/help.png" alt="" />
                        <asp:Label ID="lblAppStatus" runat="server" Text="Application Status" />
                        <asp:DropDownList ID="ddlAppStatus" runat="server" />
                        <asp:Label ID="lblStartDate" runat="server" Text="Start Date" />
                        <asp:TextBox ID="txtStartDate" runat="server" OnTextChanged="txtStartDate_TextChanged"/>
                        <img id="Img5" runat="server" src="~/Images/help.png" alt="" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="StarDateExt" runat="server" TargetControlID="txtStartDate" FilterType="Custom, Numbers" ValidChars="/" />
                        <ajaxToolkit:CalendarExtender ID="StartDateCalExt" runat="server" TargetControlID="txtStartDate" Format="dd/MM/yyyy" />
                        <ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender3" runat="server" TargetControlID="txtStartDate" WatermarkText="dd/mm/yyyy" />
                        <asp:Label ID="CommentAstLbl" runat="server" Text="*" />
                        <asp:Label ID="lblEndDate" runat="server" Text="End Date" />
                        <asp:TextBox ID="txtEndDate" runat="server" />
                        <img id="Img6" runat="server" src="~/Images/help.png" alt="" />
                        <asp:HiddenField ID="HiddenEndDate" runat="server" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="flteEndDate" runat="server" TargetControlID="txtEndDate" FilterType="Custom, Numbers" ValidChars="/" />
                        <ajaxToolkit:CalendarExtender ID="clExtEndDate" runat="server" TargetControlID="txtEndDate" Format="dd/MM/yyyy" />
                        <ajaxToolkit:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender1" runat="server" TargetControlID="txtEndDate" WatermarkText="dd/mm/yyyy" />
                        <asp:Label ID="lblAppStatusDate" runat="server" Text="Status Date" />
                        <asp:TextBox ID="txtAppStatusDate" runat="server" />
                    </td></tr>
                    <tr id="trForPermit" runat="server"><td>
                        <asp:Label ID="lblPermitNo" runat="server" Text="Permit No." />
                        <asp:TextBox ID="txtPermitNo" runat="server" />
                    </td></tr>
                    <tr><td>
                        <asp:Label ID="lblFarmPlatedVeh" runat="server" Text="Farm Plated Vehicle" />
                        <asp:Label ID="lblFarmPlatedVehCol" runat="server" Text=":" />
                        <asp:CheckBox ID="chkFarmPlatedVeh" runat="server" AutoPostBack="true" OnCheckedChanged="FarmPlate_CheckedChange"/>
                        <img id="Img8" runat="server" src="~/Images/help.png" alt="" />
                        <asp:Label ID="lblFarmPlatedNbr" runat="server" Text="Farm Plate No." />
                        <span id="FarmPlatedNbrColon" runat="server">:</span>
                        <asp:TextBox ID="txtFarmPlatedNbr" runat="server" />
                    </td></tr>
                    <tr id="trNoOfLoads" runat="server"><td>
                        <span id="spanNoOfLoads" runat="server">*</span>
                        <asp:Label ID="lblNoOfLoads" runat="server" Text="No. of Loads" />
                        <span id="spanNoOfLoadsColon" runat="server">:</span>
                        <asp:TextBox ID="txtNoOfLoads" runat="server" />
                        <ajaxToolkit:FilteredTextBoxExtender ID="txtNoOfLoads_FilteredTextBoxExtender" runat="server" TargetControlID="txtNoOfLoads" FilterType="Numbers" />
                    </td></tr>
                    <tr id="percentageVarianceSection" runat="server"><td>
                        <asp:Label ID="lblPreviousNoOfPermitsPurchased" runat="server" Text="Previous No. of Permits Purchased" />
                        <span id="PreviousNoOfPermitsPurchasedColon" runat="server">:</span>
                        <asp:TextBox ID="txtPrvNbrPermitPur" runat="server" />
                        <asp:Label ID="lblNumberOfActivePermits" runat="server" Text="No. of Active Permits" />
                        <span id="NumberOfActivePermitsColon" runat="server">:</span>
                        <asp:TextBox ID="txtNumberOfActivePermits" runat="server" />
                        <asp:Label ID="lblPercentageVariance" runat="server" Text="Percentage Variance" />
                        <span id="PercentageVarianceColon" runat="server">:</span>
                        <asp:TextBox ID="txtPercentageVariance" runat="server" />
                    </td></tr>
                    <tr id="trSingleTrip" runat="server"><td>
                        <asp:Label ID="lblWeekendTravel" runat="server" Text="Weekend Travel Requested" />
                        <span id="WeekendTravelRequestedColon" runat="server">:</span>
                        <asp:CheckBox ID="chkWeekendTravelRequested" runat="server" />
                    </td></tr>
                    <tr id="trTT1" runat="server" visible="false"><td>
                        <asp:Label ID="lblAnnualPermitNo" runat="server" Text="Annual Permit No." />
                        <asp:TextBox ID="txtAnnualPermitNo" runat="server" />
                        <asp:Button ID="btnFind" runat="server" Text="Find" OnClick="btnFind_Click" CausesValidation="false" />
                    </td></tr>
                    <tr id="trTT2" runat="server" visible="false"><td>
                        <asp:Label ID="lblAnnualPermitStatus" runat="server" Text="Annual Permit Status" />
                        <asp:TextBox ID="txtAnnualPermitStatus" runat="server" />
                        <asp:Label ID="lblAnnualExpiryDate" runat="server" Text="Annual Permit Expiry Date" />
                        <asp:TextBox ID="txtAnnualExpiryDate" runat="server" />
                    </td></tr>
                    <tr id="trPermitStatus" runat="server" visible="false"><td>
                        <asp:Label ID="lblPermitStatus" runat="server" Text="Permit Status" />
                        <asp:DropDownList ID="ddlPermitStatus" runat="server" />
                    </td>
                    <td id="colPermitStatus" runat="server"></td>
                    <td>
                    </td></tr>
                </table>
        </asp:Panel>
        <asp:Panel ID="Panel1" runat="server" Visible="false">
            <asp:Label ID="Label1" runat="server" Text="Permits of the application" Visible="false" />
            <div id="scrollingDiv" runat="server">
                <uc:GridPager ID="GridPager1" runat="server" GridName="gvPermitsSelection" OnNavigate="OnNavigate_Handler" />
                <asp:GridView ID="gvPermitsSelection" runat="server" AutoGenerateColumns="false" Visible="false">
                    <Columns>
                        <asp:TemplateField>
                            <HeaderTemplate>
                                <asp:CheckBox ID="chkSelectAll" runat="server" AutoPostBack="true" OnCheckedChanged="chkSelectAll_CheckedChanged" />
                            </HeaderTemplate>
                            <ItemTemplate>
                                <asp:CheckBox ID="chkSelect" runat="server" Checked='<%# Eval("IsChecked") %>' Enabled='<%# Eval("IsEnabled") %>' />
                                <asp:HiddenField ID="AccountNbr" runat="server" Value='<%# Eval("AccountNbr") %>' />
                                <asp:HiddenField ID="PermitCd" runat="server" Value='<%# Eval("PermitCode") %>' />
                                <asp:HiddenField ID="PermitCCyy" runat="server" Value='<%# Eval("PermitYear") %>' />
                                <asp:HiddenField ID="PermitMm" runat="server" Value='<%# Eval("PermitMonth") %>' />
                                <asp:HiddenField ID="SeqNbr" runat="server" Value='<%# Eval("SupplimentSeqNbr") %>' />
                                <asp:HiddenField ID="SupNbr" runat="server" Value='<%# Eval("SuppNbr") %>' />
                            </ItemTemplate>
                        </asp:TemplateField>
                        <asp:BoundField DataField="PermitNbr" HeaderText="Permit No." />
                        <asp:BoundField DataField="BulkPermitStatus" HeaderText="Status" />
                        <asp:BoundField DataField="PermitIssueTS" HeaderText="Issued" />
                        <asp:BoundField DataField="LastUpdUserId" HeaderText="Updated By" />
                    </Columns>
                </asp:GridView>
            </div>
        </asp:Panel>
        <uc:UCSpecialFieldView ID="UCSpecialFieldViewEditPMTDET" runat="server" />
        <asp:Panel ID="pnlComment" runat="server">
            <uc:CommentView ID="CommentView1" runat="server" />
        </asp:Panel>
            <asp:Button ID="ProceedBtn" runat="server" Text="Proceed" OnClick="ProceedBtn_Click" />
            <asp:Button ID="RefreshBtn" runat="server" Text="Refresh" OnClick="RefreshBtn_Click" CausesValidation="false" />
            <asp:Button ID="QuitBtn" runat="server" Text="Quit" OnClick="QuitBtn_Click" CausesValidation="false" />
            <asp:Button ID="btnCancel" runat="server" Text="Cancel Application" OnClick="btnCancel_Click" CausesValidation="false" />
            <ajaxToolkit:ConfirmButtonExtender ID="btnCancel_ConfirmButtonExtender" runat="server" TargetControlID="btnCancel" ConfirmText="Cancel this application?" />
            <asp:Button ID="btnHelp" runat="server" Text="Help" CausesValidation="false" />
    </asp:Panel>
    <asp:Panel ID="pnlConfirm" runat="server" Visible="false">
        <uc:UCPermitDetailsView ID="UCPermitDetailsView1" runat="server" />
        <asp:Button ID="btnProceedConfm" runat="server" Text="Confirm" OnClick="btnProceedConfm_Click" />
        <asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" CausesValidation="false" />
    </asp:Panel>
    <asp:HiddenField ID="isAsync" runat="server" />
    <asp:HiddenField ID="isUpdate" runat="server" Value="N" />
    <asp:CustomValidator ID="CustValPermitDetails" runat="server" Display="None" OnServerValidate="CustValPermitDetails_ServerValidate" />
</asp:Content>
