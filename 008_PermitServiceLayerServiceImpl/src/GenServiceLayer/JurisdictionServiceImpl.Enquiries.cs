/*
 * Returns the name of the first jurisdiction whose code matches exactly, or null through the
 * null-conditional.
 */
using System.Linq;

namespace GenServiceLayer.service.Impl
{
    public partial class JurisdictionServiceImpl
    {
        public string getJurName(string juriCode)
        {
            return getAllJurisdiction().FirstOrDefault(jurisdiction => jurisdiction.JuriCode == juriCode)?.Jurisdiction;
        }
    }
}
