<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCLoadDimensionDetailsView.ascx.cs" Inherits="PermitWebApp.UserControl.UCLoadDimensionDetailsView" %>
<%@ Register Src="~/UserControl/CommentView.ascx" TagPrefix="uc" TagName="CommentView" %>
<%@ Register Src="~/UserControl/UCSpecialFieldView.ascx" TagPrefix="uc" TagName="UCSpecialFieldView" %>
<%@ Register Src="~/UserControl/UCSingleDimensionDetails.ascx" TagPrefix="uc" TagName="UCSingleDimensionDetails" %>
<%@ Register Src="~/UserControl/UCAxleDescription.ascx" TagPrefix="uc" TagName="UCAxleDescription" %>
<%@ Register Src="~/UserControl/UCSingleRGVW.ascx" TagPrefix="uc" TagName="UCSingleRGVW" %>
<%@ Register Src="~/UserControl/UCMobileCraneVCEInfo.ascx" TagPrefix="uc" TagName="UCMobileCraneVCEInfo" %>
<asp:Panel ID="pnlAcountDtlConfirmGroup" runat="server">
    <asp:Panel ID="pnlAcountDtlConfirmhdr" runat="server">
        <asp:Label ID="lblLeftHdrConfm" runat="server" Text="Confirmation" /> <asp:Label ID="lblRightHdrConfm" runat="server" />
    </asp:Panel>
    <asp:Panel ID="pnlAcountDtlConfirm" runat="server">
        <table>
            <tr><td><asp:Label ID="Label4" runat="server" Text="Account No." /></td><td><asp:Label ID="lblAccNoConfm" runat="server" /></td>
                <td><asp:Label ID="Label5" runat="server" Text="Legal Name" /></td><td><asp:Label ID="lblLegalNameConfm" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label10" runat="server" Text="Application No." /></td><td><asp:Label ID="lblConApplicationNo" runat="server" /></td>
                <td><asp:Label ID="Label6" runat="server" Text="CVOR" /></td><td><asp:Label ID="lblCvorConfm" runat="server" /></td></tr>
            <tr><td><asp:Label ID="Label7" runat="server" Text="NSC No." /></td><td><asp:Label ID="lblNcsNoConfm" runat="server" /></td>
                <td><asp:Label ID="Label8" runat="server" Text="Exemption Code" /></td><td><asp:Label ID="lblExcemptionCdConrm" runat="server" /></td></tr>
        </table>
    </asp:Panel>
</asp:Panel>
<asp:Panel ID="pnlPermitDtlConfirmGroup" runat="server">
    <asp:Panel ID="pnlPermitDtlConfirmHdr" runat="server"><asp:Label ID="Label9" runat="server" Text="Permit Details" /></asp:Panel>
    <asp:Panel ID="pnlPermitDtlConfirm" runat="server">
        <asp:Label ID="Label11" runat="server" Text="Transaction Type" /> <asp:Label ID="lblTransTypeConfm" runat="server" />
        <asp:Label ID="Label18" runat="server" Text="Permit No." /> <asp:Label ID="lblPermiNoConfm" runat="server" />
    </asp:Panel>
