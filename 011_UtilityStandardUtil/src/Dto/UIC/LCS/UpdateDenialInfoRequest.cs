/*
 * Request for UpdateDenialInfo: a parent RIN, the denial total as a string, a long uid matching
 * TransLogDto.TransLogUid, and an error collection.
 */
namespace Utility.Standard.Dto.UIC.LCS
{
    /// <summary>IMSService.UpdateDenialInfo.</summary>
    public class UpdateDenialInfoRequest
    {
        public int parentRin { get; set; }
        public string totalDenialAmount { get; set; }
        public long transLogUid { get; set; }
        public Utility.Standard.Util.AppErrors appErrors { get; set; }
    }
}
