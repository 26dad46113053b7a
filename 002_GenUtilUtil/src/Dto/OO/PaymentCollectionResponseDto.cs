using System;

namespace GenUtil.Dto.OO
{
    /// <summary>The outcome of a payment collection: the payment reference, the application type and the account.</summary>
    public class PaymentCollectionResponseDto
    {
        public string PaymentRefId { get; set; }
        public string AppType { get; set; }
        public string Can { get; set; }

        public void setPaymentRefId(string paymentRefIdValue)
        {
            PaymentRefId = paymentRefIdValue;
        }

        public void setAppType(string appTypeValue)
        {
            AppType = appTypeValue;
        }

        public void setCan(string canValue)
        {
            Can = canValue;
        }
    }
}
