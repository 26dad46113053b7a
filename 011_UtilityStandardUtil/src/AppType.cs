namespace Utility.Standard.Util
{
    /// <summary>The applications, as the comments and the activity log record them.</summary>
    public static class AppType
    {
        public const char ENTERPRISE = 'E';
        public const char IRP = 'I';
        public const char ENT_PERMIT = 'P';
    }
}
