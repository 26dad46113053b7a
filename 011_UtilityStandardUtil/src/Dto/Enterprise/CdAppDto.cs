namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>An application (program area) of the code table CDAPP.</summary>
    public class CdAppDto
    {
        public string AppId { get; set; }
        public string AppDesc { get; set; }
    }
}
