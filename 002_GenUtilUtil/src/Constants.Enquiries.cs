namespace GenUtil.Util
{
    public partial class Constants
    {
        /// <summary>The supplement type of a permit copied from a bulk (multi-permit) application.</summary>
        public const string SUPPLEMENTTYPECPT = "CPT";
    }
}
