using Microsoft.AspNetCore.Http;

// The namespaces PaymentCollectionController imports; none of their types is part of this code.
namespace EntMvc.Core.Models { }
namespace Utility.Standard.ApiObject { }
namespace Utility.Standard.Enums { }
namespace EntUICOutbound.Standard.Resource.MvHosOp { }

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// The constructor of the (empty) payment-collection controller, as every BaseController has one.
    /// </summary>
    public partial class PaymentCollectionController
    {
        public PaymentCollectionController(IHttpContextAccessor httpContextAccessor) : base(httpContextAccessor)
        {
        }
    }
}
