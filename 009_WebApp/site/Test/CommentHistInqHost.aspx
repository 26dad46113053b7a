<%-- Host of UserControl/CommentHistInq.ascx for the HTTP tests (tests/Permit.Tests): shows the history
     of comment ?commentNbr= as of ?histTS= (yyyy-MM-dd HH:mm:ss). --%>
<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Register Src="~/UserControl/CommentHistInq.ascx" TagPrefix="uc" TagName="CommentHistInq" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            CommentHistInq1.FillCommentHistDetail(Convert.ToInt32(Request.QueryString["commentNbr"]),
                DateTime.ParseExact(Request.QueryString["histTS"], "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture));
        }
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>CommentHistInq</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:CommentHistInq ID="CommentHistInq1" runat="server" />
    </form>
</body>
</html>
