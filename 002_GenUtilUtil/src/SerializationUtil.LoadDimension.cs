using System.Web.Script.Serialization;

namespace GenUtil.Util
{
    public partial class SerializationUtil
    {
        /// <summary>Reads an object of type T from its JSON form (as JsonSerializeObject writes it).</summary>
        public static T JsonDeSerializeObject<T>(string json)
        {
            return new JavaScriptSerializer().Deserialize<T>(json);
        }
    }
}
