using System.IO;
using System.Xml.Serialization;

namespace GenUtil.Util
{
    public partial class SerializationUtil
    {
        /// <summary>
        /// Reads an object of type T from its XML form; returns obj when xml is empty.
        /// </summary>
        public static T DeSerializeObject<T>(string xml, T obj)
        {
            if (string.IsNullOrEmpty(xml))
            {
                return obj;
            }
            using (StringReader reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
