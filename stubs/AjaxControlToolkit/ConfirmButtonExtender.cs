// Stands in for AjaxControlToolkit.ConfirmButtonExtender (AjaxControlToolkit 7.x), which asks the
// user to confirm before a button posts back. The stand-in asks with the browser's confirm().
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public class ConfirmButtonExtender : ExtenderControlBase
    {
        public string ConfirmText { get; set; }

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
            WebControl target = TargetControl as WebControl;
            if (target != null && Enabled)
            {
                target.Attributes["onclick"] = "if (!confirm('" + (ConfirmText ?? "").Replace("'", "\\'") + "')) return false;";
            }
        }
    }
}
