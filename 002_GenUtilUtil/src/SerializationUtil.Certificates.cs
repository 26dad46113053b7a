/*
 * Turns any object into JSON text with a new JavaScriptSerializer each call, the form
 * JsonDeSerializeObject reads back.
 */
using System.Web.Script.Serialization;

namespace GenUtil.Util
{
    public partial class SerializationUtil
    {
        /// <summary>
        /// The object's JSON form.
        /// </summary>
        public static string JsonSerializeObject(object value)
        {
            return new JavaScriptSerializer().Serialize(value);
        }
    }
}
