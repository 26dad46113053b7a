using System.IO;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Hosting;
using Serilog;
using Utility.Core.Interface;
using Utility.Core.Util;
using Utility.Standard.Util;

// The Enterprise web app: started with
//   dotnet run --project 003_EntMvcCoreControllers -- --urls http://127.0.0.1:5080
var builder = WebApplication.CreateBuilder(args);

// AppLogger writes through Serilog's static logger, so the host sets it up.
Log.Logger = new LoggerConfiguration()
    .ReadFrom.Configuration(builder.Configuration)
    .CreateLogger();
builder.Host.UseSerilog();
Constants.Configuration = builder.Configuration;

builder.Services.AddControllersWithViews();
builder.Services.AddDistributedMemoryCache();
builder.Services.AddSession();
builder.Services.AddHttpContextAccessor();
builder.Services.AddSingleton<IActionContextAccessor, ActionContextAccessor>();
// The controllers take HtmlHelper<T> of their view models.
builder.Services.AddTransient(typeof(HtmlHelper<>));
builder.Services.AddSingleton<ServiceUtil>();
builder.Services.AddSingleton<ICoreUtil, CoreUtil>();

// Issue 14: customer maintenance — the database provider of the services, the client services,
// the services of the customer screens, the outside-service stand-ins (stubs/) and the override
// authenticator of the pages with overridable errors.
EntDataLayer.Standard.Dao.EntDb.Factory = Npgsql.NpgsqlFactory.Instance;
builder.Services.AddSingleton<EntServiceLayer.Standard.Service.IQuery.IEntClientQueryService, EntServiceLayer.Standard.Service.Query.EntClientQueryService>();
builder.Services.AddSingleton<EntServiceLayer.Standard.Service.ICommand.IEntClientCommandService, EntServiceLayer.Standard.Service.Command.EntClientCommandService>();
builder.Services.AddSingleton<EntServiceLayer.Standard.Service.IQuery.IIRPQueryService, EntServiceLayer.Standard.Service.Query.IRPQueryService>();
builder.Services.AddSingleton<EntServiceLayer.Standard.Service.IQuery.IDashboardQueryService, EntServiceLayer.Standard.Service.Query.DashboardQueryService>();
builder.Services.AddSingleton<EntServiceLayer.Standard.Service.IQuery.IMcsBondQueryService, EntServiceLayer.Standard.Service.Query.McsBondQueryService>();
builder.Services.AddSingleton<EntServiceLayer.Standard.Service.IQuery.IMcsSelfRegistrationQueryService, EntServiceLayer.Standard.Service.Query.McsSelfRegistrationQueryService>();
builder.Services.AddSingleton<GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService, GenServiceLayer.Standard.Service.Query.CodeTableQueryService>();
builder.Services.AddSingleton<GenServiceLayer.Standard.Service.IQuery.ICommentQueryService, GenServiceLayer.Standard.Service.Query.CommentQueryService>();
builder.Services.AddSingleton<GenServiceLayer.Standard.Service.IQuery.IDocumentQueryService, GenServiceLayer.Standard.Service.Query.DocumentQueryService>();
builder.Services.AddSingleton<GenServiceLayer.Standard.Service.IQuery.IPaymentQueryService, GenServiceLayer.Standard.Service.Query.PaymentQueryService>();
builder.Services.AddSingleton<GenServiceLayer.Standard.Service.IQuery.ICdCountyQueryService, GenServiceLayer.Standard.Service.Query.CdCountyQueryService>();
builder.Services.AddSingleton<GenServiceLayer.Standard.Service.IQuery.ICdJurQueryService, GenServiceLayer.Standard.Service.Query.CdJurQueryService>();
builder.Services.AddSingleton<GenServiceLayer.Standard.Service.IQuery.IMvUserQueryService, GenServiceLayer.Standard.Service.Query.MvUserQueryService>();
builder.Services.AddSingleton<GenServiceLayer.Standard.Service.IQuery.IUtilityQueryService, GenServiceLayer.Standard.Service.Query.UtilityQueryService>();
builder.Services.AddSingleton<GenServiceLayer.Standard.Service.ICommand.IActivityLog, GenServiceLayer.Standard.Service.Command.ActivityLog>();
builder.Services.AddSingleton<GenServiceLayer.Standard.Service.ICommand.IDocumentIndexUpdateCommandService, GenServiceLayer.Standard.Service.Command.DocumentIndexUpdateCommandService>();
builder.Services.AddSingleton<GenOutbound.Standard.UICService.Service.IQuery.IUICConnectorQueryService, GenOutbound.Standard.UICService.Service.Query.UICConnectorQueryService>();
builder.Services.AddSingleton<EntMvc.Core.Util.IPageControllerForEnterprise, EntMvc.Core.Util.PageControllerForEnterprise>();
builder.Services.Configure<Microsoft.AspNetCore.Mvc.MvcOptions>(options => options.Filters.Add(new EntMvc.Core.Filters.OverrideAuthenticatorFilter()));

var app = builder.Build();

app.UseStaticFiles();
// Debian's JavaScript libraries (jQuery from libjs-jquery) under /javascript, as Debian's web servers serve them.
string javaScriptLibraries = builder.Configuration["JavaScriptLibraries"];
if (Directory.Exists(javaScriptLibraries))
    app.UseStaticFiles(new StaticFileOptions { FileProvider = new PhysicalFileProvider(javaScriptLibraries), RequestPath = "/javascript" });
app.UseRouting();
app.UseSession();
// Every page is /{controller}/ProcessRequest/{displayPage}; "/" is the sign-in page.
app.MapControllerRoute("default", "{controller=Login}/{action=ProcessRequest}/{displayPage?}");

app.Run();

public partial class Program { }
