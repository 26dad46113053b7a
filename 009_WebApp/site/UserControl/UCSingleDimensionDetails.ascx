<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCSingleDimensionDetails.ascx.cs" Inherits="PermitWebApp.UserControl.UCSingleDimensionDetails" %>
<asp:CustomValidator ID="CustomValidator1" runat="server" />
<asp:Panel ID="pnlEditMode" runat="server">
    <table>
        <tr><td><asp:Label ID="Label16" runat="server" Text="Vehicle Length (m)" /></td><td><asp:TextBox ID="txtSVehicleLength" runat="server" />
            <ajaxToolkit:FilteredTextBoxExtender ID="ExtFilterTxtSVehicleLength" runat="server" TargetControlID="txtSVehicleLength" FilterType="Custom, Numbers" ValidChars="." /></td></tr>
        <tr><td><asp:Label ID="Label17" runat="server" Text="Trailer Width (m)" /></td><td><asp:TextBox ID="txtSTrailerWidth" runat="server" />
            <ajaxToolkit:FilteredTextBoxExtender ID="ExtFilterTxtSTrailerWidth" runat="server" TargetControlID="txtSTrailerWidth" FilterType="Custom, Numbers" ValidChars="." /></td></tr>
        <tr><td><asp:Label ID="Label15" runat="server" Text="Trailer Length (m)" /></td><td><asp:TextBox ID="txtSTrailerLength" runat="server" />
            <ajaxToolkit:FilteredTextBoxExtender ID="ExtFilterTxtSTrailerLength" runat="server" TargetControlID="txtSTrailerLength" FilterType="Custom, Numbers" ValidChars="." /></td></tr>
        <tr><td><asp:Label ID="Label18" runat="server" Text="Mfg. Rating (kg)" /></td><td><asp:TextBox ID="txtSMfgCapacity" runat="server" />
            <ajaxToolkit:FilteredTextBoxExtender ID="ExtFilterTxtSMfgCapacity" runat="server" TargetControlID="txtSMfgCapacity" FilterType="Numbers" /></td></tr>
        <tr><td><asp:Label ID="Label20" runat="server" Text="Load Length (m)" /></td><td><asp:TextBox ID="txtSLoadLength" runat="server" />
            <ajaxToolkit:FilteredTextBoxExtender ID="ExtFiltertxtSLoadLength" runat="server" TargetControlID="txtSLoadLength" FilterType="Custom, Numbers" ValidChars="." /></td></tr>
        <tr><td><asp:Label ID="Label22" runat="server" Text="Load Width (m)" /></td><td><asp:TextBox ID="txtSLoadWidth" runat="server" />
            <ajaxToolkit:FilteredTextBoxExtender ID="ExtFilterTxtSLoadWidth" runat="server" TargetControlID="txtSLoadWidth" FilterType="Custom, Numbers" ValidChars="." /></td></tr>
        <tr><td><asp:Label ID="Label21" runat="server" Text="Load Height (m)" /></td><td><asp:TextBox ID="txtSLoadHeight" runat="server" />
            <ajaxToolkit:FilteredTextBoxExtender ID="ExtFilterTxtSLoadHeight" runat="server" TargetControlID="txtSLoadHeight" FilterType="Custom, Numbers" ValidChars="." /></td></tr>
        <tr><td><asp:Label ID="Label23" runat="server" Text="Load Weight (kg)" /></td><td><asp:TextBox ID="txtSLoadWeight" runat="server" />
            <ajaxToolkit:FilteredTextBoxExtender ID="ExtFiltertxtSLoadWeight" runat="server" TargetControlID="txtSLoadWeight" FilterType="Numbers" /></td></tr>
        <tr><td><asp:Label ID="Label26" runat="server" Text="Overall Length (m)" /></td><td><asp:TextBox ID="txtSOverallLength" runat="server" />
            <ajaxToolkit:FilteredTextBoxExtender ID="ExtFilterTxtSOverallLength" runat="server" TargetControlID="txtSOverallLength" FilterType="Custom, Numbers" ValidChars="." /></td></tr>
        <tr><td><asp:Label ID="Label25" runat="server" Text="Overall Width (m)" /></td><td><asp:TextBox ID="txtSOverallWidth" runat="server" />
            <ajaxToolkit:FilteredTextBoxExtender ID="ExtFilterTxtSOverallWidth" runat="server" TargetControlID="txtSOverallWidth" FilterType="Custom, Numbers" ValidChars="." /></td></tr>
        <tr><td><asp:Label ID="Label24" runat="server" Text="Overall Height (m)" /></td><td><asp:TextBox ID="txtSOverallHeight" runat="server" />
            <ajaxToolkit:FilteredTextBoxExtender ID="ExtFilterTxtSOverallHeight" runat="server" TargetControlID="txtSOverallHeight" FilterType="Custom, Numbers" ValidChars="." /></td></tr>
        <tr><td><asp:Label ID="lblSRearOverhang" runat="server" Text="Rear Overhang (m)" /></td><td><asp:TextBox ID="txtSRearOverhang" runat="server" />
            <ajaxToolkit:FilteredTextBoxExtender ID="ExtFilterTxtSRearOverhang" runat="server" TargetControlID="txtSRearOverhang" FilterType="Custom, Numbers" ValidChars="." /></td></tr>
        <tr><td><asp:Label ID="Label28" runat="server" Text="Gross Weight" /></td><td><asp:RadioButtonList ID="rbtnListGrossWeigth" runat="server" AutoPostBack="true" OnSelectedIndexChanged="rbtnListGrossWeigth_SelectedIndexChanged" RepeatDirection="Horizontal" />
            <img id="Img22" runat="server" src="~/Images/help.gif" alt="" /></td></tr>
        <tr><td><asp:Label ID="Label19" runat="server" Text="Bill of Lading No." /></td><td><asp:TextBox ID="txtSBillOfLading" runat="server" /></td></tr>
    </table>
