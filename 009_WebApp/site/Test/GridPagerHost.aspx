<%-- Host of UserControl/GridPager.ascx for the HTTP tests (tests/Permit.Tests): a grid of 25 numbered
     rows, shown BlockSize (web.config) rows a page; the pager's Navigate shows the page asked for. --%>
<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Import Namespace="System.Linq" %>
<%@ Register Src="~/UserControl/GridPager.ascx" TagPrefix="uc" TagName="GridPager" %>
<script runat="server">
    private const int RowCount = 25;

    private void show(int page)
    {
        var rows = Enumerable.Range(1, RowCount).Skip((page - 1) * GridPager1.BlockSize).Take(GridPager1.BlockSize)
            .Select(n => new { Row = "Row " + n }).ToList();
        GridPager1.Execute(rows, RowCount, page, SortDirection.Ascending, "Row");
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            show(1);
        }
    }

    protected void OnNavigate_Handler(WebApp.UserControl.GridPager sender, int navigateTo)
    {
        show(navigateTo);
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>GridPager</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:GridView ID="TestGrid" runat="server" />
        <uc:GridPager ID="GridPager1" runat="server" GridName="TestGrid" OnNavigate="OnNavigate_Handler" />
    </form>
</body>
</html>
