<%-- Host of UserControl/AccountInquiry.ascx (the O/O account inquiry, which no page of the first commit
     places) for the HTTP tests: shows account "account" now, or as at its history entry "uid". --%>
<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Register Src="~/UserControl/AccountInquiry.ascx" TagPrefix="uc" TagName="AccountInquiry" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        int account = Convert.ToInt32(Request.QueryString["account"]);
        if (Request.QueryString["uid"] == null)
        {
            AccountInquiry1.FillInquiryDetail(account, 0, "");
        }
        else
        {
            AccountInquiry1.AccHist_Inquiry_details(account, Convert.ToInt32(Request.QueryString["uid"]), "Account History");
        }
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Account Inquiry</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <uc:AccountInquiry ID="AccountInquiry1" runat="server" />
    </form>
</body>
</html>
