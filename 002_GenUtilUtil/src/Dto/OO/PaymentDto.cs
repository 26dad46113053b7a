/*
 * Holds one payment's values as auto-properties, each mirrored by a set method that assigns it
 * directly, and for the five indicator strings only, a get method that returns it unchanged.
 * Nothing is checked or converted, so the last value set is the value read, whether through the
 * property or the get method.
 */
using System;

namespace GenUtil.Dto.OO
{
    /// <summary>A payment (dbo.MV_PAYMENT) of a payment collection.</summary>
    public class PaymentDto
    {
        public int FinancialTrans { get; set; }
        public int PayRefNbr { get; set; }
        /// <summary>
        /// Amounts are decimal, so base-ten fractions are held exactly; both start at 0 when never
        /// set.
        /// </summary>
        public decimal PayCheckM { get; set; }
        public string Comment { get; set; }
        public decimal PrepayM { get; set; }
        /// <summary>
        /// The indicator strings start as null, and their get methods return null as well until a
        /// value is set.
        /// </summary>
        public string PayCreditCardNbrInd { get; set; }
        public string PayWireTfrNbrInd { get; set; }
        public string PayReceiptNbrInd { get; set; }
        public string PayEscrowNbrInd { get; set; }
        public string PayEscrowAppInd { get; set; }
        /// <summary>
        /// DateTime.MinValue until setPayReceiptDt or the property assigns a value.
        /// </summary>
        public DateTime PayReceiptDt { get; set; }

        /// <summary>
        /// Get methods exist only for these five indicators; the other fields are read through
        /// their properties.
        /// </summary>
        public string getPayCreditCardNbrInd()
        {
            return PayCreditCardNbrInd;
        }

        public string getPayWireTfrNbrInd()
        {
            return PayWireTfrNbrInd;
        }

        public string getPayReceiptNbrInd()
        {
            return PayReceiptNbrInd;
        }

        public string getPayEscrowNbrInd()
        {
            return PayEscrowNbrInd;
        }

        public string getPayEscrowAppInd()
        {
            return PayEscrowAppInd;
        }

        /// <summary>
        /// Setters store any value, including zero, negative numbers or null, with no validation.
        /// </summary>
        public void setFinancialTrans(int financialTransValue)
        {
            FinancialTrans = financialTransValue;
        }

        public void setPayRefNbr(int payRefNbrValue)
        {
            PayRefNbr = payRefNbrValue;
        }

        public void setPayCheckM(decimal payCheckMValue)
        {
            PayCheckM = payCheckMValue;
        }

        public void setComment(string commentValue)
        {
            Comment = commentValue;
        }

        public void setPrepayM(decimal prepayMValue)
        {
            PrepayM = prepayMValue;
        }

        public void setPayCreditCardNbrInd(string payCreditCardNbrIndValue)
        {
            PayCreditCardNbrInd = payCreditCardNbrIndValue;
        }

        public void setPayWireTfrNbrInd(string payWireTfrNbrIndValue)
        {
            PayWireTfrNbrInd = payWireTfrNbrIndValue;
        }

        public void setPayReceiptNbrInd(string payReceiptNbrIndValue)
        {
            PayReceiptNbrInd = payReceiptNbrIndValue;
        }

        public void setPayEscrowNbrInd(string payEscrowNbrIndValue)
        {
            PayEscrowNbrInd = payEscrowNbrIndValue;
        }

        public void setPayEscrowAppInd(string payEscrowAppIndValue)
        {
            PayEscrowAppInd = payEscrowAppIndValue;
        }

        public void setPayReceiptDt(DateTime payReceiptDtValue)
        {
            PayReceiptDt = payReceiptDtValue;
        }
    }
}
