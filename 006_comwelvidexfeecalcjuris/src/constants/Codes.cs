namespace com.welvidex.feecalc.constants
{
    /// <summary>Fee types, the second key column of the rate table.</summary>
    public static class FeeTypes
    {
        public const string AF = "AF"; // CTIP fee
        public const string CF = "CF"; // CVRA weight fee
        public const string EF = "EF"; // electric vehicle fee
        public const string GF = "GF"; // CVRA fee
        public const string HF = "HF"; // hybrid vehicle fee
        public const string PF = "PF"; // plug-in hybrid vehicle fee
        public const string RF = "RF"; // registration fee
        public const string TR = "TR"; // vehicle licence fee rate, above 10000
        public const string UF = "UF"; // unladen weight fee
        public const string UR = "UR"; // vehicle licence fee rate, up to 10000
    }

    public static class VehicleTypes
    {
        public const string AA = "AA";
        public const string BS = "BS"; // bus
        public const string TT = "TT";
    }

    public static class CarrierTypes
    {
        public const string ALL = "ALL";
    }

    public static class CommadityClasses
    {
        public const string A = "A";
    }

    /// <summary>Jurisdiction codes.</summary>
    public static class Jurisdictions
    {
        public const string BRITISH_COLUMBIA = "BC";
        public const string FLORIDA = "FL";
        public const string KANSAS = "KS";
        public const string ONTARIO = "ON";
    }

    public static class FuelTypes
    {
        public const string ELECTRIC = "ELECTRIC";
        public const string GASOLINE_ELECTRIC = "GASOLINE_ELECTRIC";
        public const string HYBRID_ELECTRIC_GASOLINE = "HYBRID_ELECTRIC_GASOLINE";
        public const string HYBRID_ELECTRIC_NON_GASOLINE = "HYBRID_ELECTRIC_NON_GASOLINE";
        public const string NON_GASOLINE_ELECTRIC = "NON_GASOLINE_ELECTRIC";
    }

    /// <summary>Business services a fee calculation is made for.</summary>
    public static class ServiceTypes
    {
        public const string AMEND_VEHICLE = "AMEND_VEHICLE";
        public const string CHANGE_CARRIER_TYPE = "CHANGE_CARRIER_TYPE";
        public const string PLATE_TRANSFER = "PLATE_TRANSFER";
        public const string WEIGHT_CHANGE = "WEIGHT_CHANGE";
    }

    public static class SupplementServiceTypes
    {
        public const string ADD_WITH_TRANSFER = "ADD_WITH_TRANSFER";
        public const string COMBINED = "COMBINED";
        public const string DELETE_VEHICLE = "DELETE_VEHICLE";
    }

    /// <summary>Mainframe body styles of tow and pick-up vehicles.</summary>
    public static class TnRVehicleTypes
    {
        public const string PICK = "PICK";
        public const string TOW = "TOW";
    }
}
