using System.Collections.Generic;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;

namespace Utility.Core.Models.CashDrawer
{
    /// <summary>
    /// The carts paid in some drawers (Carts), and one cart's detail: its invoices, their fees by
    /// GL code and the payments in USD and CAD.
    /// </summary>
    public class CashDrawerTransReportVM : BaseViewModel
    {
        public List<MvCartDto> Carts { get; set; } = new List<MvCartDto>();
        public string CashDrawerId { get; set; }
        public string CashDrawerUserId { get; set; }
        public string ServiseLoc { get; set; }
        public int CustomerNo { get; set; }
        public string LegalName { get; set; }
        public string PaymentCurrencyType { get; set; }
        public List<CartDetails> cartDetails { get; set; } = new List<CartDetails>();
        public List<GLCodeDistibution> glCodeDistibution { get; set; } = new List<GLCodeDistibution>();
        public List<GLCodeDistibution> SABHRSCodeDistibution { get; set; } = new List<GLCodeDistibution>();
        public List<PaymentDetails> paymentDetails { get; set; } = new List<PaymentDetails>();
        public List<PaymentDetails> paymentDetailsCAD { get; set; } = new List<PaymentDetails>();
    }
}
