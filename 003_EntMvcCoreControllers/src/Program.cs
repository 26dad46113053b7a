using System;
using System.IO;
using System.Linq;
using System.Reflection;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Service.Impl.CommandService;
using EntServiceLayer.Standard.Service.Impl.QueryService;
using EntServiceLayer.Standard.Util;
using EntUICOutbound.Standard.Service.ICommand;
using EntUICOutbound.Standard.Service.Impl.CommandService;
using EntUICOutbound.Standard.Service.Impl.QueryService;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard.Service.Command;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Hosting;
using Serilog;
using Stubs.Cps;
using Stubs.Mpg;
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
// IRP permit pages and bond details (their services and the query string that
// Constants.AppUtil.getQueryStringValue reads).
Constants.AppUtil.QueryString = key => new Microsoft.AspNetCore.Http.HttpContextAccessor().HttpContext?.Request.Query[key];
builder.Services.AddSingleton<EntServiceLayer.Standard.Service.IQuery.IEntClientQueryService, EntServiceLayer.Standard.Service.Impl.QueryService.EntClientQueryService>();
builder.Services.AddSingleton<EntServiceLayer.Standard.Service.IQuery.IPermitQueryService, EntServiceLayer.Standard.Service.Impl.QueryService.PermitQueryService>();
builder.Services.AddSingleton<EntServiceLayer.Standard.Service.IQuery.IPermitSuppQueryService, EntServiceLayer.Standard.Service.Impl.QueryService.PermitSuppQueryService>();
builder.Services.AddSingleton<EntServiceLayer.Standard.Service.IQuery.ISearchVehForPermitQuery, EntServiceLayer.Standard.Service.Impl.QueryService.SearchVehForPermitQuery>();
builder.Services.AddSingleton<EntServiceLayer.Standard.Service.IQuery.IMcsBondQueryService, EntServiceLayer.Standard.Service.Impl.QueryService.McsBondQueryService>();
builder.Services.AddSingleton<EntServiceLayer.Standard.Service.ICommand.IMcsBondCommandService, EntServiceLayer.Standard.Service.Impl.CommandService.McsBondCommandService>();
builder.Services.AddSingleton<GenServiceLayer.Standard.Service.IQuery.ITransLogQueryService, GenServiceLayer.Standard.Service.Impl.QueryService.TransLogQueryService>();
builder.Services.AddSingleton<GenServiceLayer.Standard.Service.IQuery.ICommentQueryService, GenServiceLayer.Standard.Service.Impl.QueryService.CommentQueryService>();
builder.Services.AddSingleton<GenServiceLayer.Standard.Service.IQuery.IDocumentQueryService, GenServiceLayer.Standard.Service.Impl.QueryService.DocumentQueryService>();
builder.Services.AddSingleton<GenServiceLayer.Standard.Service.ICommand.ITransLogCommandService, GenServiceLayer.Standard.Service.Impl.CommandService.TransLogCommandService>();
builder.Services.AddSingleton<GenServiceLayer.Standard.Service.ICommand.IActivityLog, GenServiceLayer.Standard.Service.Impl.CommandService.ActivityLog>();

// Carrier self-registration (public) and its approval (IEntClientQueryService, ICommentQueryService
// and ICodeTableQueryService are registered above; IUtilSettings, IMvUserQueryService, IIRPQueryService,
// IOOQueryService and IUICConnectorQueryService below, with the payment and batch services).
builder.Services.AddSingleton<IMcsSessionActivityCommandService, McsSessionActivityCommandService>();
builder.Services.AddSingleton<IMvSelfRegQuestionQueryService, MvSelfRegQuestionQueryService>();
builder.Services.AddSingleton<IMcsSelfRegSrvcProvideQueryService, McsSelfRegSrvcProvideQueryService>();
builder.Services.AddSingleton<IMcsSelfRegAddrQueryService, McsSelfRegAddrQueryService>();
builder.Services.AddSingleton<IMcsSelfRegDocQueryService, McsSelfRegDocQueryService>();
builder.Services.AddSingleton<IMcsSelfRegistrationQueryService, McsSelfRegistrationQueryService>();
builder.Services.AddSingleton<IMcsSelfRegistrationCommandService, McsSelfRegistrationCommandService>();
builder.Services.AddSingleton<ICommentCommandService, CommentCommandService>();
builder.Services.AddSingleton<ICdJurQueryService, CdJurQueryService>();

// Posting a payment, the online batch jobs, the deposit and credit-card reports, web users'
// card payments. Every DAO is its own service; EntGenerateReport takes the services of its constructor
// that are registered, the others (not used by its reports) are null.
foreach (Type dao in typeof(DaoBase).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(DaoBase)) && t.Name.EndsWith("Dao")))
    builder.Services.AddTransient(dao);
