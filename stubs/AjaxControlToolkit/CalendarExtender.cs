// Stands in for AjaxControlToolkit.CalendarExtender (AjaxControlToolkit 7.x): the pop-up calendar
// of a date text box. Here nothing pops up; the date is typed into the text box.
using System.Web.UI;

namespace AjaxControlToolkit
{
    public class CalendarExtender : Control
    {
        public string TargetControlID { get; set; }
    }
}
