// Namespaces that the permit-definition pages import but use nothing of.
namespace GenUtil.Dto.OO.Vo.Common { }
namespace PermitServiceLayer.Service.OO.Impl { }
