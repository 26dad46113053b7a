namespace GenUtil.Util
{
    /// <summary>
    /// Values of dbo.UICMASTER.INTERFACE_TYPE: the interface an audit row belongs to.
    /// </summary>
    public static class Interface
    {
        /// <summary>
        /// The O/O permit Web API (ApplicationStatusController).
        /// </summary>
        public const string OOAPI = "OOAPI";
    }

    /// <summary>
    /// Values of dbo.UICMASTER.OPERATION.
    /// </summary>
    public static class InterfaceOperations
    {
        public const string ApplicationStatus = "ApplicationStatus";
    }
}
