// Namespaces that the code-behinds of the hand-off, the home page, the masters and the shared user
// controls import but use nothing of.
namespace GenUtil.Dto.Permits { }
namespace GenUtil.Dto.Vin { }
namespace GenUtil.Dto.Unit { }
namespace GenUtil.Dto.Esciprocity { }
namespace GenUtil.Dto.CustomHistory { }
namespace GenUtil.Dto.Login { }
namespace GenUtil.Util.OO.NoPermitClasses { }
namespace GenUtil.Util.NavigationRights { }
namespace GenUtil.ServiceUtil.Criteria { }
namespace GenUtil.Exception { }
namespace GenUtil.Constants { }
namespace PermitGenUtil.login { }
namespace PermitGenUtil.Utility { }
namespace PermitGenUtil.Vo { }
namespace PermitGenUtil.Enum { }
namespace PermitServiceLayer.service { }
namespace PermitServiceLayer.Util.OO { }
namespace GenServiceLayer.Service { }
