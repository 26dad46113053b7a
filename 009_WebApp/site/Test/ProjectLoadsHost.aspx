<%-- Host of UserControl/UCProjectLoadsDetails.ascx (the project loads grid of the load and dimension page)
     for the HTTP tests: the permit type version in hand is the query string's "permitCd" and "seq". --%>
<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Register Src="~/UserControl/UCProjectLoadsDetails.ascx" TagPrefix="uc" TagName="UCProjectLoadsDetails" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            GenUtil.Util.SessionContext context = GenUtil.Util.UtilSettings.SessionContext;
            context.PermitCd = Request.QueryString["permitCd"];
            context.PermitSeqNbr = Convert.ToInt32(Request.QueryString["seq"]);
            context.UserLanguagePref = "E";
            UCProjectLoadsDetails1.PermitCode = context.PermitCd;
            UCProjectLoadsDetails1.PermitSequence = context.PermitSeqNbr;
        }
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Project Loads</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:UCProjectLoadsDetails ID="UCProjectLoadsDetails1" runat="server" />
    </form>
</body>
</html>
