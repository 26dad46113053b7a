// Stands in for AjaxControlToolkit.FilteredTextBoxExtender and FilterTypes (AjaxControlToolkit 7.x):
// keeps the characters typed into the target text box to the allowed ones. Here a small script
// drops every other character on input; the server still gets whatever is posted, and the pages
// validate the values there.
using System;
using System.Web.UI;

namespace AjaxControlToolkit
{
    [Flags]
    public enum FilterTypes
    {
        Custom = 1,
        Numbers = 2,
        UppercaseLetters = 4,
        LowercaseLetters = 8
    }

    public class FilteredTextBoxExtender : ExtenderControlBase
    {
        public FilterTypes FilterType { get; set; } = FilterTypes.Custom;

        public string ValidChars { get; set; } = "";

        protected override void Render(HtmlTextWriter writer)
        {
            Control target = TargetControl;
            if (!Enabled || target == null)
            {
                return;
            }
            string allowed = ValidChars
                + ((FilterType & FilterTypes.Numbers) != 0 ? "0123456789" : "")
                + ((FilterType & FilterTypes.UppercaseLetters) != 0 ? "ABCDEFGHIJKLMNOPQRSTUVWXYZ" : "")
                + ((FilterType & FilterTypes.LowercaseLetters) != 0 ? "abcdefghijklmnopqrstuvwxyz" : "");
            writer.Write("<script type=\"text/javascript\">(function(){var box=document.getElementById('" + target.ClientID
                + "'),ok=" + System.Web.HttpUtility.JavaScriptStringEncode(allowed, true)
                + ";box.addEventListener('input',function(){box.value=box.value.split('').filter(function(c){return ok.indexOf(c)>=0;}).join('');});})();</script>");
        }
    }
}
