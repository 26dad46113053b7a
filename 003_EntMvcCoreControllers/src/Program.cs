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
builder.Services.AddSingleton<GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService, GenServiceLayer.Standard.Service.Impl.QueryService.CodeTableQueryService>();
builder.Services.AddSingleton<GenServiceLayer.Standard.Service.ICommand.ITransLogCommandService, GenServiceLayer.Standard.Service.Impl.CommandService.TransLogCommandService>();
builder.Services.AddSingleton<GenServiceLayer.Standard.Service.ICommand.IActivityLog, GenServiceLayer.Standard.Service.Impl.CommandService.ActivityLog>();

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
