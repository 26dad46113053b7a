/*
 * Declares lookups of a county by name and of a county name by its FIPS code.
 */
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface ICdCountyQueryService
    {
        CdCountyDto getCdCountyDtoByName(string countyName);
        string getCntyNameByCntyCd(int fipsCountyCd);
    }
}
