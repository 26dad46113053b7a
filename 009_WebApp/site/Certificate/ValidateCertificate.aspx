<%@ Page Title="Certificates" Language="C#" MasterPageFile="~/ODOWTransactTab.Master" AutoEventWireup="true" CodeBehind="ValidateCertificate.aspx.cs" Inherits="PermitWebApp.Certificate.ValidateCertificate" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:ValidationSummary ID="ValidationSummary1" runat="server" />
    <asp:CustomValidator ID="ValidateAll" runat="server" Display="None" OnServerValidate="ValidateAll_ServerValidate" />
    <asp:Panel ID="MainPnl" runat="server">
        <asp:Panel ID="pnlCustomerVerifivationHeader" runat="server">
            <table>
                <tr>
                    <td><asp:Label ID="Label31" runat="server" Text="Account" /></td>
                    <td id="rdoDmsScan" runat="server" visible="false">
                        <asp:RadioButton ID="rdoScanNow" runat="server" GroupName="DmsScan" Text="Scan Now" />
                        <asp:RadioButton ID="rdoScanLater" runat="server" GroupName="DmsScan" Text="Scan Later" />
                        <asp:RadioButton ID="rdoNoScan" runat="server" GroupName="DmsScan" Text="No Scan" Checked="true" />
                    </td>
                    <td><asp:Label ID="lblSubModule" runat="server" /></td>
                </tr>
            </table>
        </asp:Panel>
        <asp:Panel ID="pnlCustomerVerifivationBody" runat="server">
            <table>
                <tr>
                    <td><asp:Label ID="Label517" runat="server" Text="Account No." AssociatedControlID="txtOOAccountNo" /></td>
                    <td><asp:TextBox ID="txtOOAccountNo" runat="server" ReadOnly="true" /></td>
                    <td><asp:Label ID="lblBn" runat="server" Text="BN" AssociatedControlID="TinTxt" /><asp:Label ID="lblBnCol" runat="server" Text=":" /></td>
                    <td><asp:TextBox ID="TinTxt" runat="server" ReadOnly="true" /></td>
                    <td><asp:Label ID="lblClientSts" runat="server" Text="Client Status" AssociatedControlID="txtClientStatus" /><asp:Label ID="lblClientStsCol" runat="server" Text=":" /></td>
                    <td><asp:TextBox ID="txtClientStatus" runat="server" ReadOnly="true" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label535" runat="server" Text="CVOR" AssociatedControlID="txtCvor" /></td>
                    <td><asp:TextBox ID="txtCvor" runat="server" ReadOnly="true" /></td>
                    <td><asp:Label ID="Label1" runat="server" Text="NSC No." AssociatedControlID="txtNscNumber" /></td>
                    <td><asp:TextBox ID="txtNscNumber" runat="server" ReadOnly="true" /></td>
                    <td><asp:Label ID="Label534" runat="server" Text="Exemption Code" AssociatedControlID="chkExemptionCodeF" /></td>
                    <td><asp:CheckBox ID="chkExemptionCodeF" runat="server" Enabled="false" /></td>
                </tr>
                <tr id="trTT1" runat="server">
                    <td id="tdAnPmtNoLbl" runat="server"><asp:Label ID="lblAnnualPermitNo" runat="server" Text="Annual Permit No." AssociatedControlID="txtAnnualPermitNo" /></td>
                    <td id="tdAnPmtNoCol" runat="server">:</td>
                    <td id="tdAnPmtNoTxt" runat="server"><asp:TextBox ID="txtAnnualPermitNo" runat="server" MaxLength="20" /></td>
                    <td><asp:Label ID="lblPermitNo" runat="server" Text="Certificate No." AssociatedControlID="txtCertificateNo" /></td>
                    <td id="tdPermitNoSep" runat="server">:</td>
                    <td><asp:TextBox ID="txtCertificateNo" runat="server" MaxLength="20" /></td>
                    <td><asp:Button ID="btnFind" runat="server" Text="Find" OnClick="btnFind_Click" /></td>
                </tr>
            </table>
        </asp:Panel>
        <asp:GridView ID="grvPermitDetailsCF" runat="server" AutoGenerateColumns="false" OnRowDataBound="grvPermitDetailsCF_RowDataBound" OnRowCommand="grvPermitDetailsCF_RowCommand" OnSelectedIndexChanged="grvPermitDetailsCF_SelectedIndexChanged" OnPageIndexChanging="grvPermitDetailsCF_PageIndexChanging" OnPageIndexChanged="grvPermitDetailsCF_PageIndexChanged">
            <Columns>
                <asp:TemplateField HeaderText="Select">
                    <ItemTemplate>
                        <asp:CheckBox ID="chkSelect" runat="server" />
                        <asp:HiddenField ID="hFAccNo" runat="server" Value='<%# Eval("ACCOUNT_NBR") %>' />
                        <asp:HiddenField ID="hFPermitCd" runat="server" Value='<%# Eval("PERMIT_CD") %>' />
                        <asp:HiddenField ID="hFPermitYear" runat="server" Value='<%# Eval("PERMIT_CCYY") %>' />
                        <asp:HiddenField ID="hfPermitMm" runat="server" Value='<%# Eval("PERMIT_MM") %>' />
                        <asp:HiddenField ID="hFSeqNbr" runat="server" Value='<%# Eval("SEQ_NBR") %>' />
                        <asp:HiddenField ID="HFSupNbr" runat="server" Value='<%# Eval("SUP_NBR") %>' />
                        <asp:HiddenField ID="hfCerPath" runat="server" Value='<%# Eval("TOW_TRUCK_CERTIFICATE_PATH") %>' />
                        <asp:HiddenField ID="hdfQueueID" runat="server" Value='<%# Eval("QUEUE_ID") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Annual Permit No.">
                    <ItemTemplate><asp:Label ID="lblAnPermitNo" runat="server" Text='<%# Eval("REFS_AN_PERMIT_NBR") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Certificate No.">
                    <ItemTemplate><asp:Label ID="lblPermiNo" runat="server" Text='<%# Eval("PERMIT_NBR") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Uploaded Certificate">
                    <ItemTemplate><asp:LinkButton ID="lbtnDownload" runat="server" CommandName="Download" CommandArgument='<%# Eval("TOW_TRUCK_CERTIFICATE_PATH") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Status">
                    <ItemTemplate>
                        <asp:DropDownList ID="ddlCertificateStatus" runat="server" DataSource='<%# CertificateStatus %>' DataTextField="Text" DataValueField="Value" />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Upload">
                    <ItemTemplate>
                        <asp:FileUpload ID="fuDocUpload" runat="server" />
                        <asp:Label ID="lblDocUpload" runat="server" />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Document No.">
                    <ItemTemplate>
                        <asp:LinkButton ID="lbtnDocumentNo" runat="server" Visible="false" OnClick="lbtnDocumentNo_Click" />
                        <asp:ImageButton ID="ibtnViewDocument" runat="server" Visible="false" AlternateText="View" OnClick="ibtnViewDocument_Click" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <table>
            <tr>
                <td>
                    <asp:Button ID="btnProceed" runat="server" Text="Proceed" OnClick="btnProceed_Click" />
                    <asp:Button ID="btnRefresh" runat="server" Text="Refresh" CausesValidation="false" OnClick="btnRefresh_Click" />
                    <asp:Button ID="btnQuit" runat="server" Text="Quit" CausesValidation="false" OnClick="QuitBtn_Click" />
                </td>
                <td id="tdHelp" runat="server"><asp:Button ID="btnHelp" runat="server" Text="Help" CausesValidation="false" OnClick="btnHelp_Click" /></td>
            </tr>
        </table>
    </asp:Panel>
    <asp:Panel ID="ConfirmPnl" runat="server" Visible="false">
        <asp:Panel ID="Panel2" runat="server">
            <table>
                <tr>
                    <td><asp:Label ID="Label2" runat="server" Text="Confirm" /></td>
                    <td id="lblrdoDmsScan" runat="server" visible="false">
                        <asp:RadioButton ID="lblScanNow" runat="server" GroupName="DmsScanConfirm" Text="Scan Now" />
                        <asp:RadioButton ID="lblScanLater" runat="server" GroupName="DmsScanConfirm" Text="Scan Later" />
                        <asp:RadioButton ID="lblNoScan" runat="server" GroupName="DmsScanConfirm" Text="No Scan" />
                        <asp:HiddenField ID="HiddenDmsScan" runat="server" />
                    </td>
                    <td><asp:Label ID="lblSubModuleConf" runat="server" /></td>
                </tr>
            </table>
        </asp:Panel>
        <asp:Panel ID="Panel3" runat="server">
            <table>
                <tr>
                    <td><asp:Label ID="Label3" runat="server" Text="Account No." /></td>
                    <td><asp:Label ID="lblAccNoConfm" runat="server" /></td>
                    <td><asp:Label ID="lblBnConfm" runat="server" Text="BN" /><asp:Label ID="lblbnColConfm" runat="server" Text=":" /></td>
                    <td><asp:Label ID="lblTinConfm" runat="server" /></td>
                    <td><asp:Label ID="lblClStsConfm" runat="server" Text="Client Status" /><asp:Label ID="lblClientStsColConfm" runat="server" Text=":" /></td>
                    <td><asp:Label ID="lblClientStsConfm" runat="server" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label7" runat="server" Text="CVOR" /></td>
                    <td><asp:Label ID="lblCvorConfm" runat="server" /></td>
                    <td><asp:Label ID="Label8" runat="server" Text="NSC No." /></td>
                    <td><asp:Label ID="lblNscNoConfm" runat="server" /></td>
                    <td><asp:Label ID="Label9" runat="server" Text="Exemption Code" /></td>
                    <td><asp:Label ID="lblExemptionCdConfm" runat="server" /></td>
                </tr>
            </table>
        </asp:Panel>
        <asp:GridView ID="GVConfirm" runat="server" AutoGenerateColumns="false" OnRowDataBound="grvPermitDetailsCF_RowDataBound">
            <Columns>
                <asp:TemplateField HeaderText="Select">
                    <ItemTemplate>
                        <asp:CheckBox ID="chkSelect" runat="server" Checked="true" Enabled="false" />
                        <asp:HiddenField ID="hFAccNo" runat="server" Value='<%# Eval("ACCOUNT_NBR") %>' />
                        <asp:HiddenField ID="hFPermitCd" runat="server" Value='<%# Eval("PERMIT_CD") %>' />
                        <asp:HiddenField ID="hFPermitYear" runat="server" Value='<%# Eval("PERMIT_CCYY") %>' />
                        <asp:HiddenField ID="hfPermitMm" runat="server" Value='<%# Eval("PERMIT_MM") %>' />
                        <asp:HiddenField ID="hFSeqNbr" runat="server" Value='<%# Eval("SEQ_NBR") %>' />
                        <asp:HiddenField ID="HFSupNbr" runat="server" Value='<%# Eval("SUP_NBR") %>' />
                        <asp:HiddenField ID="hfCerPath" runat="server" Value='<%# Eval("TOW_TRUCK_CERTIFICATE_PATH") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Annual Permit No.">
                    <ItemTemplate><asp:Label ID="lblAnPermitNo" runat="server" Text='<%# Eval("REFS_AN_PERMIT_NBR") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Certificate No.">
                    <ItemTemplate><asp:Label ID="lblPermiNo" runat="server" Text='<%# Eval("PERMIT_NBR") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Uploaded Certificate">
                    <ItemTemplate><asp:LinkButton ID="lbtnDownload" runat="server" CommandName="Download" CommandArgument='<%# Eval("TOW_TRUCK_CERTIFICATE_PATH") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Status">
                    <ItemTemplate>
                        <asp:Label ID="lblCertificateStatus" runat="server" Text='<%# Eval("PERMIT_STATUS") %>' />
                        <asp:HiddenField ID="hdfCertificateStatusCd" runat="server" />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Upload">
                    <ItemTemplate>
                        <asp:FileUpload ID="fuDocUpload" runat="server" />
                        <asp:Label ID="lblDocUpload" runat="server" />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="Document No.">
                    <ItemTemplate>
                        <asp:LinkButton ID="lbtnDocumentNo" runat="server" Visible="false" OnClick="lbtnDocumentNo_Click" />
                        <asp:ImageButton ID="ibtnViewDocument" runat="server" Visible="false" AlternateText="View" OnClick="ibtnViewDocument_Click" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:Button ID="btnProceedConfm" runat="server" Text="Proceed" OnClick="btnProceedConfm_Click" />
        <asp:Button ID="brnBack" runat="server" Text="Back" CausesValidation="false" OnClick="brnBack_Click" />
    </asp:Panel>
</asp:Content>
