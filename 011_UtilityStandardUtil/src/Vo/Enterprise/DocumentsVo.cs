namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>A document of a service provider as the save sends it.</summary>
    public class DocumentsVo
    {
        public string DocumentCode { get; set; }
        public string DocumentDesc { get; set; }
        public string Status { get; set; }
        public int DocNo { get; set; }
        public string DocumentRefNo { get; set; }
    }
}
