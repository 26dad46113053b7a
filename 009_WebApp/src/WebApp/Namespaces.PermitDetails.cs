// Namespaces that the permit details page imports but uses nothing of.
namespace GenUtil.DuplicatChequeProvider.dal.GenDalUtil { }
namespace GenUtil.Util.CustomControls { }
