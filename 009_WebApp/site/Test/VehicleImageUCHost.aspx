<%-- Host of LoadDimension/VehicleImageUC.ascx for the HTTP tests (tests/Permit.Tests), as
     LoadDimensionDetails hosts it: the first request hands the control its drawing values; a
     postback hands it none. --%>
<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Register Src="~/LoadDimension/VehicleImageUC.ascx" TagPrefix="uc" TagName="VehicleImageUC" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            VehicleImageUC1.initializeFlexFunction = "drawVehicle('truck', 3);";
            VehicleImageUC1.flashvars = "axles=3&spread=40.5";
        }
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>VehicleImageUC</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:VehicleImageUC ID="VehicleImageUC1" runat="server" />
        <asp:Button ID="PostBackBtn" runat="server" Text="Post back" />
    </form>
</body>
</html>
