/*
 * Names the entries of a VehicleFeeResponse. Each constant's value is its own name, so the string
 * stored is exactly the identifier. Nearly every NEW_ key has an OLD_ twin with the same suffix,
 * so the new registration and the credit are written side by side. The totals are the one
 * exception: their credit side is CREDIT_FEE_BEFORE_ROUND and CREDIT_FEE_COMPUTE, not OLD_.
 * VehicleFeeResponse.set keeps a key's first position when it is rewritten, so getKeys lists the
 * parts in first-write order, and get gives null for a key never written.
 */
namespace com.welvidex.feecalc.constants
{
    /// <summary>
    /// The keys under which the calculators write each part of a fee calculation into the
    /// VehicleFeeResponse (NEW_ for the new registration, OLD_ for the credit). The spellings,
    /// UNLADEN and UNLEADEN, are the ones the calculators use.
    /// </summary>
    public static class HandCalcKeys
    {
        /// <summary>
        /// The credit's totals, the counterparts of NEW_FEE_BEFORE_ROUND and NEW_FEE_COMPUTE. No
        /// OLD_FEE_ constant exists, so a key formed by swapping NEW_ for OLD_ on these two matches
        /// no constant here.
        /// </summary>
        public const string CREDIT_FEE_BEFORE_ROUND = "CREDIT_FEE_BEFORE_ROUND";
        public const string CREDIT_FEE_COMPUTE = "CREDIT_FEE_COMPUTE";
        public const string NEW_ELECTRIC_FEE_RATE = "NEW_ELECTRIC_FEE_RATE";
        public const string NEW_ELECTRIC_FEE_RATE_COMPUTE = "NEW_ELECTRIC_FEE_RATE_COMPUTE";
        public const string NEW_ELECTRIC_FEE_RATE_KEY = "NEW_ELECTRIC_FEE_RATE_KEY";
        public const string NEW_FEE_BEFORE_ROUND = "NEW_FEE_BEFORE_ROUND";
        public const string NEW_FEE_COMPUTE = "NEW_FEE_COMPUTE";
        public const string NEW_HYBRID_FEE_RATE = "NEW_HYBRID_FEE_RATE";
        public const string NEW_HYBRID_FEE_RATE_COMPUTE = "NEW_HYBRID_FEE_RATE_COMPUTE";
        public const string NEW_HYBRID_FEE_RATE_KEY = "NEW_HYBRID_FEE_RATE_KEY";
        public const string NEW_VEHICLE_CTIP_FEE = "NEW_VEHICLE_CTIP_FEE";
        public const string NEW_VEHICLE_CTIP_FEE_KEY = "NEW_VEHICLE_CTIP_FEE_KEY";
        public const string NEW_VEHICLE_CVRA_FEE = "NEW_VEHICLE_CVRA_FEE";
        public const string NEW_VEHICLE_CVRA_FEE_KEY = "NEW_VEHICLE_CVRA_FEE_KEY";
        public const string NEW_VEHICLE_CVRA_WEIGHT_FEE = "NEW_VEHICLE_CVRA_WEIGHT_FEE";
        public const string NEW_VEHICLE_CVRA_WEIGHT_FEE_KEY = "NEW_VEHICLE_CVRA_WEIGHT_FEE_KEY";
        public const string NEW_VEHICLE_LICENCE_FEE = "NEW_VEHICLE_LICENCE_FEE";
        public const string NEW_VEHICLE_LICENCE_FEE_FORMULA = "NEW_VEHICLE_LICENCE_FEE_FORMULA";
        public const string NEW_VEHICLE_LICENCE_FEE_KEY = "NEW_VEHICLE_LICENCE_FEE_KEY";
        public const string NEW_VEHICLE_MAX_GROSS_WEIGHT = "NEW_VEHICLE_MAX_GROSS_WEIGHT";
        public const string NEW_VEHICLE_PERCENT_TRAVEL = "NEW_VEHICLE_PERCENT_TRAVEL";
        /// <summary>
        /// getRoundedPurchasePrice of the California calculators rounds half away from zero through
        /// decimal. For example, 24999.50 becomes 25000 and 24999.49 becomes 24999, so a
        /// before-round and an after-round price differ by at most half a dollar.
        /// </summary>
        public const string NEW_VEHICLE_PURCHASE_PRICE_AFTER_ROUND = "NEW_VEHICLE_PURCHASE_PRICE_AFTER_ROUND";
        public const string NEW_VEHICLE_PURCHASE_PRICE_BEFORE_ROUND = "NEW_VEHICLE_PURCHASE_PRICE_BEFORE_ROUND";
        public const string NEW_VEHICLE_REGISTRATION_FEE = "NEW_VEHICLE_REGISTRATION_FEE";
        public const string NEW_VEHICLE_REGISTRATION_FEE_KEY = "NEW_VEHICLE_REGISTRATION_FEE_KEY";
        public const string NEW_VEHICLE_SEAT_FEE = "NEW_VEHICLE_SEAT_FEE";
        public const string NEW_VEHICLE_SEAT_FEE_COMPUTE = "NEW_VEHICLE_SEAT_FEE_COMPUTE";
        public const string NEW_VEHICLE_SEAT_FEE_KEY = "NEW_VEHICLE_SEAT_FEE_KEY";
        public const string NEW_VEHICLE_UNLADEN_WEIGHT = "NEW_VEHICLE_UNLADEN_WEIGHT";
        /// <summary>
        /// The UNLEADEN spelling is part of the stored key string. VehicleFeeResponse matches keys
        /// exactly and case-sensitively, so changing the spelling changes the key, and any reader
        /// still using the old string gets null from get.
        /// </summary>
        public const string NEW_VEHICLE_UNLEADEN_WEIGHT_FEE = "NEW_VEHICLE_UNLEADEN_WEIGHT_FEE";
        public const string NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY = "NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY";
        public const string NEW_VEHICLE_WEIGHT_FEE = "NEW_VEHICLE_WEIGHT_FEE";
        public const string NEW_VEHICLE_WEIGHT_FEE_COMPUTE = "NEW_VEHICLE_WEIGHT_FEE_COMPUTE";
        public const string NEW_VEHICLE_WEIGHT_FEE_KEY = "NEW_VEHICLE_WEIGHT_FEE_KEY";
        /// <summary>
        /// getYearsSincePurchage counts whole anniversaries and never goes below 0. For example, a
        /// purchase on the 10th of June three years before an as-of date of the 9th of June gives 3
        /// - 1 = 2, because the third anniversary is still a day away.
        /// </summary>
        public const string NEW_VEHICLE_YEARS_SINCE_PURCHASE = "NEW_VEHICLE_YEARS_SINCE_PURCHASE";
        public const string OLD_ELECTRIC_FEE_RATE = "OLD_ELECTRIC_FEE_RATE";
        public const string OLD_ELECTRIC_FEE_RATE_COMPUTE = "OLD_ELECTRIC_FEE_RATE_COMPUTE";
        public const string OLD_ELECTRIC_FEE_RATE_KEY = "OLD_ELECTRIC_FEE_RATE_KEY";
        public const string OLD_HYBRID_FEE_RATE = "OLD_HYBRID_FEE_RATE";
        public const string OLD_HYBRID_FEE_RATE_COMPUTE = "OLD_HYBRID_FEE_RATE_COMPUTE";
        public const string OLD_HYBRID_FEE_RATE_KEY = "OLD_HYBRID_FEE_RATE_KEY";
        public const string OLD_VEHICLE_CTIP_FEE = "OLD_VEHICLE_CTIP_FEE";
        public const string OLD_VEHICLE_CTIP_FEE_KEY = "OLD_VEHICLE_CTIP_FEE_KEY";
        public const string OLD_VEHICLE_CVRA_FEE = "OLD_VEHICLE_CVRA_FEE";
        public const string OLD_VEHICLE_CVRA_FEE_KEY = "OLD_VEHICLE_CVRA_FEE_KEY";
        public const string OLD_VEHICLE_CVRA_WEIGHT_FEE = "OLD_VEHICLE_CVRA_WEIGHT_FEE";
        public const string OLD_VEHICLE_CVRA_WEIGHT_FEE_KEY = "OLD_VEHICLE_CVRA_WEIGHT_FEE_KEY";
        public const string OLD_VEHICLE_LICENCE_FEE = "OLD_VEHICLE_LICENCE_FEE";
        public const string OLD_VEHICLE_LICENCE_FEE_FORMULA = "OLD_VEHICLE_LICENCE_FEE_FORMULA";
        public const string OLD_VEHICLE_LICENCE_FEE_KEY = "OLD_VEHICLE_LICENCE_FEE_KEY";
        public const string OLD_VEHICLE_MAX_GROSS_WEIGHT = "OLD_VEHICLE_MAX_GROSS_WEIGHT";
        public const string OLD_VEHICLE_PERCENT_TRAVEL = "OLD_VEHICLE_PERCENT_TRAVEL";
        public const string OLD_VEHICLE_PURCHASE_PRICE_AFTER_ROUND = "OLD_VEHICLE_PURCHASE_PRICE_AFTER_ROUND";
        public const string OLD_VEHICLE_PURCHASE_PRICE_BEFORE_ROUND = "OLD_VEHICLE_PURCHASE_PRICE_BEFORE_ROUND";
        public const string OLD_VEHICLE_REGISTRATION_FEE = "OLD_VEHICLE_REGISTRATION_FEE";
        public const string OLD_VEHICLE_REGISTRATION_FEE_KEY = "OLD_VEHICLE_REGISTRATION_FEE_KEY";
        public const string OLD_VEHICLE_SEAT_FEE = "OLD_VEHICLE_SEAT_FEE";
        public const string OLD_VEHICLE_SEAT_FEE_COMPUTE = "OLD_VEHICLE_SEAT_FEE_COMPUTE";
        public const string OLD_VEHICLE_SEAT_FEE_KEY = "OLD_VEHICLE_SEAT_FEE_KEY";
        public const string OLD_VEHICLE_UNLADEN_WEIGHT = "OLD_VEHICLE_UNLADEN_WEIGHT";
        public const string OLD_VEHICLE_UNLEADEN_WEIGHT_FEE = "OLD_VEHICLE_UNLEADEN_WEIGHT_FEE";
        public const string OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY = "OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY";
        public const string OLD_VEHICLE_WEIGHT_FEE = "OLD_VEHICLE_WEIGHT_FEE";
        public const string OLD_VEHICLE_WEIGHT_FEE_COMPUTE = "OLD_VEHICLE_WEIGHT_FEE_COMPUTE";
        public const string OLD_VEHICLE_WEIGHT_FEE_KEY = "OLD_VEHICLE_WEIGHT_FEE_KEY";
        public const string OLD_VEHICLE_YEARS_SINCE_PURCHASE = "OLD_VEHICLE_YEARS_SINCE_PURCHASE";
    }
}
