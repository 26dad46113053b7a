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
// Issue 15: IRP permit pages and bond details (their services and the query string that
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

// issue 13: the cash drawer screens' services and DAOs, over the Enterprise database.
EntDataLayer.Standard.Dao.BasicDao.ConnectionFactory = () => new Npgsql.NpgsqlConnection(builder.Configuration["ConnectionStrings:Enterprise"]);
builder.Services.AddSingleton<EntDataLayer.Standard.Dao.MvCashDrDao>();
builder.Services.AddSingleton<EntDataLayer.Standard.Dao.MvCdReconDao>();
builder.Services.AddSingleton<GenDataLayer.Standard.Dao.CodeTableDao>();
builder.Services.AddSingleton<GenDataLayer.Standard.Dao.CdLocationDao>();
builder.Services.AddSingleton<GenDataLayer.Standard.Dao.MvUserSecurityDao>();
builder.Services.AddSingleton<EntServiceLayer.Standard.Service.IQuery.ICashDrawerQueryService, EntServiceLayer.Standard.Service.Impl.QueryService.CashDrawerQueryService>();
builder.Services.AddSingleton<EntServiceLayer.Standard.Service.ICommand.ICashDrawerCommandService, EntServiceLayer.Standard.Service.Impl.CommandService.CashDrawerCommandService>();
builder.Services.AddSingleton<EntServiceLayer.Standard.Service.IQuery.IPaymentQueryService, EntServiceLayer.Standard.Service.Impl.QueryService.PaymentQueryService>();
builder.Services.AddSingleton<EntServiceLayer.Standard.Service.IQuery.IIRPQueryService, EntServiceLayer.Standard.Service.Impl.QueryService.IRPQueryService>();
builder.Services.AddSingleton<GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService, GenServiceLayer.Standard.Service.Impl.CodeTableQueryService>();
builder.Services.AddSingleton<GenServiceLayer.Standard.Service.IQuery.ICdLocationQueryService, GenServiceLayer.Standard.Service.Impl.CdLocationQueryService>();
builder.Services.AddSingleton<GenServiceLayer.Standard.Service.IQuery.IMvUserSecurityQueryService, GenServiceLayer.Standard.Service.Impl.MvUserSecurityQueryService>();
builder.Services.AddSingleton<EntDataLayer.Standard.Dao.CartDao>();
builder.Services.AddSingleton<EntDataLayer.Standard.Dao.EntInvoiceDao>();
builder.Services.AddSingleton<EntDataLayer.Standard.Dao.MvFinPayDao>();
builder.Services.AddSingleton<EntDataLayer.Standard.Dao.ProgramAreaDao>();
builder.Services.AddSingleton<EntServiceLayer.Standard.Service.IQuery.IMvCartSrvcFeeQueryService, EntServiceLayer.Standard.Service.Impl.QueryService.MvCartSrvcFeeQueryService>();
builder.Services.AddSingleton<EntServiceLayer.Standard.Service.IQuery.ICartQueryService, EntServiceLayer.Standard.Service.Impl.QueryService.CartQueryService>();
builder.Services.AddSingleton<EntServiceLayer.Standard.Service.IQuery.IEntInvoiceQueryService, EntServiceLayer.Standard.Service.Impl.QueryService.EntInvoiceQueryService>();
builder.Services.AddSingleton<EntServiceLayer.Standard.Service.IQuery.IIRPPostPaymentQueryService, EntServiceLayer.Standard.Service.Impl.QueryService.IRPPostPaymentQueryService>();
builder.Services.AddSingleton<EntServiceLayer.Standard.Service.IQuery.IIRPCancelPaymentQueryService, EntServiceLayer.Standard.Service.Impl.QueryService.IRPCancelPaymentQueryService>();
builder.Services.AddSingleton<EntServiceLayer.Standard.Service.IQuery.IOOPostPaymentQueryService, EntServiceLayer.Standard.Service.Impl.QueryService.OOPostPaymentQueryService>();
builder.Services.AddSingleton<EntServiceLayer.Standard.Service.IQuery.IIFTAQueryServices, EntServiceLayer.Standard.Service.Impl.QueryService.IFTAQueryServices>();
builder.Services.AddSingleton<EntServiceLayer.Standard.Service.IQuery.IFTAXQueryService, EntServiceLayer.Standard.Service.Impl.QueryService.FTAXQueryService>();

var app = builder.Build();

app.UseStaticFiles();
// Debian's JavaScript libraries (jQuery from libjs-jquery) under /javascript, as Debian's web servers serve them.
string javaScriptLibraries = builder.Configuration["JavaScriptLibraries"];
if (Directory.Exists(javaScriptLibraries))
    app.UseStaticFiles(new StaticFileOptions { FileProvider = new PhysicalFileProvider(javaScriptLibraries), RequestPath = "/javascript" });
// issue 13: the reports that ICoreUtil.ShowOrPrintReport puts in the ReportOutputPath folder, under /reports.
string reportOutputPath = builder.Configuration["UtilSettings:ReportOutputPath"];
Directory.CreateDirectory(reportOutputPath);
app.UseStaticFiles(new StaticFileOptions { FileProvider = new PhysicalFileProvider(reportOutputPath), RequestPath = "/reports" });
app.UseRouting();
app.UseSession();
// Every page is /{controller}/ProcessRequest/{displayPage}; "/" is the sign-in page.
app.MapControllerRoute("default", "{controller=Login}/{action=ProcessRequest}/{displayPage?}");

app.Run();

public partial class Program { }
