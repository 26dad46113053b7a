namespace Utility.Standard.Vo
{
    /// <summary>One option of a drop-down list, outside the MVC types.</summary>
    public class SelectListItemVo
    {
        public string Text { get; set; }
        public string Value { get; set; }
        public bool Selected { get; set; }
    }
}
