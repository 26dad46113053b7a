namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A before or after image of a changed row (MCS_TRANS_LOG).</summary>
    public class TransLogDto
    {
        public long TransLogUid { get; set; }
        public long SrvcTransId { get; set; }
        public string Row_Image_Text { get; set; }
    }
}
