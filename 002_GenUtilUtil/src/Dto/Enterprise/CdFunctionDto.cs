namespace GenUtil.Dto.Enterprise
{
    /// <summary>
    /// A function (screen action) that a menu entry starts.
    /// </summary>
    public class CdFunctionDto
    {
        /// <summary>The action key, e.g. "NewPermit-AN03".</summary>
        public string FunctionTxt { get; set; }
        /// <summary>"Y" when the entry is shown disabled.</summary>
        public string FunctionDisabledF { get; set; }
    }
}
