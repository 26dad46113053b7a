using System.Collections.Generic;
using Utility.Core.Models.Payment;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Extensions
{
    /// <summary>Bill and coin counts from the service layer's form to the screens'.</summary>
    public static class DenominationExtensions
    {
        public static List<Denomination> ToVMs(this List<DenominationVo> denominations)
        {
            return denominations.ConvertAll(d => new Denomination { billCoin = d.billCoin, billAmt = d.billAmt, denTotal = d.denTotal });
        }
    }
}