builder.Services.AddSingleton<Utility.Standard.Interface.IUtilSettings, UtilSettingsInstance>();
builder.Services.AddTransient<TransLog>();
builder.Services.AddTransient<GenServiceLayer.Standard.Service.Impl.CommandService.ActivityLog>();
builder.Services.AddTransient<ICartCommandService, CartCommandService>();
builder.Services.AddTransient<IUserActivityLogCommandService, UserActivityLogCommandService>();
builder.Services.AddTransient<IPermitBaselineCommandService, PermitBaselineCommandService>();
builder.Services.AddTransient<IPaymentQueryService, PaymentQueryService>();
builder.Services.AddTransient<ICashDrawerQueryService, CashDrawerQueryService>();
builder.Services.AddTransient<IEntInvoiceQueryService, EntInvoiceQueryService>();
builder.Services.AddTransient<ICartQueryService, CartQueryService>();
builder.Services.AddTransient<IIRPQueryService, IRPQueryService>();
builder.Services.AddTransient<IIRPCancelPaymentQueryService, IRPCancelPaymentQueryService>();
builder.Services.AddTransient<IIRPPostPaymentQueryService, IRPPostPaymentQueryService>();
builder.Services.AddTransient<IOOQueryService, OOQueryService>();
builder.Services.AddTransient<ICorrespondenceQueryService, CorrespondenceQueryService>();
builder.Services.AddTransient<IMvUserQueryService, MvUserQueryService>();
builder.Services.AddTransient<IUICConnectorQueryService, UICConnectorQueryService>();
builder.Services.AddTransient<IPaymentCommandService, PaymentCommandService>();
builder.Services.AddTransient<IEntOnlineBatchProcesssCommandService, EntOnlineBatchProcesssCommandService>();
builder.Services.AddTransient<GenerateCreditCardReport>();
builder.Services.AddTransient<IWebUserCardPaymentCommandService, WebUserCardPaymentCommandService>();
// The payment gateways' stand-ins (stubs/) listen where the settings point.
MpgGatewayStandIn.Start(AppSettings.EndPointAEndpointAddress_WebUserCardPaymentServiceProxy);
CpsGatewayStandIn.Start(Constants.UtilSettings.CpsPaymentServiceUrl);
builder.Services.AddTransient(services =>
{
    ConstructorInfo constructor = typeof(EntGenerateReport).GetConstructors()[0];
    return (EntGenerateReport)constructor.Invoke(Array.ConvertAll(constructor.GetParameters(), p => services.GetService(p.ParameterType)));
});

// Customer maintenance — the database provider of the services, the client services,
// the services of the customer screens, the document-index stand-in (stubs/) and the override
// authenticator of the pages with overridable errors. The client, IRP, bond, code-table, comment,
// document, payment, user, jurisdiction, self-registration and activity-log services and the UIC
// connector are registered above.
EntDataLayer.Standard.Dao.EntDb.Factory = Npgsql.NpgsqlFactory.Instance;
builder.Services.AddSingleton<EntServiceLayer.Standard.Service.ICommand.IEntClientCommandService, EntServiceLayer.Standard.Service.Command.EntClientCommandService>();
builder.Services.AddSingleton<EntServiceLayer.Standard.Service.IQuery.IDashboardQueryService, EntServiceLayer.Standard.Service.Query.DashboardQueryService>();
builder.Services.AddSingleton<GenServiceLayer.Standard.Service.IQuery.ICdCountyQueryService, GenServiceLayer.Standard.Service.Query.CdCountyQueryService>();
builder.Services.AddSingleton<GenServiceLayer.Standard.Service.IQuery.IUtilityQueryService, GenServiceLayer.Standard.Service.Query.UtilityQueryService>();
builder.Services.AddSingleton<GenServiceLayer.Standard.Service.ICommand.IDocumentIndexUpdateCommandService, GenServiceLayer.Standard.Service.Command.DocumentIndexUpdateCommandService>();
builder.Services.AddSingleton<EntMvc.Core.Util.IPageControllerForEnterprise, EntMvc.Core.Util.PageControllerForEnterprise>();
builder.Services.Configure<Microsoft.AspNetCore.Mvc.MvcOptions>(options => options.Filters.Add(new EntMvc.Core.Filters.OverrideAuthenticatorFilter()));

