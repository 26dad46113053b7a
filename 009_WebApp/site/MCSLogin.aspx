<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MCSLogin.aspx.cs" Inherits="WebApp.Login" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Sign in</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="TimeoutLbl" runat="server" Visible="false" Text="Your session has expired. Please sign in again." />
        <div id="divResults" runat="server">
            <asp:Login ID="MainLogin" runat="server" OnAuthenticate="MainLogin_Authenticate">
                <LayoutTemplate>
                    <asp:Label ID="UserNameLabel" runat="server" AssociatedControlID="UserName" Text="User ID:" />
                    <asp:TextBox ID="UserName" runat="server" />
                    <asp:Label ID="PasswordLabel" runat="server" AssociatedControlID="Password" Text="Password:" />
                    <asp:TextBox ID="Password" runat="server" TextMode="Password" />
                    <asp:CheckBox ID="chkMobile" runat="server" Text="Mobile view" />
                    <asp:Literal ID="FailureText" runat="server" EnableViewState="false" />
                    <asp:Button ID="LoginButton" runat="server" CommandName="Login" Text="Sign in" />
                </LayoutTemplate>
            </asp:Login>
        </div>
    </form>
</body>
</html>
