using System.Collections.Generic;

namespace GenUtil.Util
{
    /// <summary>
    /// A map of named values handed between the layers (e.g. the menu list under Constants.MAP_MENU).
    /// </summary>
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
}
