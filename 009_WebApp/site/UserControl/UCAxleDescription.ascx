<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UCAxleDescription.ascx.cs" Inherits="PermitWebApp.UserControl.UCAxleDescription" %>
<asp:GridView ID="gvAxleDescription" runat="server" AutoGenerateColumns="false">
    <Columns>
        <asp:BoundField DataField="AxleNbr" HeaderText="Axle" />
        <asp:TemplateField HeaderText="Weight (kg)">
            <ItemTemplate><asp:TextBox ID="txtWeight" runat="server" /></ItemTemplate>
        </asp:TemplateField>
    </Columns>
</asp:GridView>
