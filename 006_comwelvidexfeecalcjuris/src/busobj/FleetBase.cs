using System;

namespace com.welvidex.feecalc.busobj
{
    /// <summary>
    /// The fleet the vehicle is registered in.
    /// </summary>
    public class FleetBase
    {
        private readonly DateTime effectiveDate;

        public FleetBase(DateTime effectiveDate)
        {
            this.effectiveDate = effectiveDate;
        }

        public DateTime getEffectiveDate() { return effectiveDate; }
    }
}
