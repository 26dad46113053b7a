<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ErrorPage.aspx.cs" Inherits="WebApp.ErrorPage" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Error</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="Panel1" runat="server">
            <h2>An error occurred while processing your request.</h2>
            <p>
                <asp:Label ID="SessionLbl" runat="server" Text="Session Id:" />
                <asp:Label ID="SessionNoLbl" runat="server" />
            </p>
            <p>
                <asp:Label ID="ExceptionIdlbl" runat="server" Text="Exception Log Id:" />
                <asp:Label ID="ExceptionIdlblView" runat="server" />
            </p>
            <asp:Panel ID="ErrorStackpnl" runat="server">
                <asp:Label ID="StatusLbl" runat="server" Text="Error details:" />
                <asp:DataList ID="ResultList" runat="server">
                    <ItemTemplate>
                        <b><%# Server.HtmlEncode(Convert.ToString(Eval("Message"))) %></b>
                        <pre><%# Server.HtmlEncode(Convert.ToString(Eval("StackTrace"))) %></pre>
                    </ItemTemplate>
                </asp:DataList>
            </asp:Panel>
            <p>
                <asp:LinkButton ID="BackLnkBtn" runat="server" Text="Back" OnClick="BackLnkBtn_Click" />
                <asp:LinkButton ID="HyperLink1" runat="server" Text="Log off" OnClick="HyperLink1_Click" />
                <asp:HyperLink ID="CloseLB" runat="server" Text="Close" NavigateUrl="javascript:window.close();" />
            </p>
        </asp:Panel>
    </form>
</body>
</html>
