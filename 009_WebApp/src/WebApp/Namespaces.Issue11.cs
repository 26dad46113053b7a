// Namespaces that the ledger report, certificate and permit-definition pages import but use nothing of.
namespace GenUtil.Permit.Dto { }
