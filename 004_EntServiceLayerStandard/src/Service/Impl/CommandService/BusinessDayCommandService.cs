/*
 * Sets the status of a business day through the business day DAO, passing the session's user as
 * the one who made the change. The whole DTO is handed on as given.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class BusinessDayCommandService : IBusinessDayCommandService
    {
        private readonly MvBusinessDayDao _mvBusinessDayDao;

        public BusinessDayCommandService(MvBusinessDayDao mvBusinessDayDao)
        {
            _mvBusinessDayDao = mvBusinessDayDao;
        }

        public void update(MvBusinessDayDto businessDay, SessionContext context)
        {
            _mvBusinessDayDao.updateStatus(businessDay, context.UserId);
        }
    }
}
