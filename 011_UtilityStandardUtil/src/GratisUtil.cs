using System;
using System.IO;
using System.Xml.Serialization;

namespace Utility.Standard.Util
{
    public static class GratisUtil
    {
        /// <summary>The object as XML (for the audit of outside calls).</summary>
        public static string getSerializedXml(Type type, object value)
        {
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(type).Serialize(writer, value);
                return writer.ToString();
            }
        }
    }
}
