<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DisplayPage.cs" Inherits="WebApp.Billing.DisplayPage" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
