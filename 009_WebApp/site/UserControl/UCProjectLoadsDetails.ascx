<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCProjectLoadsDetails.ascx.cs" Inherits="PermitWebApp.UserControl.UCProjectLoadsDetails" %>
<%@ Register Src="~/UserControl/UCAxleDescription.ascx" TagPrefix="uc" TagName="UCAxleDescription" %>
<asp:CustomValidator ID="CustomValidator1" runat="server" />
<asp:Panel ID="pnlEditMode" runat="server">
    <table>
        <tr><td><asp:Label ID="lblPLoadType" runat="server" Text="Load Type" /></td>
            <td><asp:DropDownList ID="ddlPLoadType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlPLoadType_SelectedIndexChanged" /></td>
            <td><asp:Label ID="lblOther" runat="server" Text="Other" /></td><td><asp:TextBox ID="txtOther" runat="server" ReadOnly="true" /></td></tr>
        <tr><td><asp:Label ID="lblPVehcileType" runat="server" Text="Vehicle Type" /></td><td><asp:TextBox ID="txtPVehicleType" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblPWidth" runat="server" Text="Overall Width (m)" /></td><td><asp:TextBox ID="txtPWidth" runat="server" />
            <ajaxToolkit:FilteredTextBoxExtender ID="txtTwoLane_FilteredTextBoxExtender" runat="server" TargetControlID="txtPWidth" FilterType="Custom, Numbers" ValidChars="." /></td></tr>
        <tr><td><asp:Label ID="lblPLength" runat="server" Text="Overall Length (m)" /></td><td><asp:TextBox ID="txtPLength" runat="server" />
            <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender1" runat="server" TargetControlID="txtPLength" FilterType="Custom, Numbers" ValidChars="." /></td></tr>
        <tr><td><asp:Label ID="lblPHeight" runat="server" Text="Overall Height (m)" /></td><td><asp:TextBox ID="txtPHeight" runat="server" />
            <ajaxToolkit:FilteredTextBoxExtender ID="FilteredTextBoxExtender2" runat="server" TargetControlID="txtPHeight" FilterType="Custom, Numbers" ValidChars="." /></td></tr>
        <tr><td><asp:Label ID="lblOverhang" runat="server" Text="Rear Overhang (m)" /></td><td><asp:TextBox ID="txtOverhang" runat="server" />
            <ajaxToolkit:FilteredTextBoxExtender ID="flteOverhang" runat="server" TargetControlID="txtOverhang" FilterType="Custom, Numbers" ValidChars="." /></td></tr>
    </table>
    <asp:Panel ID="Panel1" runat="server">
        <asp:Label ID="lblHtaWeight" runat="server" Text="HTA" /> <asp:CheckBox ID="chkHtaWeight" runat="server" />
        <asp:Label ID="lblStdAnnual" runat="server" Text="Standard" /> <asp:CheckBox ID="chkStdAnnual" runat="server" />
        <asp:Label ID="lblSpecialWts" runat="server" Text="Special" /> <asp:CheckBox ID="chkSpecialWts" runat="server" />
    </asp:Panel>
    <asp:Panel ID="pnlGrid" runat="server">
        <asp:GridView ID="grdPEditLoads" runat="server" AutoGenerateColumns="false" OnSelectedIndexChanged="grdPEditLoads_SelectedIndexChanged"
            OnRowCreated="grdPEditLoads_RowCreated" OnRowDataBound="grdPEditLoads_RowDataBound">
            <Columns>
                <asp:CommandField ShowSelectButton="true" />
                <asp:TemplateField HeaderText="Load Type"><ItemTemplate><asp:HiddenField ID="hfPGVLoadType" runat="server" Value='<%# Eval("LoadType") %>' /><asp:Label ID="lblPGVLoadType" runat="server" /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Vehicle Type"><ItemTemplate><asp:Label ID="lblPGVVehicleType" runat="server" Text='<%# Eval("VehicleType") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Other"><ItemTemplate><asp:Label ID="lblPGVOtherLd" runat="server" Text='<%# Eval("OtherLdCat") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Rear Overhang"><ItemTemplate><asp:Label ID="lblPGVOverhang" runat="server" Text='<%# Eval("RearOverhang", "{0:0.00}") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Width"><ItemTemplate><asp:Label ID="lblPGVOverAllWidth" runat="server" Text='<%# Eval("AllwdWidthTwoLane") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Height"><ItemTemplate><asp:Label ID="lblPGVOverAllHeight" runat="server" Text='<%# Eval("AllwdHeight") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Length"><ItemTemplate><asp:Label ID="lblPGVOverAllLength" runat="server" Text='<%# Eval("AllwdLength") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="HTA"><ItemTemplate><asp:Label ID="lblPGVHTA" runat="server" Text='<%# Eval("WeightHtaOnly") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Standard"><ItemTemplate><asp:Label ID="lblPGVStdProject" runat="server" Text='<%# Eval("WeightStdOnly") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Special"><ItemTemplate><asp:Label ID="lblPGVWeight" runat="server" Text='<%# Eval("WeightSpcOnly") %>' /></ItemTemplate></asp:TemplateField>
                <asp:TemplateField HeaderText="Delete"><ItemTemplate><asp:CheckBox ID="chkDelete" runat="server" /></ItemTemplate></asp:TemplateField>
            </Columns>
        </asp:GridView>
        <asp:ImageButton ID="imgbtnDelLoadDetails" runat="server" ImageUrl="~/Images/delete.gif" AlternateText="Delete" Visible="false" OnClick="ibtnDeleteLoadDetails_Click" />
    </asp:Panel>
    <asp:Button ID="btnAddLoadDetails" runat="server" Text="Add" OnClick="btnAddLoadDetails_Click" />
    <asp:Button ID="btnUpdateLoadDetails" runat="server" Text="Update" OnClick="btnUpdateLoadDetails_Click" />
    <asp:Button ID="btnClearLoadDetails" runat="server" Text="Clear" OnClick="btnClearLoadDetails_Click" />
    <asp:Panel ID="pnlAxleDtlGroup" runat="server"><uc:UCAxleDescription ID="uCAxleDescription" runat="server" /></asp:Panel>
    <asp:Panel ID="pnlAxleDtlGroup2" runat="server"><uc:UCAxleDescription ID="uCAxleDescription2" runat="server" /></asp:Panel>
