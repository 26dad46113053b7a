/*
 * Holds the count of one bill or coin, derives its total and converts it for the service layer.
 */
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Payment
{
    /// <summary>The count of one bill or coin (billCoin the face value, e.g. "20" or "0.25").</summary>
    public class Denomination
    {
        public string billCoin { get; set; }
        public int billAmt { get; set; }
        public decimal denTotal { get; set; }

        public void createDenTotal()
        {
            decimal faceValue;
            // Parses the face value with the invariant culture, so "0.25" with billAmt 8 gives
            // 2.00 under any locale; an empty or unreadable billCoin gives 0.
            denTotal = decimal.TryParse(billCoin, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out faceValue) ? faceValue * billAmt : 0;
        }

        public DenominationVo ToDenominationVo()
        {
            // Copies denTotal as stored, so createDenTotal must run first for the total to match
            // billAmt.
            return new DenominationVo { billCoin = billCoin, billAmt = billAmt, denTotal = denTotal };
        }
    }
}
