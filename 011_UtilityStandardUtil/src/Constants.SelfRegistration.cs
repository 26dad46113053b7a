using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Utility.Standard.Util
{
    /// <summary>The settings, codes and message catalog the carrier self-registration pages read.</summary>
    public static partial class Constants
    {
        public const string PROXY = "PROXY";

        /// <summary>Setting Constants:IsPermitAppPresent ("Y" when the permit application is installed).</summary>
        public static bool IsPermitAppPresent => Setting("Constants:IsPermitAppPresent") == "Y";

        /// <summary>Setting Constants:IsIRPAppPresent ("Y" when the IRP application is installed).</summary>
        public static bool IsIRPAppPresent => Setting("Constants:IsIRPAppPresent") == "Y";

        /// <summary>The jurisdictions a carrier's physical address may be in (setting Constants:AllowedPhyscialJur, comma-separated).</summary>
        public static string[] AllowedPhyscialJur => (Setting("Constants:AllowedPhyscialJur") ?? string.Empty).Split(',');

        /// <summary>Account (client) status code to its description.</summary>
        public static readonly Dictionary<string, string> AccStatusDescription = new Dictionary<string, string>
        {
            { "A", "Active" }, { "I", "Inactive" }, { "S", "Suspended" }, { "C", "Closed" }, { "R", "Revoked" },
        };

        public static class Rooll
        {
            public const string SRVC_PRVDR = "SRVC_PRVDR";
        }

        public static class ClientType
        {
            public const string ServiceProvider = "S";
        }

        public static class LanguagePreferences
        {
            public const string ENGLISH = "E";
        }

        /// <summary>The accounts a self-registration request asks for (comma list in its request type).</summary>
        public static class CMV_FLEET_TYPES
        {
            public const string OO = "OO";
            public const string IRP = "IRP";
            public const string CMV = "CMV";
            public const string INTRASTATE = "INTRASTATE";
        }

        public static class Entity
        {
            public const string CLIENT_CREATE = "CLIENT_CREATE";
        }

        public static class ReportFolderPath
        {
            public static class Enterprise
            {
                /// <summary>Folder of the self-registration uploads (setting ReportFolderPath:SelfRegistrationFilePath).</summary>
                public static string SelfRegistrationFilePath => Setting("ReportFolderPath:SelfRegistrationFilePath");
            }
        }

        // UtilSettings.BaseJuris and ApplicationMessages are in Constants.IrpPermit.cs.
        public static partial class UtilSettings
        {
            /// <summary>Address of the report server (here: this app, which serves the documents).</summary>
            public static string AppUrl => Setting("UtilSettings:AppUrl");
        }

        public static partial class AppUtil
        {
            /// <summary>E-mail required and of the form name@domain.tld (ENTCLT101 / GEN1352 naming the field).</summary>
            public static AppErrors ValidateEmailId(string label, string email)
            {
                AppErrors errors = new AppErrors();
                if (string.IsNullOrWhiteSpace(email))
                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.ENTCLT101, new[] { label }));
                else if (!Regex.IsMatch(email.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$"))
                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1352, new[] { label }));
                return errors;
            }
        }
    }
}
