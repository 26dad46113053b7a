<%-- Host of UserControl/ApplicationEnquiry.ascx (the read-only application enquiry, which no page of the
     first commit places) for the HTTP tests: shows the supplement whose key the query string "key" holds
     (account|year|month|permit code|supplement no.|sequence|online application|application, joined by
     ODOWConstants.CmndStrSep). --%>
<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Register Src="~/UserControl/ApplicationEnquiry.ascx" TagPrefix="uc" TagName="ApplicationEnquiry" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        ApplicationEnquiry1.fillAllDetails(Request.QueryString["key"].Replace('|', GenUtil.Util.OO.ODOWConstants.CmndStrSep), "Application Enquiry");
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Application Enquiry</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:ApplicationEnquiry ID="ApplicationEnquiry1" runat="server" />
    </form>
</body>
</html>
