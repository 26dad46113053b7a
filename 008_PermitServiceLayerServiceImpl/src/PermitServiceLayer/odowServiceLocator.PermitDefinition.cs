/*
 * Creates the permit definition fee service; each call builds a new instance.
 */
using PermitServiceLayer.Service.Impl;

namespace PermitServiceLayer.Service
{
    public partial class odowServiceLocator
    {
        public static PermitDefFeeService getPermitDefFeeService()
        {
            return new PermitDefFeeServiceImpl();
        }
    }
}
