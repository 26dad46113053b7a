namespace PermitUICOutbound.Service
{
    public partial class PermitUICFactory
    {
        /// <summary>The DMS is not at hand: its stand-in (stubs/Dms).</summary>
        public static EnterpriseService getEnterpriseService()
        {
            return new DmsEnterpriseServiceStandIn();
        }
    }
}
