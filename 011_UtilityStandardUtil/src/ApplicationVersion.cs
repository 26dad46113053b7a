/*
 * Builds a display version string once and caches it in the static _Version. The string joins the
 * first '|' segment of Constants.UtilSettings.Version, a fixed literal, the build date read from
 * the assembly's informational version, the deployment environment setting, and an optional fix
 * number from the second segment.
 */
using System;
using System.Reflection;

namespace Utility.Standard.Util
{
    using System;
    using System.Globalization;
    using System.Reflection;

    public static class ApplicationVersion
    {
        // Creating class member variable 
        private static string _Version;

        // Creating an instance of AppLogger 
        private static AppLogger logger = new AppLogger(typeof(ApplicationVersion));

        // Declaring function
        public static string getApplicationVersion()
        {
            logger.debug("Entering getApplicationVersion()");

            try
            {
                // An exception is only logged, so the caller gets _Version as it stood before this
                // attempt.
                if (StringUtil.isNull(_Version))
                {
                    // Get the version from the Constant property
                    string[] _alBuildID = (Constants.UtilSettings.Version).Split('|');
                    string _strBuildDate = GetBuildDate(Assembly.GetExecutingAssembly());
                    string _FixVer = string.Empty;
                    string _midSep = string.Empty;

                    if (_alBuildID.Length > 1)
                    {
                        // A second segment becomes the fix version unless StringUtil.ConvertToInt
                        // gives 0 for it. Example: "X|0" adds nothing, while "X|3" appends " - 3".
                        _FixVer = (StringUtil.ConvertToInt(_alBuildID[1]) == 0) ? string.Empty : _alBuildID[1];
                    }

                    if (StringUtil.isNotBlank(_FixVer))
                    {
                        _midSep = " - ";
                    }

                    // If GetBuildDate returned null, concatenation treats it as empty, so the date
                    // shows as "()".
                    _Version = _alBuildID[0] + "." + "5209eacf1" + " (" + _strBuildDate + ")" + " | " + Constants.IrpSettings.DeploymentEnvironmentVariable + _midSep + _FixVer;
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in getApplicationVersion()" + ex.Message);
            }

            logger.debug("Exit getApplicationVersion()");

            return _Version;
        }

        private static string GetBuildDate(Assembly assembly)
        {
            var attribute = assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>();

            if (attribute?.InformationalVersion == null)
            {
                return null;
            }

            var value = attribute.InformationalVersion;
            // Takes the text after "+build" and returns it as dd/MM/yyyy only if it is exactly
            // yyyyMMddHHmmss. A marker at position 0, extra trailing text, or no marker all return
            // null.
            var index = value.IndexOf("+build");

            if (index > 0)
            {
                value = value.Substring(index + "+build".Length);

                if (DateTime.TryParseExact(value, "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out var result))
                {
                    return result.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                }
            }

            return null;
        }
    }
}
