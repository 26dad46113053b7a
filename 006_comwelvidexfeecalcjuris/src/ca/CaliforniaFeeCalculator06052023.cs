using System;

namespace com.welvidex.feecalc.juris.ca
{
    /// <summary>
    /// California fee rules shared by the dated California calculators: years in service and the
    /// purchase price that the vehicle licence fee is computed on.
    /// </summary>
    public abstract class CaliforniaFeeCalculator06052023 : FeeCalculator
    {
        /// <summary>
        /// Whole years from the purchase date to the given date; 0 before the first anniversary.
        /// </summary>
        protected int getYearsSincePurchage(DateTime purchaseDate, DateTime asOf)
        {
            int years = asOf.Year - purchaseDate.Year;
            if (asOf < purchaseDate.AddYears(years))
                years--;
            return Math.Max(0, years);
        }

        /// <summary>
        /// The licence fee is computed on the purchase price rounded to the whole dollar.
        /// </summary>
        protected double getRoundedPurchasePrice(double purchasePrice)
        {
            return (double)Math.Round((decimal)purchasePrice, 0, MidpointRounding.AwayFromZero);
        }
    }
}
