using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IEntClientQueryService
    {
        EntClientDto getEntDetalsByCAN(int can);
    }
}