</asp:Panel>
<asp:Panel ID="pnlLDConfirmGroup" runat="server">
    <asp:Panel ID="pnlLDConfirmHdr" runat="server"><asp:Label ID="Label24" runat="server" Text="Load Details" /></asp:Panel>
    <asp:Panel ID="pnlLDConfirm" runat="server">
        <asp:Panel ID="pnlUCSpecialFieldViewConfirmLDDET" runat="server">
            <uc:UCSpecialFieldView ID="UCSpecialFieldViewLDDET" runat="server" ScreenId="302" UserControlId="405" ViewMode="Confirmation" />
        </asp:Panel>
        <asp:Panel ID="pnlAnnualLoadDtlConfirm" runat="server">
            <asp:GridView ID="gvLoadDetailsConfirm" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvLoadDetailsConfirm_RowDataBound">
                <Columns>
                    <asp:TemplateField HeaderText="Authorized Movement Of"><ItemTemplate>
                        <asp:HiddenField ID="hdfLoadId" runat="server" Value='<%# Eval("LoadId") %>' />
                        <asp:HiddenField ID="hfAuthMvtOfE" runat="server" Value='<%# Eval("AuthorizingLoadDescE") %>' />
                        <asp:HiddenField ID="hfAuthMvtOfF" runat="server" Value='<%# Eval("AuthorizingLoadDescF") %>' />
                        <asp:Label ID="lblAuthMvtOf" runat="server" /></ItemTemplate></asp:TemplateField>
                    <asp:TemplateField HeaderText="Width HTA"><ItemTemplate>
                        <asp:HiddenField ID="hfWidthHtaOnly" runat="server" Value='<%# Eval("WidthHtaOnly") %>' />
                        <asp:Label ID="lblWidthHtaOnly" runat="server" Text='<%# Eval("WidthHtaOnly") %>' /></ItemTemplate></asp:TemplateField>
                    <asp:TemplateField HeaderText="Width Two Lane (m)"><ItemTemplate>
                        <asp:HiddenField ID="hfAllwdWidthTwoLane" runat="server" Value='<%# Eval("AllwdWidthTwoLane") %>' />
                        <asp:Label ID="lblAllwdWidthTwoLane" runat="server" Text='<%# Eval("AllwdWidthTwoLane") %>' /></ItemTemplate></asp:TemplateField>
                    <asp:TemplateField HeaderText="Width Multi Lane (m)"><ItemTemplate>
                        <asp:HiddenField ID="hdfAllwdWidthMultiLane" runat="server" Value='<%# Eval("AllwdWidthMultiLane") %>' />
                        <asp:Label ID="lblAllwdWidthMultiLane" runat="server" Text='<%# Eval("AllwdWidthMultiLane") %>' /></ItemTemplate></asp:TemplateField>
                    <asp:TemplateField HeaderText="Length HTA"><ItemTemplate>
                        <asp:HiddenField ID="hdfLengthHtaOnly" runat="server" Value='<%# Eval("LengthHtaOnly") %>' />
                        <asp:Label ID="lblLengthHtaOnly" runat="server" Text='<%# Eval("LengthHtaOnly") %>' /></ItemTemplate></asp:TemplateField>
                    <asp:TemplateField HeaderText="Length (m)"><ItemTemplate>
                        <asp:HiddenField ID="hdfAllwdLength" runat="server" Value='<%# Eval("AllwdLength") %>' />
                        <asp:Label ID="lblAllwdLength" runat="server" Text='<%# Eval("AllwdLength") %>' /></ItemTemplate></asp:TemplateField>
                    <asp:TemplateField HeaderText="Height HTA"><ItemTemplate>
                        <asp:HiddenField ID="hdfHeightHtaOnly" runat="server" Value='<%# Eval("HeightHtaOnly") %>' />
                        <asp:Label ID="lblHeightHtaOnly" runat="server" Text='<%# Eval("HeightHtaOnly") %>' /></ItemTemplate></asp:TemplateField>
                    <asp:TemplateField HeaderText="Height (m)"><ItemTemplate>
                        <asp:HiddenField ID="hdfAllwdHeight" runat="server" Value='<%# Eval("AllwdHeight") %>' />
                        <asp:Label ID="lblAllwdHeight" runat="server" Text='<%# Eval("AllwdHeight") %>' /></ItemTemplate></asp:TemplateField>
                    <asp:TemplateField HeaderText="Weight HTA"><ItemTemplate>
                        <asp:HiddenField ID="hdfWeightHtaOnly" runat="server" Value='<%# Eval("WeightHtaOnly") %>' />
                        <asp:Label ID="lblWeightHtaOnly" runat="server" Text='<%# Eval("WeightHtaOnly") %>' /></ItemTemplate></asp:TemplateField>
                    <asp:TemplateField HeaderText="Standard"><ItemTemplate>
                        <asp:HiddenField ID="hfWeightStdOnly" runat="server" Value='<%# Eval("WeightStdOnly") %>' />
                        <asp:Label ID="lblWeightStdOnly" runat="server" Text='<%# Eval("WeightStdOnly") %>' /></ItemTemplate></asp:TemplateField>
                    <asp:TemplateField HeaderText="Special Weights"><ItemTemplate>
                        <asp:HiddenField ID="hfWeightSpcOnly" runat="server" Value='<%# Eval("WeightSpcOnly") %>' />
                        <asp:HiddenField ID="hdfSpcWgtNbr" runat="server" Value='<%# Eval("SpcWgtNbr") %>' />
                        <asp:Label ID="lblWeightSpcOnly" runat="server" Text='<%# Eval("WeightSpcOnly") %>' /></ItemTemplate></asp:TemplateField>
                    <asp:TemplateField HeaderText="Rear Overhang (m)"><ItemTemplate>
                        <asp:Label ID="lblRearOverhangConfm" runat="server" Text='<%# Eval("RearOverhang") %>' /></ItemTemplate></asp:TemplateField>
                </Columns>
            </asp:GridView>
        </asp:Panel>
        <asp:Panel ID="pnlSingleLoadDtlConfirm" runat="server">
            <asp:Panel ID="pnlUCSingleLoadDetailsView" runat="server" />
        </asp:Panel>
    </asp:Panel>
