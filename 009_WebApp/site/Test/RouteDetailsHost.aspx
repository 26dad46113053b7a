<%-- Host of UserControl/RouteDetails.ascx (the read-only route enquiry, which no page of the first
     commit places) for the HTTP tests: shows the supplement whose key the query string "key" holds
     (account|year|month|permit code|supplement sequence|supplement no.|online application|application,
     joined by ODOWConstants.CmndStrSep). --%>
<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Register Src="~/UserControl/RouteDetails.ascx" TagPrefix="uc" TagName="RouteDetails" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        RouteDetails1.getRouteDetails(Request.QueryString["key"].Replace('|', GenUtil.Util.OO.ODOWConstants.CmndStrSep), "Route Enquiry");
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Route Enquiry</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:RouteDetails ID="RouteDetails1" runat="server" />
    </form>
</body>
</html>
