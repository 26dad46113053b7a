namespace com.welvidex.feecalc.busobj
{
    /// <summary>
    /// The jurisdiction whose fees are computed, with the fleet's share of travel in it (percent)
    /// for the new and for the previous registration.
    /// </summary>
    public class Jurisdiction
    {
        private readonly string jurisdiction;
        private readonly double percentTravelNew;
        private readonly double percentTravelOld;

        public Jurisdiction(string jurisdiction, double percentTravelNew, double percentTravelOld)
        {
            this.jurisdiction = jurisdiction;
            this.percentTravelNew = percentTravelNew;
            this.percentTravelOld = percentTravelOld;
        }

        public string getJurisdiction() { return jurisdiction; }

        public double getPercentTravelNew() { return percentTravelNew; }

        public double getPercentTravelOld() { return percentTravelOld; }
    }
}
