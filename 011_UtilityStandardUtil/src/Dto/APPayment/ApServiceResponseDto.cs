/*
 * Plain property bag of six address strings, each null until set; nothing here validates or
 * formats them.
 */
namespace Utility.Standard.Dto.APPayment
{
    /// <summary>The address of an AP vendor.</summary>
    public class ApServiceResponseDto
    {
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressLine3 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Postal { get; set; }
    }
}
