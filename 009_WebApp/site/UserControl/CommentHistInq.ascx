<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="CommentHistInq.ascx.cs" Inherits="WebApp.UserControl.CommentHistInq" %>
<%@ Register Src="~/UserControl/GridNavigator.ascx" TagPrefix="uc" TagName="GridNavigator" %>
<%@ Register Assembly="WebApp" Namespace="WebApp.MonoCompat" TagPrefix="mono" %>
<uc:GridNavigator ID="GridNavigator1" runat="server" GridName="grdCommentHist" />
<mono:PagingGridView ID="grdCommentHist" runat="server" AutoGenerateColumns="false" AllowPaging="true" PageSize="5" AllowSorting="true"
    OnSorting="grdCommentHist_Sorting" OnPageIndexChanged="grdCommentHist_PageIndexChanged" OnPageIndexChanging="grdCommentHist_PageIndexChanging">
    <Columns>
        <asp:BoundField DataField="CreateTS" HeaderText="Date" SortExpression="CreateTS" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
        <asp:BoundField DataField="CreateUserId" HeaderText="User" SortExpression="CreateUserId" />
        <asp:BoundField DataField="CommentText" HeaderText="Comment" SortExpression="CommentText" />
    </Columns>
</mono:PagingGridView>
