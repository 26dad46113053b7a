/*
 * Carries a jurisdiction's code and name as settable properties, with getter methods that return
 * them unchanged.
 */
namespace GenUtil.Dto
{
    /// <summary>
    /// A jurisdiction (province or state, dbo.CD_JURISDICTION).
    /// </summary>
    public class JurisdictionDto
    {
        public string JuriCode { get; set; }
        public string Jurisdiction { get; set; }

        /// <summary>
        /// Returns the property as it stands, so null until it has been set.
        /// </summary>
        public string getJuriCode()
        {
            return JuriCode;
        }

        public string getJurisdiction()
        {
            return Jurisdiction;
        }
    }
}
