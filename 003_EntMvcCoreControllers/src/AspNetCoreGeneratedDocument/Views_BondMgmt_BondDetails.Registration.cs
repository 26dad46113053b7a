// Hosts the compiled view Views_BondMgmt_BondDetails as /Views/BondMgmt/BondDetails.cshtml (there
// is no .cshtml of that name: the Razor SDK would generate a second class of the same name).
[assembly: Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItem(typeof(AspNetCoreGeneratedDocument.Views_BondMgmt_BondDetails), "mvc.1.0.view", "/Views/BondMgmt/BondDetails.cshtml")]
