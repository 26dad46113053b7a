namespace Utility.Core.MVC.Components.PVPageHeader
{
    /// <summary>The heading of a page: its title and the function it works in.</summary>
    public class PageHeaderModel
    {
        public string PageDetail { get; set; }
        public string EntFun { get; set; }
    }
}
