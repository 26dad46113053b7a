// Namespaces that the code-behinds of the cancel-payment search and the vehicle image control import
// but use nothing of.
namespace PermitUtil { }
namespace GenUtil.Dto.Phoenix { }
namespace GenUtil.Dao { }
namespace GenUtil.Util.CoreExtensions { }
namespace GenServiceLayer.DAO.Oracle { }
namespace GenServiceLayer.Dao.Exception { }
namespace PermitServiceLayer.Service.DAO { }
