using Microsoft.Extensions.Configuration;

namespace Utility.Standard.Util
{
    /// <summary>
    /// Settings and shared helpers. The settings come from the host's configuration
    /// (appsettings.json), which the host hands in at start through <see cref="Configuration"/>.
    /// </summary>
    public static partial class Constants
    {
        public static IConfiguration Configuration { get; set; }

        private static string Setting(string key)
        {
            return Configuration?[key];
        }

        public static partial class UtilSettings
        {
            /// <summary>"base|fix", e.g. "1.0|0".</summary>
            public static string Version => Setting("UtilSettings:Version");

            public static string DeploymentEnvironmentVariable => Setting("UtilSettings:DeploymentEnvironmentVariable");
        }

        public static partial class IrpSettings
        {
            /// <summary>The same setting as <see cref="UtilSettings.DeploymentEnvironmentVariable"/>.</summary>
            public static string DeploymentEnvironmentVariable => UtilSettings.DeploymentEnvironmentVariable;
        }

        public static partial class AppUtil
        {
            /// <summary>The errors that can't be overridden, or null when there are none.</summary>
            public static AppErrors extractErrors(AppErrors errors)
            {
                return extract(errors, e => e.IsError && !e.IsOverridable);
            }

            /// <summary>The warnings and information entries, or null when there are none.</summary>
            public static AppErrors extractMessages(AppErrors errors)
            {
                return extract(errors, e => !e.IsError);
            }

            /// <summary>The errors a supervisor may override, or null when there are none.</summary>
            public static AppErrors extractOverridableErrors(AppErrors errors)
            {
                return extract(errors, e => e.IsError && e.IsOverridable);
            }

            /// <summary>All messages, one per line, for logging.</summary>
            public static string extractString(AppErrors errors)
            {
                if (errors == null || errors.size() == 0)
                    return string.Empty;
                return string.Join(System.Environment.NewLine, System.Linq.Enumerable.Select(errors.getIrpError(), e => e.getMessage()));
            }

            private static AppErrors extract(AppErrors errors, System.Func<AppError, bool> wanted)
            {
                AppErrors found = new AppErrors();
                if (errors != null && errors.size() != 0)
                {
                    foreach (AppError error in errors.getIrpError())
                    {
                        if (wanted(error))
                            found.addAppError(error);
                    }
                }
                return found.size() == 0 ? null : found;
            }
        }
    }
}