// The cash drawer screens' services and DAOs, over the Enterprise database (the DAOs on
// BasicDao; those on DaoBase and the payment and batch services registered above are registered once, there).
EntDataLayer.Standard.Dao.BasicDao.ConnectionFactory = () => new Npgsql.NpgsqlConnection(builder.Configuration["ConnectionStrings:Enterprise"]);
builder.Services.AddSingleton<EntDataLayer.Standard.Dao.MvCashDrDao>();
builder.Services.AddSingleton<EntDataLayer.Standard.Dao.MvCdReconDao>();
builder.Services.AddSingleton<GenDataLayer.Standard.Dao.CodeTableDao>();
builder.Services.AddSingleton<GenDataLayer.Standard.Dao.CdLocationDao>();
builder.Services.AddSingleton<GenDataLayer.Standard.Dao.MvUserSecurityDao>();
builder.Services.AddSingleton<EntServiceLayer.Standard.Service.ICommand.ICashDrawerCommandService, EntServiceLayer.Standard.Service.Impl.CommandService.CashDrawerCommandService>();
builder.Services.AddSingleton<GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService, GenServiceLayer.Standard.Service.Impl.CodeTableQueryService>();
builder.Services.AddSingleton<GenServiceLayer.Standard.Service.IQuery.ICdLocationQueryService, GenServiceLayer.Standard.Service.Impl.CdLocationQueryService>();
builder.Services.AddSingleton<GenServiceLayer.Standard.Service.IQuery.IMvUserSecurityQueryService, GenServiceLayer.Standard.Service.Impl.MvUserSecurityQueryService>();
builder.Services.AddSingleton<EntDataLayer.Standard.Dao.CartDao>();
builder.Services.AddSingleton<EntDataLayer.Standard.Dao.ProgramAreaDao>();
builder.Services.AddSingleton<EntServiceLayer.Standard.Service.IQuery.IMvCartSrvcFeeQueryService, EntServiceLayer.Standard.Service.Impl.QueryService.MvCartSrvcFeeQueryService>();
builder.Services.AddSingleton<EntServiceLayer.Standard.Service.IQuery.IOOPostPaymentQueryService, EntServiceLayer.Standard.Service.Impl.QueryService.OOPostPaymentQueryService>();
builder.Services.AddSingleton<EntServiceLayer.Standard.Service.IQuery.IIFTAQueryServices, EntServiceLayer.Standard.Service.Impl.QueryService.IFTAQueryServices>();
builder.Services.AddSingleton<EntServiceLayer.Standard.Service.IQuery.IFTAXQueryService, EntServiceLayer.Standard.Service.Impl.QueryService.FTAXQueryService>();
builder.Services.AddSingleton<GenServiceLayer.Standard.Service.IQuery.ICdAppQueryService, GenServiceLayer.Standard.Service.Impl.CdAppQueryService>();
// The bank deposit: the business days and the deposit e-mails (the fax stand-in is stubs/Fax/FaxSender.cs).
builder.Services.AddTransient<EntServiceLayer.Standard.Service.IQuery.IBusinessDayQueryService, EntServiceLayer.Standard.Service.Impl.QueryService.BusinessDayQueryService>();
builder.Services.AddTransient<EntServiceLayer.Standard.Service.ICommand.IBusinessDayCommandService, EntServiceLayer.Standard.Service.Impl.CommandService.BusinessDayCommandService>();
builder.Services.AddTransient<GenServiceLayer.Standard.Service.ICommand.ICorrespondenceCommandService, GenServiceLayer.Standard.Service.Impl.CommandService.CorrespondenceCommandService>();

var app = builder.Build();

app.UseStaticFiles();
// Debian's JavaScript libraries (jQuery from libjs-jquery) under /javascript, as Debian's web servers serve them.
string javaScriptLibraries = builder.Configuration["JavaScriptLibraries"];
if (Directory.Exists(javaScriptLibraries))
    app.UseStaticFiles(new StaticFileOptions { FileProvider = new PhysicalFileProvider(javaScriptLibraries), RequestPath = "/javascript" });
// The reports that ICoreUtil.ShowOrPrintReport puts in the ReportOutputPath folder, under /reports.
string reportOutputPath = builder.Configuration["UtilSettings:ReportOutputPath"];
Directory.CreateDirectory(reportOutputPath);
app.UseStaticFiles(new StaticFileOptions { FileProvider = new PhysicalFileProvider(reportOutputPath), RequestPath = "/reports" });
app.UseRouting();
app.UseSession();
// Every page is /{controller}/ProcessRequest/{displayPage}; "/" is the sign-in page.
app.MapControllerRoute("default", "{controller=Login}/{action=ProcessRequest}/{displayPage?}");

app.Run();

public partial class Program { }
