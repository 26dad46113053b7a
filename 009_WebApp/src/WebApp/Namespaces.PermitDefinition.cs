// Namespaces that the permit-definition pages import but use nothing of.
namespace GenUtil.Dto.OO.Vo.Common { }
namespace PermitServiceLayer.Service.OO.Impl { }
namespace PermitServiceLayer.ssm.cdPermitDefinition.cdPermitDefinitionService { }
namespace GenUtil.Dto.CodeTable { }
namespace GenUtil.Dto.P19 { }
namespace GenUtil.Exceptions.OO { }
namespace GenUtil.Dto.WorkflowProcess { }
namespace GenServiceLayer { }
