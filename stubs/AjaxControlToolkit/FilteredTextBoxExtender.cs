// Stands in for AjaxControlToolkit.FilteredTextBoxExtender (AjaxControlToolkit 7.x), which keeps
// keys other than the allowed ones out of a text box in the browser. The stand-in sets no client
// filter; the pages validate the values on the server.
namespace AjaxControlToolkit
{
    public class FilteredTextBoxExtender : ExtenderControlBase
    {
        public string FilterType { get; set; }

        public string ValidChars { get; set; }
    }
}
