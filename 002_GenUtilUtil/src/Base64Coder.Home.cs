using System;
using System.Text;

namespace GenUtil.Util
{
    /// <summary>
    /// Base64 of the UTF-8 bytes of a text.
    /// </summary>
    public class Base64Encoder
    {
        public string getEncoded(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }
    }

    /// <summary>
    /// The text whose UTF-8 bytes the Base64 holds (Base64Encoder).
    /// </summary>
    public class Base64Decoder
    {
        public string GetDecoded(string base64)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(base64));
        }
    }
}