</asp:Panel>
<asp:Panel ID="pnlDimensionDtlGroupConfirm" runat="server">
    <asp:Panel ID="pnlDimensionDtlHdrConfirm" runat="server"><asp:Label ID="Label23" runat="server" Text="Dimension Details" /></asp:Panel>
    <asp:Panel ID="pnlUCSpecialFieldViewConfirmDimDET" runat="server">
        <uc:UCSpecialFieldView ID="UCSpecialFieldViewDimDET" runat="server" ScreenId="302" UserControlId="406" ViewMode="Confirmation" />
    </asp:Panel>
    <asp:Panel ID="pnlDimensionDtlConfirm" runat="server">
        <uc:UCSingleDimensionDetails ID="UCSingleDimensionDetailsView" runat="server" ViewMode="READ_ONLY_MODE" />
    </asp:Panel>
</asp:Panel>
<asp:Panel ID="pnlConVehicleDetailsVCE" runat="server">
    <asp:Panel ID="pnlConVehicleDetailsVCEHeader" runat="server"><asp:Label ID="Label17" runat="server" Text="Vehicle Details" /></asp:Panel>
    <asp:Panel ID="pnlConVehicleDetailsVCEBody" runat="server">
        <table>
            <tr><td><asp:Label ID="Label26" runat="server" Text="Carrier's Identification" /></td><td><asp:Label ID="lblConCarrierIdentification" runat="server" /></td></tr>
            <tr id="tr2Con" runat="server" visible="false">
                <td><asp:Label ID="Label12" runat="server" Text="Make" /> <asp:Label ID="lblConMakeVCE" runat="server" /></td>
                <td><asp:Label ID="Label13" runat="server" Text="Model" /> <asp:Label ID="lblConModel" runat="server" /></td>
                <td><asp:Label ID="Label14" runat="server" Text="Serial No." /> <asp:Label ID="lblConSerialNoVCE" runat="server" /></td></tr>
            <tr id="tr3Con" runat="server" visible="false">
                <td><asp:Label ID="Label19" runat="server" Text="Width (m)" /> <asp:Label ID="lblConWidth" runat="server" />
                    <asp:Label ID="Label2" runat="server" Text="HTA" /> <asp:Label ID="lblConHTA" runat="server" /></td>
                <td><asp:Label ID="Label21" runat="server" Text="Length (m)" /> <asp:Label ID="lblConLength" runat="server" />
                    <asp:Label ID="Label25" runat="server" Text="HTA" /> <asp:Label ID="lblConLengthHTA" runat="server" /></td>
                <td><asp:Label ID="Label22" runat="server" Text="Existing Annual Permit No." /> <asp:Label ID="lblConExstAPmtNo" runat="server" /></td></tr>
        </table>
        <uc:UCMobileCraneVCEInfo ID="UCMobileCraneVCEInfoView" runat="server" ViewMode="Confirmation" />
    </asp:Panel>
