using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.ICommand
{
    /// <summary>Changes a location's business day.</summary>
    public interface IBusinessDayCommandService
    {
        /// <summary>Records the day's status (O open, P partly deposited, C closed).</summary>
        void update(MvBusinessDayDto businessDay, SessionContext context);
    }
}
