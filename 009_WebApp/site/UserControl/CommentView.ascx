<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="CommentView.ascx.cs" Inherits="WebApp.UserControl.CommentView" %>
<asp:GridView ID="gvComments" runat="server" AutoGenerateColumns="false">
    <Columns>
        <asp:BoundField DataField="CreateTS" HeaderText="Date" DataFormatString="{0:dd/MM/yyyy}" />
        <asp:BoundField DataField="CreateUserId" HeaderText="User" />
        <asp:BoundField DataField="CommentText" HeaderText="Comment" />
    </Columns>
</asp:GridView>
<asp:TextBox ID="txtComment" runat="server" TextMode="MultiLine" Rows="3" Columns="60" />
