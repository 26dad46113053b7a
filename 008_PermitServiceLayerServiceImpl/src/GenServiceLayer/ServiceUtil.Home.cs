using System;
using System.IO;
using System.Security.Cryptography;
using System.Web;
using GenServiceLayer.service;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;
using GenUtil.Util.OO;

namespace GenServiceLayer.Util
{
    public partial class ServiceUtil
    {
        /// <summary>
        /// Signs in the user that the Enterprise app hands over with the request's MCSToken:
        /// getWelvidexEncrypted("&lt;user id&gt;|&lt;UTC ticks when issued&gt;[|&lt;account in hand&gt;[|&lt;function&gt;]]"), valid for
        /// UtilSettings.MCSTokenValidMinutes. The session gets a new SessionContext for the user
        /// (dbo.MV_USER), with the menu XML of the user's type (~/Menu/InternalMenu.xml or
        /// ExternalMenu.xml), and that context is returned. A changed, unknown or expired token
        /// leads to the time-out address instead (PageControllerForPermit, TIMEOUT). The account in hand
        /// (the Enterprise app's customer) becomes the permit account; the function (a
        /// PageControllerForPermit key, e.g. "RenewalPermit-&lt;permit number&gt;") the IrpFunction
        /// that ODOWEnterprise.aspx starts.
        /// </summary>
        public static SessionContext ValidateCommunicationString()
        {
            MvUserDto mvUserDto = null;
            string[] userAndTicks = null;
            try
            {
                userAndTicks = getWelvidexDecrypted(HttpContext.Current.Request.QueryString["MCSToken"]).Split('|');
                TimeSpan age = DateTime.UtcNow - new DateTime(long.Parse(userAndTicks[1]), DateTimeKind.Utc);
                if (age <= TimeSpan.FromMinutes(UtilSettings.MCSTokenValidMinutes))
                {
                    mvUserDto = GenServiceFactory.getMvUserService().getMvUserDto(userAndTicks[0]);
                }
            }
            catch (CryptographicException)
            {
            }
            catch (FormatException)
            {
            }
            catch (IndexOutOfRangeException)
            {
            }
            if (mvUserDto == null)
            {
                PageControllerForPermit.redirectToPage(getWelvidexEncrypted("TIMEOUT"), false, false, true);
                return null;
            }

            SessionContext sessionContext = new SessionContext();
            sessionContext.UserId = mvUserDto.UserId;
            sessionContext.Role = mvUserDto.UserRole;
            sessionContext.OfficeId = mvUserDto.OfficeId;
            sessionContext.LocId = mvUserDto.LocId;
            sessionContext.IsInternal = mvUserDto.UserType == "I";
            sessionContext.UserLanguagePref = mvUserDto.UserLanguagePreference;
            sessionContext.UserThemePref = "Default";
            sessionContext.AppApproach = "W";
            sessionContext.SessionGUID = Guid.NewGuid().ToString();
            sessionContext.PermitMenu = File.ReadAllText(HttpContext.Current.Server.MapPath(
                "~/Menu/" + (sessionContext.IsInternal ? "InternalMenu.xml" : "ExternalMenu.xml")));
            if (userAndTicks.Length > 2 && userAndTicks[2] != "")
            {
                sessionContext.Can = int.Parse(userAndTicks[2]);
                sessionContext.PermitAccountNo = sessionContext.Can;
            }
            if (userAndTicks.Length > 3)
            {
                sessionContext.IrpFunction = userAndTicks[3];
            }
            ODOWSettings.SessionContext = sessionContext;
            return sessionContext;
        }
    }
}
