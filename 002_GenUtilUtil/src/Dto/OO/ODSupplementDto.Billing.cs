/*
 * Holds what billing records on a supplement: delivery or pickup, the courier, admin and
 * individual fee amounts, bill and invoice dates, waiver flag, authorized movement texts and the
 * last update. Each get and set method only reads or assigns its matching property, with no
 * conversion or checks.
 */
using System;

namespace GenUtil.Dto.OO
{
    /// <summary>What the Billing page keeps on the supplement: delivery, courier, billing and fee amounts, invoice, route and queue.</summary>
    public partial class ODSupplementDto
    {
        public string DeliveryMethod { get; set; }
        public string DeliveryType { get; set; }
        public string DeliveryTypeValue { get; set; }
        public string PickupLocation { get; set; }
        public string CourierN { get; set; }
        public string CourierAcctNbr { get; set; }
        public string CourierPhone { get; set; }
        public string CourierPhoneExt { get; set; }
        /// <summary>
        /// AdminFeeAmount is a double while IndividualFee is a decimal, so copying a value between
        /// them needs an explicit cast.
        /// </summary>
        public double AdminFeeAmount { get; set; }
        public decimal IndividualFee { get; set; }
        /// <summary>
        /// A DateTime property that is never set holds DateTime.MinValue.
        /// </summary>
        public DateTime BillDate { get; set; }
        public DateTime InvoiceD { get; set; }
        public string WaiverF { get; set; }
        public string AuthMvmtE { get; set; }
        public string AuthMvmtF { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserId { get; set; }

        public string getDeliveryType()
        {
            return DeliveryType;
        }

        public double getAdminFeeAmount()
        {
            return AdminFeeAmount;
        }

        public void setDeliveryType(string deliveryTypeValue)
        {
            DeliveryType = deliveryTypeValue;
        }

        public void setAdminFeeAmount(double adminFeeAmountValue)
        {
            AdminFeeAmount = adminFeeAmountValue;
        }

        public void setBillDate(DateTime billDateValue)
        {
            BillDate = billDateValue;
        }

        public void setInvoiceD(DateTime invoiceDValue)
        {
            InvoiceD = invoiceDValue;
        }

        public void setWaiverF(string waiverFValue)
        {
            WaiverF = waiverFValue;
        }

        public void setLastUpdTs(DateTime lastUpdTsValue)
        {
            LastUpdTs = lastUpdTsValue;
        }

        public void setLastUpdUserId(string lastUpdUserIdValue)
        {
            LastUpdUserId = lastUpdUserIdValue;
        }

        /// <summary>
        /// The account number is only read here; these members have no set method for it.
        /// </summary>
        public int getAccountNbr()
        {
            return AccountNbr;
        }
    }
}
