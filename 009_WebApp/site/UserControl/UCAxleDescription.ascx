<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCAxleDescription.ascx.cs" Inherits="PermitWebApp.UserControl.UCAxleDescription" %>
<asp:Label ID="lblAxleDescription" runat="server" />
<div><asp:Label ID="lblNoOfAxlesPowerUnit" runat="server" Text="No. of Axles of Power Unit" /> <asp:TextBox ID="txtNoOfAxlesPowerUnit" runat="server" /></div>
<asp:GridView ID="gvAxleDescription" runat="server" AutoGenerateColumns="false">
    <Columns>
        <asp:BoundField DataField="AxleNbr" HeaderText="Axle" />
        <asp:TemplateField HeaderText="Equipment Type"><ItemTemplate><asp:TextBox ID="txtEquipType" runat="server" Text='<%# Eval("EquipType") %>' /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="No. of Tires"><ItemTemplate><asp:TextBox ID="txtNbrOfTires" runat="server" Text='<%# Show(Eval("NbrOfTires")) %>' /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Tire Width (mm)"><ItemTemplate><asp:TextBox ID="txtTireWidth" runat="server" Text='<%# Show(Eval("TireWidth")) %>' /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Tire Rating (kg)"><ItemTemplate><asp:TextBox ID="txtTireRating" runat="server" Text='<%# Show(Eval("TireRating")) %>' /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Mfg. Rating (kg)"><ItemTemplate><asp:TextBox ID="txtMfgRating" runat="server" Text='<%# Show(Eval("MfgRating")) %>' /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Weight Requested (kg)"><ItemTemplate><asp:TextBox ID="txtReqWgtPerAxle" runat="server" Text='<%# Show(Eval("ReqWgtPerAxle")) %>' /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Normal Load (kg)"><ItemTemplate><asp:TextBox ID="txtNormalLoad" runat="server" Text='<%# Show(Eval("NormalLoad")) %>' /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Reduced Load (kg)"><ItemTemplate><asp:TextBox ID="txtReducedLoad" runat="server" Text='<%# Show(Eval("ReducedLoad")) %>' /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Exceptional Load (kg)"><ItemTemplate><asp:TextBox ID="txtExceptionalLoad" runat="server" Text='<%# Show(Eval("ExceptionalLoad")) %>' /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="Spacing to Next Axle (m)"><ItemTemplate><asp:TextBox ID="txtInterAxleSpacing" runat="server" Text='<%# Show(Eval("InterAxleSpacing")) %>' /></ItemTemplate></asp:TemplateField>
    </Columns>
</asp:GridView>
<asp:Button ID="btnBridgeFormula" runat="server" Text="Bridge Formula" OnClick="btnBridgeFormula_Click" />
<asp:Button ID="btnClear" runat="server" Text="Clear" OnClick="btnClear_Click" />
