/*
 * Constants for the load-dimension code: rule-set ids, message numbers, yes/no letters, a comma
 * separator and code-table names. It also holds the signed-in user's language, read from the
 * session context. The partial Constants class spreads over several files, so a name declared here
 * must not be declared again in another file of it.
 */
namespace GenUtil.Util
{
    public partial class Constants
    {
        public const int ZERO = 0;
        /// <summary>The ids of the project loads' dimension rule sets (36 rear overhang … 40 length with overhang).</summary>
        public const int THIRTY_SIX = 36;
        public const int THIRTY_EIGHT_INTEGER = 38;
        public const int FORTY_INTEGER = 40;

        /// <summary>
        /// Each message number's value is its own name, so a field and the literal used in AppUtil,
        /// such as "GEN4251", give the same lookup key.
        /// </summary>
        public static class ApplicationMessageNbrs
        {
            public const string GEN4130 = "GEN4130";
            public const string GEN4251 = "GEN4251";
        }
    }

    /// <summary>The language of the signed-in user's pages.</summary>
    public static class ApplicationSettings
    {
        /// <summary>
        /// Read from the session on every get and never cached, so it always follows the current
        /// user's preference.
        /// </summary>
        public static string AppLangage
        {
            get { return UtilSettings.SessionContext.UserLanguagePref; }
        }
    }

    public static class SystemConstant
    {
        public static class Symbol
        {
            public const string Comma = ",";
        }

        /// <summary>
        /// Single letters, as in flags such as CdFunctionDto.FunctionDisabledF.
        /// </summary>
        public static class YesNo
        {
            public static class Letters
            {
                public const string Yes = "Y";
                public const string No = "N";
            }
        }
    }

    public static class CodeConstants
    {
        /// <summary>The code tables' names (dbo.CD_CODE_TABLE.TABLE_NM).</summary>
        public static class TableName
        {
            public const string ALOADCAT = "ALOADCAT";
            public const string LOADDESC = "LOADDESC";
        }
    }
}
