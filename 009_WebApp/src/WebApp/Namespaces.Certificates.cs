// Namespaces that the ledger report, certificate and permit-definition pages import but use nothing of.
namespace GenUtil.Permit.Dto { }
namespace PermitWebApp.UserControls.OO { }
namespace OdFeeDllProject.Fee.Executor { }
namespace OdFeeDllProject.Fee.Util { }
namespace OdFeeDllProject.Util { }
namespace GenOutBound.Service { }
namespace GenUtil.Dto.odsInterface { }
