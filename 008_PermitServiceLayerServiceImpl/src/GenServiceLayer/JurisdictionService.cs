using GenUtil.Dto;

namespace GenServiceLayer.service
{
    public interface JurisdictionService
    {
        JurisdictionDto[] getAllJurisdiction();
    }
}
