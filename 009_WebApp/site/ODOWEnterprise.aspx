<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ODOWEnterprise.aspx.cs" Inherits="WebApp.ODOWEnterprise" %>
<!DOCTYPE html>
<html>
<head>
    <title>Oversize/Overweight Permits</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Literal ID="Literal1" runat="server" />
    </form>
    <script type="text/javascript">
        if (typeof url !== 'undefined' && url !== '') {
            window.location.replace(url);
        }
    </script>
</body>
</html>