</asp:Panel>
<asp:Panel ID="pnlViewMode" runat="server">
    <asp:GridView ID="grdPEditLoads0" runat="server" AutoGenerateColumns="false" OnRowCreated="grdPEditLoads0_RowCreated" OnRowDataBound="grdPEditLoads0_RowDataBound">
        <Columns>
            <asp:TemplateField HeaderText="Load Type"><ItemTemplate><asp:HiddenField ID="hfPGVLoadType0" runat="server" Value='<%# Eval("LoadType") %>' /><asp:Label ID="lblPGVLoadType0" runat="server" /></ItemTemplate></asp:TemplateField>
            <asp:BoundField DataField="VehicleType" HeaderText="Vehicle Type" />
            <asp:BoundField DataField="OtherLdCat" HeaderText="Other" />
            <asp:BoundField DataField="RearOverhang" HeaderText="Rear Overhang" DataFormatString="{0:0.00}" />
            <asp:BoundField DataField="AllwdWidthTwoLane" HeaderText="Width" />
            <asp:BoundField DataField="AllwdHeight" HeaderText="Height" />
            <asp:BoundField DataField="AllwdLength" HeaderText="Length" />
            <asp:BoundField DataField="WeightHtaOnly" HeaderText="HTA" />
            <asp:BoundField DataField="WeightStdOnly" HeaderText="Standard" />
            <asp:BoundField DataField="WeightSpcOnly" HeaderText="Special" />
        </Columns>
    </asp:GridView>
</asp:Panel>
