using System;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;

namespace Utility.Standard.Util
{
    /// <summary>Conversions of the IRP permit pages (isBlank, isEmpty, equalsIgnoreCaseOr and ConvertToDateTime are in StringUtil.Conversions.cs). Dates are MM/dd/yyyy.</summary>
    public static partial class StringUtil
    {
        public static string trimToEmpty(string value)
        {
            return value == null ? string.Empty : value.Trim();
        }

        /// <summary>A number held in another type (int, short …); null or other text gives 0.</summary>
        public static int ConvertToInt(object value)
        {
            return ConvertToInt(Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        /// <summary>Text that is not a whole number in the short range gives 0.</summary>
        public static short ConvertToShort(string value)
        {
            short result;
            return short.TryParse(value?.Trim(), out result) ? result : (short)0;
        }

        /// <summary>The value as XML (for logs); a value that can't be serialized gives the reason instead.</summary>
        public static string getSerializedXml(Type type, object value)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(value?.GetType() ?? type);
                using (StringWriter writer = new StringWriter())
                {
                    serializer.Serialize(writer, value);
                    return writer.ToString();
                }
            }
            catch (Exception ex)
            {
                return "(not serializable: " + ex.Message + ")";
            }
        }
    }
}
