<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SpecialConditionLoad.aspx.cs" Inherits="PermitWebApp.Permit.SpecialConditionLoad" %>
<%@ Register Src="~/UserControl/UCConditionLoad.ascx" TagPrefix="uc" TagName="UCConditionLoad" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Special Conditions</title>
</head>
<body>
    <form id="form1" runat="server">
        <%-- btnLoad_Click's ScriptManager.RegisterStartupScript writes its script through the page's ScriptManager. --%>
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <uc:UCConditionLoad ID="UCConditionLoad1" runat="server" />
        <asp:Button ID="btnLoad" runat="server" Text="Load" OnClick="btnLoad_Click" />
        <asp:Button ID="btnClose" runat="server" Text="Close" OnClientClick="window.close(); return false;" />
    </form>
</body>
</html>
