using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class TransLogCommandService : ITransLogCommandService
    {
        private readonly TransLogDao _transLogDao;

        public TransLogCommandService(TransLogDao transLogDao)
        {
            _transLogDao = transLogDao;
        }

        public void updateTransLogDto(TransLogDto dto)
        {
            _transLogDao.updateTransLogDto(dto);
        }

        public void UpdateTranlogForError(long srvcTransId, long transLogUid, string userId, string rowImage)
        {
            _transLogDao.updateTransLogForError(srvcTransId, transLogUid, userId, rowImage);
        }
    }
}
