using System.Collections.Generic;

namespace Utility.Standard.Util
{
    /// <summary>A map of results by key, as the services hand them to the screens.</summary>
    public class WelvidexMap
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>The value under key; null when there is none.</summary>
        public object get(string key)
        {
            object value;
            return values.TryGetValue(key, out value) ? value : null;
        }

        public void put(string key, object value)
        {
            values[key] = value;
        }
    }

    public class WelvidexHashMap : WelvidexMap
    {
    }

    /// <summary>The map of a report built from amounts (its files under CommandConstants.REPORT).</summary>
    public class WelvidexDecimalHashMap : WelvidexMap
    {
    }

    public static class CommandConstants
    {
        /// <summary>The map key of a report's files.</summary>
        public const string REPORT = "REPORT";
    }
}