</asp:Panel>
<asp:Panel ID="pnlViewMode" runat="server">
    <table>
        <tr><td><asp:Label ID="Label2" runat="server" Text="Vehicle Length (m)" /></td><td><asp:Label ID="lblVehicleLengthConfirm" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label3" runat="server" Text="Trailer Width (m)" /></td><td><asp:Label ID="lblSTrailerWidthConfirm" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label4" runat="server" Text="Trailer Length (m)" /></td><td><asp:Label ID="lblSTrailerLengthConfirm" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label5" runat="server" Text="Mfg. Rating (kg)" /></td><td><asp:Label ID="lblSMfgRatingConfirm" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label7" runat="server" Text="Load Length (m)" /></td><td><asp:Label ID="lblSLoadLengthConfirm" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label9" runat="server" Text="Load Width (m)" /></td><td><asp:Label ID="lblSLoadWidthConfirm" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label8" runat="server" Text="Load Height (m)" /></td><td><asp:Label ID="lblSLoadHeigthConfirm" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label10" runat="server" Text="Load Weight (kg)" /></td><td><asp:Label ID="lblSLoadWeigthConfirm" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label13" runat="server" Text="Overall Length (m)" /></td><td><asp:Label ID="lblSOverallLengthConfirm" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label12" runat="server" Text="Overall Width (m)" /></td><td><asp:Label ID="lblSOverallWidthConfirm" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label11" runat="server" Text="Overall Height (m)" /></td><td><asp:Label ID="lblSOverallHeightConfirm" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label1" runat="server" Text="Rear Overhang (m)" /></td><td><asp:Label ID="lblSRearoverhangConfirm" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label14" runat="server" Text="Gross Weight" /></td><td><asp:Label ID="lblSGrossWeightConfirm" runat="server" /></td></tr>
        <tr><td><asp:Label ID="Label6" runat="server" Text="Bill of Lading No." /></td><td><asp:Label ID="lblSBillOfLadingNbrConfirm" runat="server" /></td></tr>
    </table>
</asp:Panel>
