/*
 * Creates the pilot permit service; each call builds a new instance.
 */
using PermitServiceLayer.Service.Impl;

namespace PermitServiceLayer.Service
{
    public partial class odowServiceLocator
    {
        public static PermitPilotService getPermitPilotService()
        {
            return new PermitPilotServiceImpl();
        }
    }
}
