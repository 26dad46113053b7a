namespace PermitServiceLayer.Util
{
    /// <summary>
    /// The properties of a permit type version's definition (coo.CD_PERMIT_DEFINITION.PROPERTY_ID).
    /// </summary>
    public static class PermitPropertyID
    {
        /// <summary>"&lt;count&gt; &lt;unit&gt;": D days, Y years, T months, M ends on the last day of month count.</summary>
        public const int PERMIT_DURATION = 102;
        /// <summary>Y: more than one identical permit may be requested.</summary>
        public const int IDENTICAL_PERMIT = 104;
        /// <summary>The most identical permits one request may ask for.</summary>
        public const int REQUESTED_NO_OF_PERMITS = 120;
        /// <summary>Y: the user chooses a fleet or individual permit.</summary>
        public const int FLEET_PERMIT_SELECTION_AVAILABLE = 121;
        /// <summary>OPT-1/2/3: how an amendment or replacement may change the number of permits.</summary>
        public const int NO_OF_PERMIT_MODIFIABLE = 122;
        /// <summary>Y: the wizard goes on to the load and dimension step.</summary>
        public const int ENABLE_RESTRICTION_EVALUATION = 123;
        /// <summary>Y: the permit carries its number of loads.</summary>
        public const int NO_OF_LOADS_ON_PERMIT = 136;
        /// <summary>Y: the route is planned in the automated routing.</summary>
        public const int ENABLE_ROUTE_PBS_LIST_ROUTING = 140;
        /// <summary>Y: a project permit's renewal starts the day after the previous one ends.</summary>
        public const int ENABLE_PR_SELECTION_DATE = 144;
        /// <summary>Y: an SVC permit goes on to the deck and tandem (SVC) step.</summary>
        public const int COMBINE_DECK_TANDEM = 145;
        /// <summary>Y: the number of permits is compared with those bought before.</summary>
        public const int NO_OF_PERMIT_VARIANCE = 146;
        /// <summary>The percentage by which the number may differ without a comment.</summary>
        public const int NO_OF_PERMIT_VARIANCE_ALLOWED = 147;
        /// <summary>The months back over which the permits bought are counted.</summary>
        public const int NO_OF_PERMIT_VARIANCE_MONTH = 148;
    }
}
