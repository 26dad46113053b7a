using EntServiceLayer.Standard.Service.ICommand;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// The session-activity service handed to BasePublicController. No page records an activity
    /// through it (the interface has no members yet), so it records nothing.
    /// </summary>
    public class McsSessionActivityCommandService : IMcsSessionActivityCommandService
    {
    }
}
