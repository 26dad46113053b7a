using System.Collections.Generic;
using System.Web.UI.WebControls;
using GenUtil.Util.OO;

namespace GenUtil.Util
{
    public partial class AppUtil
    {
        /// <summary>
        /// Fills the list with the permit types (code as value, name in the user's language as
        /// text), after an empty entry when withBlank.
        /// </summary>
        public static void fillDropdownPermitTypeList(DropDownList list, List<CdPermitTypesDto> permitTypes, bool withBlank)
        {
            bool french = StringUtil.equalsIgnoreCase(UtilSettings.SessionContext.UserLanguagePref, Constants.LanguagePreferences.FRENCH);
            list.Items.Clear();
            if (withBlank)
            {
                list.Items.Add(new ListItem("", ""));
            }
            foreach (CdPermitTypesDto permitType in permitTypes)
            {
                list.Items.Add(new ListItem(french && permitType.PermitNameFr != null ? permitType.PermitNameFr : permitType.PermitName, permitType.PermitCd));
            }
        }
    }
}
