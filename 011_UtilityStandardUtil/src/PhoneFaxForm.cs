using System.Linq;

namespace Utility.Standard.Util
{
    /// <summary>A 10-digit phone or fax number in its three parts (area code, exchange, line).</summary>
    public class PhoneFaxForm
    {
        private readonly string digits;

        public PhoneFaxForm(string number)
        {
            digits = new string((number ?? string.Empty).Where(char.IsDigit).ToArray()).PadRight(10);
        }

        public string getFirstNum()
        {
            return digits.Substring(0, 3).Trim();
        }

        public string getSecNum()
        {
            return digits.Substring(3, 3).Trim();
        }

        public string getThrdNum()
        {
            return digits.Substring(6).Trim();
        }
    }
}
