/*
 * Plain data: an invoice number and its supplement type code.
 */
namespace Utility.Standard.Dto.OO
{
    /// <summary>An O/O supplement (MCS_OD_SUPPLEMENT).</summary>
    public class ODSupplementDto
    {
        public int InvoiceNbr { get; set; }
        public string SuppTypeInd { get; set; }
    }
}
