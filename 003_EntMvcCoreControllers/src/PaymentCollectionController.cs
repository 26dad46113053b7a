using Microsoft.AspNetCore.Mvc;
using Utility.Core.MVC;
using Utility.Standard.Dto.Enterprise;
using EntMvc.Core.Models;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Standard.ApiObject;
using Utility.Standard;
using Utility.Standard.Enums;
using EntUICOutbound.Standard.Resource.MvHosOp;

namespace EntMvc.Core.Controllers
{
    [SecurityURlCopyValidateAttribute("CreditCardPayment,UnderDevelopment")]
    public partial class PaymentCollectionController : BaseController
    {
    }
}
