using System.Collections.Generic;
using System.Text;

namespace GenUtil.Util
{
    /// <summary>
    /// String helpers of the permit stack. Partial: each job adds its members in a file of its own.
    /// </summary>
    public static partial class StringUtil
    {
        /// <summary>
        /// "name1=value1, name2=value2" for log lines; an array value is listed as "{a, b}".
        /// </summary>
        public static string GiveStringOfParas(Dictionary<string, object> paras)
        {
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, object> para in paras)
            {
                if (text.Length > 0)
                {
                    text.Append(", ");
                }
                text.Append(para.Key).Append('=');
                System.Array array = para.Value as System.Array;
                if (array != null && !(para.Value is string))
                {
                    List<string> items = new List<string>();
                    foreach (object item in array)
                    {
                        items.Add(item == null ? "null" : item.ToString());
                    }
                    text.Append('{').Append(string.Join(", ", items)).Append('}');
                }
                else
                {
                    text.Append(para.Value == null ? "null" : para.Value.ToString());
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// True for null, "" or white space only.
        /// </summary>
        public static bool isBlank(string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        public static bool isNotBlank(this string value)
        {
            return !isBlank(value);
        }

        /// <summary>
        /// True for null or "" (white space is not empty).
        /// </summary>
        public static bool isEmpty(string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }
}
