using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface ITransLogCommandService
    {
        void updateTransLogDto(TransLogDto dto);
        void UpdateTranlogForError(long srvcTransId, long transLogUid, string userId, string rowImage);
    }
}
