<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ApplicationEnquiry.ascx.cs" Inherits="PermitWebApp.UserControl.ApplicationEnquiry" %>
<%@ Register Src="~/UserControl/CommentView.ascx" TagPrefix="uc" TagName="CommentView" %>
<asp:Panel ID="pnlConfirm" runat="server">
</asp:Panel>
<asp:Panel ID="pnlPermitHdrConfm" runat="server">
    <asp:Label ID="lblLeftHdrConfm" runat="server" />
    <asp:Label ID="lblRightHdrConfm" runat="server" />
</asp:Panel>
<asp:Panel ID="Panel1" runat="server">
    <asp:Label ID="Label1" runat="server" />
    <asp:Label ID="lblAccountNbr" runat="server" />
    <asp:Label ID="Label2" runat="server" />
    <asp:Label ID="lblLegalName" runat="server" />
    <asp:Label ID="Label44" runat="server" />
    <asp:Label ID="lblApplicationNbr" runat="server" />
    <asp:Label ID="Label3" runat="server" />
    <asp:Label ID="lblCvor" runat="server" />
    <asp:Label ID="Label4" runat="server" />
    <asp:Label ID="lblNscNumber" runat="server" />
    <asp:Label ID="Label5" runat="server" />
    <asp:Label ID="lblExemptionCode" runat="server" />
</asp:Panel>
<asp:Panel ID="Panel4" runat="server">
    <asp:Label ID="Label17" runat="server" />
</asp:Panel>
<asp:Panel ID="Panel5" runat="server">
    <asp:Label ID="Label18" runat="server" />
    <asp:Label ID="lblPhyAddressLine1" runat="server" />
    <asp:Label ID="Label19" runat="server" />
    <asp:Label ID="lblPhyAddressLine2" runat="server" />
    <asp:Label ID="Label21" runat="server" />
    <asp:Label ID="lblPhyCity" runat="server" />
    <asp:Label ID="Label22" runat="server" />
    <asp:Label ID="lblPhyJur" runat="server" />
    <asp:Label ID="Label23" runat="server" />
    <asp:Label ID="lblPhyPostalZipCode" runat="server" />
    <asp:Label ID="Label24" runat="server" />
    <asp:Label ID="lblPhyCountry" runat="server" />
</asp:Panel>
<asp:Panel ID="Panel6" runat="server">
    <asp:Label ID="Label25" runat="server" />
</asp:Panel>
<asp:Panel ID="Panel7" runat="server">
    <asp:Label ID="Label15" runat="server" />
    <asp:Label ID="ConlblMailingAddr" runat="server" />
    <asp:Label ID="Label26" runat="server" />
    <asp:Label ID="lblMailAddressLine1" runat="server" />
    <asp:Label ID="Label28" runat="server" />
    <asp:Label ID="lblMailAddressLine2" runat="server" />
    <asp:Label ID="Label30" runat="server" />
    <asp:Label ID="lblMailCity" runat="server" />
    <asp:Label ID="Label32" runat="server" />
    <asp:Label ID="lblMailJur" runat="server" />
    <asp:Label ID="Label34" runat="server" />
    <asp:Label ID="lblMailPostalZipCode" runat="server" />
    <asp:Label ID="Label36" runat="server" />
    <asp:Label ID="lblMailCountry" runat="server" />
</asp:Panel>
<asp:Panel ID="pnlIssueHConf" runat="server">
    <asp:Label ID="Label27" runat="server" />
</asp:Panel>
<asp:Panel ID="pnlIssueDConf" runat="server">
    <asp:Label ID="Label16" runat="server" />
    <asp:Label ID="lblServiceLocationConfm" runat="server" />
    <asp:Label ID="Label29" runat="server" />
    <asp:Label ID="lblIssueAddressLine1" runat="server" />
    <asp:Label ID="Label33" runat="server" />
    <asp:Label ID="lblIssueAddressLine2" runat="server" />
    <asp:Label ID="Label37" runat="server" />
    <asp:Label ID="lblIssueCity" runat="server" />
    <asp:Label ID="Label39" runat="server" />
    <asp:Label ID="lblIssueJur" runat="server" />
    <asp:Label ID="Label41" runat="server" />
    <asp:Label ID="lblIssuePostalZipCode" runat="server" />
    <asp:Label ID="Label43" runat="server" />
    <asp:Label ID="lblIssueCountry" runat="server" />
