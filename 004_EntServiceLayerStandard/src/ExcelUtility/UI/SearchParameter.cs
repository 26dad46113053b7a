namespace ExcelUtility.UI
{
    /// <summary>A search criterion printed above the data: its label and value.</summary>
    public class SearchParameter
    {
        public SearchParameter(string label, string value)
        {
            Label = label;
            Value = value;
        }

        public string Label { get; }
        public string Value { get; }
    }
}
