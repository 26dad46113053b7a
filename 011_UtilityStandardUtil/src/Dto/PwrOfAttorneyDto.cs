/*
 * Plain contact row with no logic; SeqNo numbers the contacts of one account.
 */
namespace Utility.Standard.Dto.IRP
{
    /// <summary>One power-of-attorney contact of an IRP account.</summary>
    public class PwrOfAttorneyDto
    {
        public short SeqNo { get; set; }
        public string AttroneyName { get; set; }
        public string AttroneyPhone { get; set; }
        public string AttroneyExt { get; set; }
        public string AttorneyEmail { get; set; }
    }
}