</asp:Panel>
<asp:Panel ID="Panel8" runat="server">
    <asp:Label ID="Label49" runat="server" />
</asp:Panel>
<asp:Panel ID="Panel9" runat="server">
    <asp:Label ID="Label50" runat="server" />
    <asp:Label ID="lblContactNameConfm" runat="server" />
    <asp:Label ID="Label51" runat="server" />
    <asp:Label ID="lblBussPhConfm" runat="server" />
    <asp:Label ID="Label52" runat="server" />
    <asp:Label ID="lblExtensionConfm" runat="server" />
    <asp:Label ID="Label53" runat="server" />
    <asp:Label ID="lblEmailIdConfm" runat="server" />
    <asp:Label ID="Label54" runat="server" />
    <asp:Label ID="lblCellPhConfm" runat="server" />
    <asp:Label ID="Label55" runat="server" />
    <asp:Label ID="lblFaxConfm" runat="server" />
</asp:Panel>
<asp:Panel ID="pnlPermitType" runat="server">
</asp:Panel>
<asp:Panel ID="Panel2" runat="server">
    <asp:Label ID="hdrConPermitDtls" runat="server" />
</asp:Panel>
<asp:Panel ID="pnl" runat="server">
    <table><tr id="trSvcPnm" runat="server">
        <td><asp:Label ID="Label20" runat="server" /></td>
        <td><asp:Label ID="lblConPermitName" runat="server" /></td>
        <td><asp:Label ID="lblOtherDisplay" runat="server" /></td>
        <td><span id="ColOtherDisplay" runat="server">:</span></td>
        <td><asp:Label ID="lblConOtherDisplay" runat="server" /></td>
    </tr></table>
    <table><tr id="trFleetPermitConf" runat="server">
        <td><asp:Label ID="Label7" runat="server" /></td>
        <td><asp:Label ID="lblIndividualPermit" runat="server" /></td>
        <td><asp:Label ID="Label9" runat="server" /></td>
        <td><asp:Label ID="lblFleetPermit" runat="server" /></td>
    </tr></table>
    <asp:Label ID="lblConPermitType" runat="server" />
    <asp:Label ID="lblPermitVCEType" runat="server" />
    <asp:Label ID="Label8" runat="server" />
    <asp:Label ID="lblTransactionType" runat="server" />
    <asp:Label ID="lblConNoOfPermitsReq" runat="server" />
    <asp:Label ID="lblNoOfPermitsReq" runat="server" />
    <asp:Label ID="Label10" runat="server" />
    <asp:Label ID="lblBillingFormat" runat="server" />
    <asp:Label ID="Label11" runat="server" />
    <asp:Label ID="lblAppStatus" runat="server" />
    <asp:Label ID="Label12" runat="server" />
    <asp:Label ID="lblStartDate" runat="server" />
    <asp:Label ID="Label13" runat="server" />
    <asp:Label ID="lblEndDate" runat="server" />
    <asp:Label ID="Label14" runat="server" />
    <asp:Label ID="lblAppStatusDate" runat="server" />
    <table><tr id="trForCPermit" runat="server">
        <td><asp:Label ID="lblConPermitNo" runat="server" /></td>
        <td><asp:Label ID="lblPermitNo" runat="server" /></td>
        <td><asp:Label ID="lblFarmPlatedVehLbl" runat="server" /></td>
        <td><asp:Label ID="lblFarmPlatedVehCol" runat="server" /></td>
        <td><asp:Label ID="lblFarmPlatedVeh" runat="server" /></td>
        <td><asp:Label ID="lblFarmPlatedNbr" runat="server" /></td>
        <td><span id="FarmPlatedNbrColon" runat="server">:</span></td>
        <td><asp:Label ID="lblFarmPlatedNo" runat="server" /></td>
    </tr></table>
    <asp:Label ID="lblNoOfLoads" runat="server" />
    <span id="lblNoOfLoadsCol" runat="server">:</span>
    <asp:Label ID="lblNoOfLoadsConrm" runat="server" />
    <table><tr id="percentageVarianceConfirmSection" runat="server">
        <td><asp:Label ID="lblPrevNbrOfPermitsPurchasedConfirm" runat="server" /></td>
        <td><span id="PrevNbrOfPermitsPurchasedColon" runat="server">:</span></td>
        <td><asp:Label ID="lblPrevNbrOfPermitsPurchased" runat="server" /></td>
        <td><asp:Label ID="lblNumberOfActivePermitsConfirm" runat="server" /></td>
        <td><span id="NumberOfActivePermitsColon" runat="server">:</span></td>
        <td><asp:Label ID="lblNumberOfActivePermits" runat="server" /></td>
        <td><asp:Label ID="lblPercentageVariance" runat="server" /></td>
        <td><span id="PercentageVarianceColon" runat="server">:</span></td>
        <td><asp:Label ID="lblPercentageVarianceConfirm" runat="server" /></td>
    </tr></table>
    <table><tr id="trSingleTrip" runat="server">
        <td><asp:Label ID="lblWeekendTravel" runat="server" /></td>
        <td id="colWeekendTravelRequested" runat="server">:</td>
        <td><asp:Label ID="lblWeekendTravelConfirm" runat="server" /></td>
    </tr></table>
    <table><tr id="trTT1Conf" runat="server">
        <td><asp:Label ID="Label6" runat="server" /></td>
        <td><asp:Label ID="lblAnnualPermitNoConf" runat="server" /></td>
    </tr></table>
    <table><tr id="trTT2Conf" runat="server">
        <td><asp:Label ID="Label35" runat="server" /></td>
        <td><asp:Label ID="lblAnnualPermitStatusConf" runat="server" /></td>
        <td><asp:Label ID="Label38" runat="server" /></td>
        <td><asp:Label ID="lblAnnualExpiryDateConf" runat="server" /></td>
    </tr></table>
    <table><tr id="trOldPermitNoRpt" runat="server">
        <td><asp:Label ID="Label122" runat="server" /></td>
        <td><asp:Label ID="lblOldPermitNbr" runat="server" /></td>
    </tr></table>
    <table><tr id="trConPermitStatus" runat="server">
        <td><asp:Label ID="PermitStatus" runat="server" /></td>
        <td><asp:Label ID="lblConPermitStatus" runat="server" /></td>
    </tr></table>
    <asp:Label ID="Label31" runat="server" />
    <asp:Label ID="lblLastUpdatedUserID" runat="server" />
    <asp:Label ID="Label40" runat="server" />
    <asp:Label ID="lblLastUpdatedTimeStamp" runat="server" />
    <asp:Label ID="Label42" runat="server" />
    <asp:Label ID="lblOfficeId" runat="server" />
    <asp:PlaceHolder ID="phUCSpecialFieldView" runat="server" />
</asp:Panel>
<asp:Panel ID="PanelPermitSelection" runat="server">
    <asp:Label ID="PermitSelection" runat="server" />
</asp:Panel>
<asp:Panel ID="viewPermitSelection" runat="server">
    <div id="scrollingDiv" runat="server">
        <asp:GridView ID="gvPermitSelection" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField DataField="ApplicationNbr" HeaderText="Application No." />
                <asp:BoundField DataField="PermitNbr" HeaderText="Permit No." />
                <asp:BoundField DataField="LastUpdUserId" HeaderText="User ID" />
                <asp:BoundField DataField="PermitIssueTS" HeaderText="Issued" />
                <asp:BoundField DataField="BulkPermitStatus" HeaderText="Status" />
            </Columns>
        </asp:GridView>
    </div>
</asp:Panel>
<asp:Panel ID="viewComment" runat="server">
    <uc:CommentView ID="CommentView1" runat="server" />
</asp:Panel>
