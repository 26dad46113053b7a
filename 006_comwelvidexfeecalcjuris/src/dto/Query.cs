namespace com.welvidex.feecalc.dto
{
    /// <summary>
    /// What is asked of the fee calculation: the fleet's base jurisdiction, the business service
    /// (ServiceTypes) and the supplement type (SupplementServiceTypes).
    /// </summary>
    public class Query
    {
        private readonly string baseJurisdiction;
        private readonly string feeCalcBusinessService;
        private readonly string supplementType;

        public Query(string baseJurisdiction, string feeCalcBusinessService, string supplementType)
        {
            this.baseJurisdiction = baseJurisdiction;
            this.feeCalcBusinessService = feeCalcBusinessService;
            this.supplementType = supplementType;
        }

        public string getBaseJurisdiction() { return baseJurisdiction; }

        public string getFeeCalcBusinessService() { return feeCalcBusinessService; }

        public string getSupplementType() { return supplementType; }
    }
}
