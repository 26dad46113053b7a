<%-- Host of UserControl/InquiryPermitDefinitionView.ascx for the HTTP tests (tests/Permit.Tests):
     shows the definition of permit type ?permitCd= version ?seq=; Back shows "Back to the list". --%>
<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Register Src="~/UserControl/InquiryPermitDefinitionView.ascx" TagPrefix="uc" TagName="InquiryPermitDefinitionView" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            InquiryPermitDefinitionView1.DoShowHidePnls(new[] { "", Request.QueryString["permitCd"], Request.QueryString["seq"] }, "Permit definition");
        }
    }

    protected void Back(object sender, EventArgs e)
    {
        lblBack.Text = "Back to the list";
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>InquiryPermitDefinitionView</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:InquiryPermitDefinitionView ID="InquiryPermitDefinitionView1" runat="server" OnBackBtnEvent="Back" />
        <asp:Label ID="lblBack" runat="server" />
    </form>
</body>
</html>
