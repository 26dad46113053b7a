// Stands in for AjaxControlToolkit.TextBoxWatermarkExtender (AjaxControlToolkit 7.x): the grey hint
// text of an empty text box. Here it becomes the text box's placeholder attribute.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public class TextBoxWatermarkExtender : Control
    {
        public string TargetControlID { get; set; }

        public string WatermarkText { get; set; }

        protected override void OnPreRender(EventArgs e)
        {
            ((WebControl)NamingContainer.FindControl(TargetControlID)).Attributes["placeholder"] = WatermarkText;
            base.OnPreRender(e);
        }
    }
}
