/*
 * Looks up counties in CD_COUNTY with direct queries through EntDb.
 */
using System.Linq;
using EntDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.Query
{
    public class CdCountyQueryService : ICdCountyQueryService
    {
        public CdCountyDto getCdCountyDtoByName(string countyName)
        {
            // The name matches regardless of case; the first matching row is returned, or null
            // when none matches.
            return EntDb.Query("SELECT * FROM dbo.CD_COUNTY WHERE UPPER(CNTY_NAME) = UPPER(@NAME)", reader => new CdCountyDto
            {
                FipsCntyCd = EntDb.Int(reader, "FIPS_CNTY_CD"),
                CntyName = EntDb.Text(reader, "CNTY_NAME"),
            }, "NAME", countyName).FirstOrDefault();
        }

        public string getCntyNameByCntyCd(int fipsCountyCd)
        {
            // Returns the CNTY_NAME for the FIPS code, cast to string from the scalar result.
            return (string)EntDb.Scalar("SELECT CNTY_NAME FROM dbo.CD_COUNTY WHERE FIPS_CNTY_CD = @CD", "CD", fipsCountyCd);
        }
    }
}
