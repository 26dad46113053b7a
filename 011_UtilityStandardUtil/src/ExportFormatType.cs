namespace Utility.Standard.Util
{
    /// <summary>The export formats of the report engine.</summary>
    public enum ExportFormatType
    {
        NoFormat, PortableDocFormat
    }
}
