// Namespaces that the application enquiry imports but uses nothing of.
namespace PermitServiceLayer.Service.ODSupplement { }
