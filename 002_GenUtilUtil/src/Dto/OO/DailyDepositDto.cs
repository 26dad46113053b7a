/*
 * Holds one daily deposit row of a payment collection. Each set method only assigns its matching
 * property, with no checks.
 */
using System;

namespace GenUtil.Dto.OO
{
    /// <summary>A daily deposit row of a payment collection.</summary>
    public class DailyDepositDto
    {
        /// <summary>
        /// Amount is a double.
        /// </summary>
        public double Amount { get; set; }
        public int FinancialTrans { get; set; }
        public string ReconsileF { get; set; }

        public void setAmount(double amountValue)
        {
            Amount = amountValue;
        }

        public void setFinancialTrans(int financialTransValue)
        {
            FinancialTrans = financialTransValue;
        }

        public void setReconsileF(string reconsileFValue)
        {
            ReconsileF = reconsileFValue;
        }
    }
}
