/*
 * Holds six strings, each with a set method that assigns it directly; every field except UserId
 * also has a get method that returns it unchanged.
 */
using System;

namespace GenUtil.Dto.OO
{
    /// <summary>What billing hands to the payment collection: the account, the application type, the payment reference and the total due.</summary>
    public class PrePaymentResponseDto
    {
        public string CanId { get; set; }
        public string AppType { get; set; }
        public string UserId { get; set; }
        public string DepositType { get; set; }
        public string PaymentRefId { get; set; }
        /// <summary>
        /// Kept as text, so no parsing or rounding happens here; a caller doing arithmetic must
        /// parse it, and it is null when never set.
        /// </summary>
        public string TotalDue { get; set; }

        public string getAppType()
        {
            return AppType;
        }

        public string getCanId()
        {
            return CanId;
        }

        public string getDepositType()
        {
            return DepositType;
        }

        public string getPaymentRefId()
        {
            return PaymentRefId;
        }

        public string getTotalDue()
        {
            return TotalDue;
        }

        public void setCanId(string canIdValue)
        {
            CanId = canIdValue;
        }

        public void setAppType(string appTypeValue)
        {
            AppType = appTypeValue;
        }

        /// <summary>
        /// UserId can be written here but has no matching get method; read it through the property.
        /// </summary>
        public void setUserId(string userIdValue)
        {
            UserId = userIdValue;
        }

        public void setDepositType(string depositTypeValue)
        {
            DepositType = depositTypeValue;
        }

        public void setPaymentRefId(string paymentRefIdValue)
        {
            PaymentRefId = paymentRefIdValue;
        }

        public void setTotalDue(string totalDueValue)
        {
            TotalDue = totalDueValue;
        }
    }
}
