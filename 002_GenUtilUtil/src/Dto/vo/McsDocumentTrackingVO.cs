namespace GenUtil.Dto.vo
{
    /// <summary>
    /// The tracking of a scanned document.
    /// </summary>
    public class McsDocumentTrackingVO
    {
    }
}
