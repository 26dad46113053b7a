using System.Collections.Generic;

namespace Utility.Core.Util
{
    /// <summary>
    /// Base of the form models: the hidden fields every Enterprise page posts
    /// (Views/Shared/PartialView/_ComHiddenFieldProps.cshtml) and the button that was pressed.
    /// </summary>
    public class BaseViewModel
    {
        /// <summary>The name of the pressed button (see Buttons); the buttons post it themselves.</summary>
        public string form_button_Name { get; set; }
        public string Form_Dropdown_Name { get; set; }
        public string IrpFunction { get; set; }
        public string grid_argument { get; set; }
        public string grid_target { get; set; }
        public string SearchDataForInquiry { get; set; }

        /// <summary>Names of the fields shown disabled, comma-separated; the layout's script disables them.</summary>
        public string DisableProp { get; set; }

        /// <summary>Names of the fields that must be filled in, comma-separated; the layout's script marks them.</summary>
        public string RequiredProp { get; set; }

        public void setDisableProp(List<string> fieldNames)
        {
            DisableProp = fieldNames == null ? null : string.Join(",", fieldNames);
        }

        public void setRequiredProps(List<string> fieldNames)
        {
            RequiredProp = fieldNames == null ? null : string.Join(",", fieldNames);
        }
    }
}
