// Stands in for AjaxControlToolkit.TextBoxWatermarkExtender (AjaxControlToolkit 7.x), which shows a
// hint in an empty text box. The stand-in gives the hint as the text box's placeholder.
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public class TextBoxWatermarkExtender : ExtenderControlBase
    {
        public string WatermarkText { get; set; }

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
            TextBox target = TargetControl as TextBox;
            if (target != null)
            {
                target.Attributes["placeholder"] = WatermarkText;
            }
        }
    }
}
