namespace GenUtil.Util
{
    public partial class McsPage
    {
        /// <summary>Whether the page's own checks passed (set from SetValidateMessage; Page.IsValid stays the validators').</summary>
        public new bool IsValid { get; set; }
    }
}
