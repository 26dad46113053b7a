// Stands in for AjaxControlToolkit.CalendarExtender (AjaxControlToolkit 7.x), a pop-up calendar
// for a date text box. The stand-in shows no calendar; the date is typed (Format).
namespace AjaxControlToolkit
{
    public class CalendarExtender : ExtenderControlBase
    {
        public string Format { get; set; }
    }
}
