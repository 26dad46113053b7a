// Stands in for AjaxControlToolkit.ExtenderControlBase (AjaxControlToolkit 7.x): the base of the
// toolkit's extenders, which add client behaviour to the control named by TargetControlID. The
// stand-ins render no client script of their own unless they say so.
using System.Web.UI;

namespace AjaxControlToolkit
{
    public abstract class ExtenderControlBase : Control
    {
        public string TargetControlID { get; set; }

        public bool Enabled { get; set; } = true;

        /// <summary>
        /// The target control, looked up beside the extender.
        /// </summary>
        protected Control TargetControl
        {
            get { return NamingContainer.FindControl(TargetControlID); }
        }
    }
}
