<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="RouteDetails.ascx.cs" Inherits="PermitWebApp.UserControl.RouteDetails" %>
<asp:Panel ID="MainPanel" runat="server">
    <asp:Panel ID="pnlAccountDetails" runat="server">
        <asp:Panel ID="PnlHdr" runat="server">
            <asp:Label ID="lblLeftHdr" runat="server" Text="Account Details" />
            <asp:Label ID="lblRightHdr" runat="server" />
        </asp:Panel>
        <asp:Panel ID="Panel1" runat="server">
            <asp:Label ID="AccountNo" runat="server" Text="Account No." /> <asp:Label ID="lblAccountNbr" runat="server" />
            <asp:Label ID="LegalName" runat="server" Text="Legal Name" /> <asp:Label ID="lblLegalName" runat="server" />
            <asp:Label ID="Label6" runat="server" Text="Application No." /> <asp:Label ID="lblApplicationNbr" runat="server" />
            <asp:Label ID="CVOR" runat="server" Text="CVOR" /> <asp:Label ID="lblCVOR" runat="server" />
            <asp:Label ID="NscNumber" runat="server" Text="NSC No." /> <asp:Label ID="lblNscNumber" runat="server" />
            <asp:Label ID="ExcemptionCode" runat="server" Text="Exemption Code" /> <asp:Label ID="lblExcemptionCode" runat="server" />
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="pnlPermitDtlConfirmGroup" runat="server">
        <asp:Panel ID="pnlPermitDtlConfirmHdr" runat="server"><asp:Label ID="lblPermitVCEDetails" runat="server" Text="Permit Details" /></asp:Panel>
        <asp:Panel ID="pnlPermitDtlConfirm" runat="server">
            <asp:Label ID="Label7" runat="server" Text="Transaction Type" /> <asp:Label ID="lblTransTypeConfm" runat="server" />
            <asp:Label ID="PermitNoLbl" runat="server" Text="Permit No." /> <asp:Label ID="lblPermitNbr" runat="server" />
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="Panel4" runat="server">
        <asp:Label ID="lblLoadDimensionDeatils" runat="server" Text="Load and Dimensions" />
        <asp:Label ID="lblBillingDt" runat="server" Text="Overall Width" /> <asp:Label ID="lblOverallWidth" runat="server" />
        <asp:Label ID="Label5" runat="server" Text="Overall Height" /> <asp:Label ID="lblOverHeight" runat="server" />
        <asp:Label ID="Label24" runat="server" Text="Overall Length" /> <asp:Label ID="lblOverLength" runat="server" />
        <asp:Label ID="label23" runat="server" Text="Overall Weight" /> <asp:Label ID="lblOverallWeight" runat="server" />
    </asp:Panel>
    <asp:Panel ID="pnlHdrFees" runat="server"><asp:Label ID="lblHdrFeesSection" runat="server" Text="Route" /></asp:Panel>
    <asp:Panel ID="pnlStops" runat="server"><asp:Label ID="lblStops" runat="server" Text="Stops" /></asp:Panel>
    <asp:Panel ID="pnlgrid" runat="server">
        <asp:GridView ID="gvRouteDetails" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField DataField="StopType" />
                <asp:TemplateField>
                    <ItemTemplate><asp:Label ID="lblRoueType" runat="server" Text='<%# Eval("routetype") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField>
                    <ItemTemplate><asp:Label ID="lblRoutetext" runat="server" Text='<%# Eval("fullStopString") %>' /></ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
    </asp:Panel>
    <asp:Panel ID="pnlcomment" runat="server">
        <asp:Label ID="Label3" runat="server" Text="Via Route Stops" /> <asp:Label ID="lblComment" runat="server" />
        <asp:Label ID="Label4" runat="server" Text="Within Province" /> <asp:Label ID="lblWithinProvince" runat="server" />
        <asp:Label ID="lblSubmit" runat="server" Text="Submitted" /> <asp:Label ID="lblViewSubmit" runat="server" />
        <asp:Label ID="lblComent" runat="server" Text="Reason" /> <asp:Label ID="lblViewComment" runat="server" />
    </asp:Panel>
    <asp:Panel ID="pnlDocsCollection" runat="server">
        <asp:Panel ID="pnlPmtAttUploadHdr" runat="server"><asp:Label ID="lblETR" runat="server" Text="407 ETR" /></asp:Panel>
        <asp:Panel ID="pnlpmtAttUpload" runat="server">
            <asp:Label ID="Label1" runat="server" Text="Travelling on 407 ETR" /> <asp:Label ID="lblTravellingETRF" runat="server" />
            <asp:Label ID="Label25" runat="server" Text="Transponder No." /> <asp:Label ID="lblTransponderno" runat="server" />
            <asp:Label ID="Label26" runat="server" Text="Tractor Plate No." /> <asp:Label ID="lblTractorPlateNo" runat="server" />
            <asp:Label ID="Label28" runat="server" Text="Trailer Plate No. 1" /> <asp:Label ID="lblTrailerPlateNo1" runat="server" />
            <asp:Label ID="Label30" runat="server" Text="Trailer Plate No. 2" /> <asp:Label ID="lblTrailerPlateNo2" runat="server" />
            <asp:Label ID="Label2" runat="server" Text="Trailer Plate No. 3" /> <asp:Label ID="lblTrailerPlateNo3" runat="server" />
        </asp:Panel>
    </asp:Panel>
</asp:Panel>
