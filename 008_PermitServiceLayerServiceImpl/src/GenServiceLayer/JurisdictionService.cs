/*
 * Declares the full jurisdiction list that getJurName searches.
 */
using GenUtil.Dto;

namespace GenServiceLayer.service
{
    public partial interface JurisdictionService
    {
        JurisdictionDto[] getAllJurisdiction();
    }
}
