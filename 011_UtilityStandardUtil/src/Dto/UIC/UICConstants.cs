namespace Utility.Standard.Dto.UIC
{
    /// <summary>Operation names of the UIC interfaces.</summary>
    public static class UICConstants
    {
        public const string ValidateAddressPCLookup = "ValidateAddressPCLookup";
    }
}
