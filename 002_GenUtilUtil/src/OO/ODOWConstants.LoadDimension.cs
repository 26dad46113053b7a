namespace GenUtil.Util.OO
{
    /// <summary>
    /// The codes of the load and dimension page: load categories (code table ALOADCAT), annual
    /// sub-categories (ALOADSCT), load types (ALOADTYP), equipment types (OEQUPTYP/PLOADETP) and
    /// single-trip load types (SLOADTYP).
    /// </summary>
    public static partial class ODOWConstants
    {
        public static partial class LoadCategoryCodes
        {
            public const string GENERAL = "GEN";
            public const string MOBILE_CRANES = "MCR";
            public const string ROAD_BUILDING_MACHINES = "RBM";
            public const string ANNUAL_SELF_PROPELLED_VEHICLE = "SPV";
            public const string FARM_PERMITS = "FRM";
        }

        public static partial class LoadSubCategoryCodes
        {
            public const string CONCRETE_PUMP = "CPU";
            public const string DRILL_RIG = "DRG";
            public const string LOADER = "LDR";
            public const string MOBILE_CRANES = "MCR";
            public const string MOBILE_CRANES_BOOM_DOLLY = "MCB";
            public const string OTHER = "OTR";
            public const string TOWED_DEVICE_OR_APPARATUS = "TDA";
        }

        public static partial class LoadTypeCodes
        {
            public const string MOBILE_CRANES_SINGLE = "MCR";
            public const string ROAD_BUILDING_MACHINES_SINGLE = "RBM";
        }

        public static partial class EquipmentTypeCodes
        {
            public const string OTHER = "OTR";
        }

        /// <summary>The VCE permit types whose VCE number another permit may not quote.</summary>
        public static partial class VCECodes
        {
            public const string COVENTIONAL_VCE_APPLICATION = "VC20";
            public const string SELF_PROPELLED_VCE_APPLICATION = "VC23";
        }

        /// <summary>The load's code type (a load over the super-load thresholds).</summary>
        public static partial class CodeTypes
        {
            public const string SUPER_LOAD = "SL";
        }

        public static partial class AnnualSubtypes
        {
            public const string ANNUAL_GENERAL_LOADS = "AN10";
            public const string ENHANCED_GENERAL_LOADS = "AN11";
        }

        /// <summary>The code tables of the annual load chart's choices.</summary>
        public const string ODOW_ANNUAL_LOAD_SUBCAT = "ALOADSCT";
        public const string ODOW_ANNUAL_LOAD_TYPE = "ALOADTYP";
        public const string ODOW_ANNUAL_MOB_OO_EQUIP_TYPE = "OEQUPTYP";
        /// <summary>The annual load category whose sub-categories are not mobile.</summary>
        public const string ANNUAL_NON_MOBILE = "GEN";

        public static readonly System.Collections.Generic.List<string> ANNUAL_NON_MOBILE_LOAD_SUB_CAT = new System.Collections.Generic.List<string> { "CPU", "DRG", "LDR", "TDA", "OTR" };
        public static readonly System.Collections.Generic.List<string> ANNUAL_MOBILE_LOAD_SUB_CAT = new System.Collections.Generic.List<string> { "MCR", "MCB" };
        /// <summary>The "other" choices whose free text the user types (sub-category, load type, equipment).</summary>
        public static readonly string[] ANNUAL_OTHER_LOAD_SUB_CAT = { "OTR" };
        public static readonly string[] ANNUAL_OTHER_LOAD_TYPE = { "OTR" };
        public static readonly string[] ANNUAL_OTHER_LOAD_EQUIPMENTS = { "OTR" };
        public static readonly string[] OTHER_EQUIPMENTS = { "OTR" };
        public static readonly string[] SINGLE_OTHER_LOAD_TYPE = { "OTR" };
        /// <summary>The equipment types shown for guidance only.</summary>
        public static readonly string[] GUIDANCE_TYPE = { };
        /// <summary>The permit types whose load category stays locked once chosen.</summary>
        public static readonly string[] PERMIT_TYPES_DISABLE_LOAD_CAT = { };
        /// <summary>The permit types whose external applicants pass the page without entering loads.</summary>
        public static readonly string[] SKIP_LOAD_DIMENSION_PAGE = { };
    }

    /// <summary>The load panel layouts (permit definition property 153).</summary>
    public static class LoadPanels
    {
        public const string OPT_1 = "OPT-1";
    }
}
