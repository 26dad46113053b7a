using System.Collections.Generic;
using System.Linq;
using GenUtil.Util;
using GenUtil.Util.OO;

namespace PermitServiceLayer.Util
{
    public static partial class PermitServiceUtil
    {
        /// <summary>
        /// The name of each permit code (its latest version) in the user's language, by code.
        /// </summary>
        public static Dictionary<string, string> PermitCDWoCode
        {
            get
            {
                return Service.odowServiceLocator.getCdPermitTypesService().getPermitTypesMenuList(ODOWSettings.BaseJuris)
                    .ToDictionary(type => type.PermitCd.Trim().ToUpper(), name);
            }
        }

        /// <summary>
        /// The header of the permit type version's pages: "code - name" in the user's language.
        /// </summary>
        public static string getPageHeader(string permitCd, int permitSeqNbr)
        {
            CdPermitTypesDto type = Service.odowServiceLocator.getCdPermitTypesService().getPermitTypesMenuList(ODOWSettings.BaseJuris)
                .FirstOrDefault(dto => dto.PermitCd == permitCd);
            return type == null ? permitCd : permitCd + " - " + name(type);
        }

        private static string name(CdPermitTypesDto type)
        {
            return StringUtil.equalsIgnoreCase(UtilSettings.SessionContext.UserLanguagePref, Constants.LanguagePreferences.FRENCH) && type.PermitNameFr != null
                ? type.PermitNameFr
                : type.PermitName;
        }
    }
}