</asp:Panel>
<asp:Panel ID="pnlAxleDtlConfirmGroup" runat="server">
    <asp:Panel ID="pnlAxleDtlConfirmHdr" runat="server"><asp:Label ID="lblAxleDescHeader1" runat="server" /></asp:Panel>
    <asp:Panel ID="pnlAxleDtlConfirm" runat="server">
        <asp:Panel ID="pnlUCSpecialFieldViewConfirmAXLDET" runat="server">
            <uc:UCSpecialFieldView ID="UCSpecialFieldViewAXLDET" runat="server" ScreenId="302" UserControlId="407" ViewMode="Confirmation" />
        </asp:Panel>
        <asp:Panel ID="pnlAnnualAxleDtlConfirm" runat="server">
            <table id="Table2" runat="server">
                <tr><td><asp:Label ID="Label124" runat="server" Text="Unit No." /> <asp:Label ID="lblUnitNbrGroup" runat="server" /></td>
                    <td><asp:Label ID="Label134" runat="server" Text="VIN" /> <asp:Label ID="lblVinGroup" runat="server" /></td>
                    <td><asp:Label ID="Label144" runat="server" Text="Plate No." /> <asp:Label ID="lblPlateNbrGroup" runat="server" /></td></tr>
            </table>
        </asp:Panel>
        <asp:Panel ID="pnlSingleAxleDtlConfirm" runat="server">
            <table id="Table4" runat="server">
                <tr><td><asp:Label ID="Label28" runat="server" Text="VCE No." /> <asp:Label ID="lblSVceNoConfirm" runat="server" /></td>
                    <td><asp:Label ID="Label30" runat="server" Text="Weight Type" /> <asp:Label ID="lblSVceWeightType" runat="server" /></td></tr>
            </table>
        </asp:Panel>
        <uc:UCAxleDescription ID="UCAxleDescriptionConfirm" runat="server" ViewMode="Confirmation" />
        <asp:Panel ID="pnlVehicleImage" runat="server">
            <asp:Panel ID="pnlVehicleImageHeader" runat="server" />
            <asp:Panel ID="pnlVehicleBody" runat="server"><asp:HiddenField ID="filePathHid1" runat="server" /></asp:Panel>
        </asp:Panel>
    </asp:Panel>
</asp:Panel>
<asp:Panel ID="pnlAxleDtlConfirmGroup2" runat="server">
    <asp:Panel ID="pnlAxleDtlConfirmHdr2" runat="server"><asp:Label ID="Label252" runat="server" Text="Axle Group 2" /></asp:Panel>
    <asp:Panel ID="pnlAxleDtlConfirm2" runat="server">
        <asp:Panel ID="pnlSingleAxleDtlConfirm2" runat="server">
            <table id="Table42" runat="server">
                <tr><td><asp:Label ID="Label282" runat="server" Text="VCE No." /> <asp:Label ID="lblSVceNoConfirm2" runat="server" /></td>
                    <td><asp:Label ID="Label302" runat="server" Text="Weight Type" /> <asp:Label ID="lblSVceWeightType2" runat="server" /></td></tr>
            </table>
        </asp:Panel>
        <uc:UCAxleDescription ID="UCAxleDescriptionConfirm2" runat="server" ViewMode="Confirmation" />
        <asp:Panel ID="pnlVehicleImage2" runat="server">
            <asp:Panel ID="pnlVehicleImageHeader2" runat="server" />
            <asp:Panel ID="pnlVehicleBody2" runat="server"><asp:HiddenField ID="filePathHid2" runat="server" /></asp:Panel>
        </asp:Panel>
    </asp:Panel>
</asp:Panel>
<uc:UCSingleRGVW ID="UCSingleRGVWView" runat="server" ViewMode="Confirmation" />
<asp:Panel ID="pnlCommentConfirm" runat="server">
    <uc:CommentView ID="CommentViewConfirm" runat="server" />
</asp:Panel>
