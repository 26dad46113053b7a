/*
 * Encodes text as Base64 of its UTF-8 bytes; null is encoded as empty text.
 */
using System;
using System.Text;

namespace Utility.Standard.Util
{
    public class Base64Encoder
    {
        public string getEncoded(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text ?? string.Empty));
        }
    }
}
