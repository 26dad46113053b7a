namespace EntServiceLayer.Standard.Service.ICommand
{
    /// <summary>
    /// Records the activity of a session; handed to BasePublicController. Its members and its
    /// implementation come with the self-registration pages, in the service layer.
    /// </summary>
    public interface IMcsSessionActivityCommandService
    {
    }
}
