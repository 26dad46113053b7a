using System.IO.Compression;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json;
using Utility.Core.Models.CashDrawer;
using Utility.Core.Models.Payment;
using Utility.Core.MVC;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.StringUtil;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Core.Models;

namespace EntMvc.Core.Controllers
{
    [SecurityURlCopyValidate("CashDrawerViewVehicleDetail,CashDrawerTransReport")]
    public partial class CashDrawerController : BaseController
    {
    }
}
