using System.Linq;

namespace Utility.Standard.Util
{
    public static class Acronym
    {
        /// <summary>The first letters of the words in upper case, e.g. "Acme Road Freight" gives "ARF".</summary>
        public static string getAcronymOf(string text)
        {
            return new string((text ?? string.Empty).Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries)
                .Select(word => char.ToUpperInvariant(word[0])).ToArray());
        }
    }
}
