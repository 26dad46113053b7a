using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Utility.Standard.Util
{
    /// <summary>The settings, codes and message catalog the carrier self-registration pages read.</summary>
    public static partial class Constants
    {
        public static class Rooll
        {
            public const string SRVC_PRVDR = "SRVC_PRVDR";
        }

        /// <summary>The accounts a self-registration request asks for (comma list in its request type).</summary>
        public static class CMV_FLEET_TYPES
        {
            public const string OO = "OO";
            public const string IRP = "IRP";
            public const string CMV = "CMV";
            public const string INTRASTATE = "INTRASTATE";
        }

        // PROXY, IsPermitAppPresent, IsIRPAppPresent, AllowedPhyscialJur, AccStatusDescription, ClientType and
        // Entity are in Constants.Customer.cs. UtilSettings.BaseJuris is in Constants.IrpPermit.cs, ApplicationMessages in Constants.CashDrawer.cs, AppUrl (the address
        // of the report server: here this app, which serves the documents) in Constants.CashDrawer.cs.

        /// <summary>Keys of the message catalog the self-registration pages use (UtilSettings.ApplicationMessages).</summary>
        public static partial class ErrorMessages
        {
            public const string ENTCLT101 = "ENTCLT101";
            public const string ENTCLT131 = "ENTCLT131";
            public const string ENTCLT252 = "ENTCLT252";
            public const string ENTCLT264 = "ENTCLT264";
            public const string ENTCLT265 = "ENTCLT265";
            public const string ENTCLT266 = "ENTCLT266";
            public const string ENTCLT267 = "ENTCLT267";
            public const string GEN1352 = "GEN1352";
            public const string GEN1417 = "GEN1417";
            public const string GEN4485 = "GEN4485";
            public const string GEN6019 = "GEN6019";
            public const string GEN6021 = "GEN6021";
            public const string GEN6024 = "GEN6024";
            public const string IRPFLT22 = "IRPFLT22";
            public const string IRPFLT23 = "IRPFLT23";
            public const string IRPFLT32 = "IRPFLT32";
            public const string IRPFLT39 = "IRPFLT39";
            public const string IRPFLT94 = "IRPFLT94";
            public const string IRPFLT121 = "IRPFLT121";
            public const string PERMITACC69 = "PERMITACC69";
            public const string PERMITWEB04 = "PERMITWEB04";
            public const string PERMITWEB08 = "PERMITWEB08";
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
