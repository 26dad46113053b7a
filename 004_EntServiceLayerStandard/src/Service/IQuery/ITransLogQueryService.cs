using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface ITransLogQueryService
    {
        TransLogDto getTanslogDto(long transLogUid, long srvcTransId);
    }
}
