// Mono's System.Web has no System.Web.UI.HtmlControls.HtmlElement (.NET 4.5 made <html runat="server">
// one), which the designer files of four masters declare. This one is compiled into WebApp, so the
// masters' fields refer to it (the compiler prefers it to the reference assembly's, warning CS0436),
// and web.config's tagMapping makes Mono's page parser create it for <html runat="server">, which
// it would otherwise make an HtmlGenericControl. It renders as that does.
namespace System.Web.UI.HtmlControls
{
    public class HtmlElement : HtmlGenericControl
    {
        public HtmlElement() : base("html")
        {
        }

        public HtmlElement(string tag) : base(tag)
        {
        }
    }
}
