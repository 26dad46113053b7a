namespace Utility.Core.Util
{
    /// <summary>The states of an address check (the page's Hdn…AddValidate fields).</summary>
    public static class AddressStatus
    {
        public const string Validation = "V";
        public const string Exists = "E";
        public const string None = "N";
        public const string Override = "O";
    }
}
